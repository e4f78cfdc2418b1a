/*
 * Supplies the story container UserControl to MEF under its own contract name; each import gets a
 * new instance whose DataContext is the StoryContainerViewModel injected by the container.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Dratefen.QUATEZO.Modules.Legacy.News.ViewModels;

namespace Dratefen.QUATEZO.Modules.Legacy.News.Views
{
    /// <summary>
    /// Interaction logic for StoryContainerView.xaml
    /// </summary>
    [Export("Dratefen.QUATEZO.Modules.Legacy.News.Views.StoryContainer", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class StoryContainerView : UserControl
    {
        [ImportingConstructor]
        public StoryContainerView(StoryContainerViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}

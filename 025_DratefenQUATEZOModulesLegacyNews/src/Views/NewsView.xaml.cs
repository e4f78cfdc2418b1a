/*
 * Supplies the News module's main UserControl to MEF under the module's contract name, creating a
 * new instance for each import and binding it to the NewsViewModel that the container injects.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Dratefen.QUATEZO.Modules.Legacy.News.ViewModels;

namespace Dratefen.QUATEZO.Modules.Legacy.News.Views
{
    /// <summary>
    /// Interaction logic for NewsView.xaml
    /// </summary>
    [Export("Dratefen.QUATEZO.Modules.Legacy.News", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class NewsView : UserControl
    {
        [ImportingConstructor]
        public NewsView(NewsViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}

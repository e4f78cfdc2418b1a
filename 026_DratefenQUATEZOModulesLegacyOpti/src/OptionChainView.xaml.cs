/*
 * A WPF user control, exported through MEF under a named UserControl contract as a new instance
 * per import, receives its view model by constructor injection and uses it as its data context.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using System.Windows.Automation;
using Dratefen.QUATEZO.Modules.Legacy.OptionChain.ViewModels;



namespace Dratefen.QUATEZO.Modules.Legacy.OptionChain.Views
{
    /// <summary>
    /// Interaction logic for OptionChainView.xaml
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), Export("Dratefen.QUATEZO.Modules.Legacy.OptionChain", typeof(UserControl))]
    public partial class OptionChainView : UserControl
    {
        /// <summary>
        /// MEF builds the view through this constructor, so an OptionChainViewModel export must be
        /// available or composition fails.
        /// </summary>
        [ImportingConstructor]
        public OptionChainView(OptionChainViewModel viewModel)
        {
            InitializeComponent();
            // Bindings declared in the XAML resolve against this view model.
            this.DataContext = viewModel;

        }

    }
}

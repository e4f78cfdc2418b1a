/*
 * Exports a WPF user control to MEF under a named contract; composition builds a new instance per
 * import, passes in its view model, and sets that view model as the data context.
 */
namespace Dratefen.QUATEZO.Modules.Legacy.DirectedTrading.Views {
    
    
    /// <summary>
    /// DirectedTradingView
    /// </summary>
    [global::System.ComponentModel.Composition.PartCreationPolicyAttribute(global::System.ComponentModel.Composition.CreationPolicy.NonShared)]
    [global::System.ComponentModel.Composition.ExportAttribute("Dratefen.QUATEZO.Modules.Legacy.DirectedTrading", typeof(global::System.Windows.Controls.UserControl))]
    public partial class DirectedTradingView : System.Windows.Controls.UserControl {

        [System.ComponentModel.Composition.ImportingConstructorAttribute()]
        public DirectedTradingView(Dratefen.QUATEZO.Modules.Legacy.DirectedTrading.ViewModels.DirectedTradingViewModel viewModel)
        {
            InitializeComponent();
            // Set after InitializeComponent, so child elements built from the XAML inherit the
            // view model through the DataContext.
            base.DataContext = viewModel;
        }
    }
}

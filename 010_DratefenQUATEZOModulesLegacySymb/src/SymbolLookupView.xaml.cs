/*
 * Exports a WPF user control to MEF under a contract name, creating a new instance per import and
 * binding it to an injected view model.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Dratefen.QUATEZO.Modules.Legacy.SymbolLookup.ViewModels;

namespace Dratefen.QUATEZO.Modules.Legacy.SymbolLookup.Views
{
    [Export("Dratefen.QUATEZO.Modules.Legacy.SymbolLookup", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class SymbolLookupView : UserControl
    {
        [ImportingConstructor]
        public SymbolLookupView(SymbolLookupViewModel viewModel)
        {
            this.InitializeComponent();
            // Bindings declared in the XAML resolve against this view model.
            DataContext = viewModel;
        }
    }
}

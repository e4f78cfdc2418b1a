/*
 * Exports the traders risk view to MEF under a string contract as a Window, creating a new
 * instance for each request and binding it to the injected view model.
 */
using System.ComponentModel.Composition;
using System.Windows;
using Dratefen.QUATEZO.Modules.Login.ViewModels;

namespace Dratefen.QUATEZO.Modules.Login.Views
{
    [Export("Dratefen.QUATEZO.Modules.Login.Views.TradersRiskView", typeof(Window))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class TradersRiskView 
    {
        [ImportingConstructor]
        public TradersRiskView(TradersRiskViewModel viewModel) 
        {
            InitializeComponent();
            DataContext = viewModel; 
        }
    }
}

/*
 * Hosts the portfolio view: exported under the module's name as a non-shared UserControl so each
 * import gets a new instance, with its MEF-supplied view model set as data context.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Dratefen.QUATEZO.Modules.Legacy.Portfolio.ViewModels;

namespace Dratefen.QUATEZO.Modules.Legacy.Portfolio.Views
{
    /// <summary>
    /// Interaction logic for PortfolioView.xaml
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("Dratefen.QUATEZO.Modules.Legacy.Portfolio", typeof (UserControl))]
    public partial class PortfolioView : UserControl
    {
        [ImportingConstructor]
        public PortfolioView(PortfolioViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}

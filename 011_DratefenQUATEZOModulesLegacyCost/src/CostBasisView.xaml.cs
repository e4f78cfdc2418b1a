/*
 * Exports a cost-basis user control under a named contract, creating a new instance per import and
 * binding it to its injected view model.
 */
using Dratefen.QUATEZO.Modules.Legacy.CostBasis.ViewModels;
using System.Windows.Controls;
using System.ComponentModel.Composition;

namespace Dratefen.QUATEZO.Modules.Legacy.CostBasis.Views
{
    /// <summary>
    /// Interaction logic for CostBasisView.xaml
    /// </summary>
    [Export("Dratefen.QUATEZO.Modules.Legacy.CostBasis", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CostBasisView : UserControl
    {
        [ImportingConstructor]
        public CostBasisView(CostBasisViewModel viewModel)
        {
            InitializeComponent();
            // Assigned after InitializeComponent, so the controls built from the XAML inherit this
            // view model as their binding source.
            this.DataContext = viewModel;
        }
    }
}

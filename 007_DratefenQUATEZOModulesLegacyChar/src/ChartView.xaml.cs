/*
 * MEF exports a chart view under a named contract, creating a new instance for each import and
 * binding the injected view model as its data context.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Dratefen.QUATEZO.Modules.Legacy.Chart.ViewModels;

namespace Dratefen.QUATEZO.Modules.Legacy.Chart.Views
{
    /// <summary>
    /// Interaction logic for ChartView.xaml
    /// </summary>
    [Export("Dratefen.QUATEZO.Modules.Legacy.Chart", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class ChartView
    {
        [ImportingConstructor]
        public ChartView(ChartViewModel viewModel)
        {
            this.InitializeComponent();
            // Set after InitializeComponent so the XAML bindings resolve against the view model.
            this.DataContext = viewModel;
        }
    }
}

/*
 * Exports the metrics reporting window to MEF under a string contract, with a new instance for
 * each request and the injected view model as its data context.
 */
using System.ComponentModel.Composition;
using System.Windows;
using Dratefen.QUATEZO.Modules.Login.ViewModels;

namespace Dratefen.QUATEZO.Modules.Login.Views
{
    [Export("Dratefen.QUATEZO.Modules.Login.Views.MetricsReportingWindow", typeof(Window))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class MetricsReportingWindow : Window
    {
        [ImportingConstructor]
        public MetricsReportingWindow(MetricsReportingViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel; 
        }
    }
}

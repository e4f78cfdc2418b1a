using System.ComponentModel.Composition;
using System.Windows;

using Tellevex.Kali.Common.Sequence;

using Dratefen.QUATEZO.Modules.Login.Views;

namespace Dratefen.QUATEZO.Modules.Login.Sequence
{
    /// <summary>
    /// The last of this module's start-up steps (Order 4511), after the welcome page. Invoke always
    /// succeeds.
    /// </summary>
    [Export(typeof(IStartupSequenceItem))]
    [ExportMetadata("Order", 4511)]
    public class MetricsReportingSequenceItem : IStartupSequenceItem
    {
        [Import("Dratefen.QUATEZO.Modules.Login.Views.MetricsReportingWindow", typeof(Window))]
        public MetricsReportingWindow MetricsReportingWindow { get; set; }

        public bool Invoke()
        {
            return true;
        }
    }
}

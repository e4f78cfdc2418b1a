/*
 * Startup step that passes unconditionally. Invoke returns true and does nothing else, and the
 * Import attribute names the Window contract that fills MetricsReportingWindow when the part is
 * composed.
 */
using System.ComponentModel.Composition;
using System.Windows;

using Tellevex.Kali.Common.Sequence;

using Dratefen.QUATEZO.Modules.Login.Views;

namespace Dratefen.QUATEZO.Modules.Login.Sequence
{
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

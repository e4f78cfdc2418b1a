// Stand-in for Enterprise Library's Logging block (not served here): Logger.Write hands each
// LogEntry to System.Diagnostics.Trace at its severity.
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
    public class LogEntry
    {
        public string Message { get; set; }

        public TraceEventType Severity { get; set; }

        public override string ToString()
        {
            return Severity + ": " + Message;
        }
    }

    public static class Logger
    {
        public static void Write(LogEntry log)
        {
            if (log == null)
                return;
            if (log.Severity <= TraceEventType.Error)
                Trace.TraceError(log.Message);
            else if (log.Severity == TraceEventType.Warning)
                Trace.TraceWarning(log.Message);
            else
                Trace.TraceInformation(log.Message);
        }
    }
}

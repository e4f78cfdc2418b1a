/*
 * Builds Enterprise Library log entries with only message and severity set. Information and error
 * entries concatenate each argument's ToString with no separator, so Constructing and A.B give
 * Constructing A.B. Exception entries join the message and stack trace.
 */
namespace Tellevex.Kali.Common.Util {
    using System;
    using System.ComponentModel.Composition;
    using System.Diagnostics;
    using System.Text;

    using Microsoft.Practices.EnterpriseLibrary.Logging;

    public class LogEntryFactory {
        public static LogEntry InformationEntry(params object[] arguments) {
            StringBuilder message = new StringBuilder();

            foreach (object argument in arguments) {
                // A null argument throws here, because ToString is called on it directly.
                message.Append(argument.ToString());
            }

            return new LogEntry {
                Message = message.ToString(),
                Severity = TraceEventType.Information
            };
        }

        public static LogEntry ErrorEntry(params object[] arguments) {
            StringBuilder message = new StringBuilder();

            foreach (object argument in arguments) {
                message.Append(argument.ToString());
            }

            return new LogEntry {
                Message = message.ToString(),
                Severity = TraceEventType.Error
            };
        }

        public static LogEntry ExceptionEntry(Exception ex) {
            return new LogEntry {
                Message = ex.Message + "Stack Trace = " + ex.StackTrace,
                Severity = TraceEventType.Error
            };
        }
    }
}

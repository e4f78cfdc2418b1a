using System.Collections.Generic;

namespace Dratefen.QUATEZO.Modules.Logger.BusinessObjects
{
    /// <summary>
    /// The trace settings the trace dialog shows and edits: one flag per trace category, whether
    /// the trace goes to the debug window and to a file, and the file's name.
    /// </summary>
    public class LoggerFlags
    {
        public LoggerFlags()
        {
            Flags = new List<LoggerFlag>();
        }

        public IList<LoggerFlag> Flags { get; private set; }
        public bool IsDbWindowEnabled { get; set; }
        public bool IsFileEnabled { get; set; }
        public string FileName { get; set; }
    }
}

using Dratefen.QUATEZO.Modules.Logger.BusinessObjects;

namespace Dratefen.QUATEZO.Modules.Logger.Services
{
    /// <summary>
    /// Reads and sets the engine's trace settings: the enabled categories, the debug window, and
    /// the log file.
    /// </summary>
    public interface ILoggerService
    {
        void StopLogging();
        LoggerFlags GetLoggerFlags();
        bool StartLogger(LoggerFlags lFlags);
    }
}

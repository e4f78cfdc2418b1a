using System;
using System.Reflection;

namespace Dratefen.QUATEZO.Modules.Commons.Abstractions
{
    /// <summary>
    /// Trace categories. Each value is the engine's trace mask bit for that category, so a
    /// TraceMask casts straight to the engine's MaskFlags.
    /// </summary>
    [Flags]
    public enum TraceMask
    {
        NONE = 0,
        Dbg = 0x2,
        Err = 0x4,
        AssemblyLoad = 0x2000,
        Info = 0x4000,
        Debug = 0x20000,
        ALL = Dbg | Err | AssemblyLoad | Info | Debug
    }

    /// <summary>
    /// Writes "Type.Method() - message" lines to the trace under a category.
    /// </summary>
    public interface ILogger
    {
        int SetTraceMask(TraceMask level);
        int GetTraceMask();
        bool IsMaskEnabled(TraceMask mask);

        void Debug(MethodBase info, string message);
        void Info(MethodBase info, string message);
        void Warn(MethodBase info, string message);
        void Error(MethodBase info, string message);
        void Error(MethodBase info, Exception ex);
        void Fatal(MethodBase info, string message);
        void Fatal(MethodBase info, Exception ex);
        void Log(TraceMask mask, MethodBase info, string message);
    }
}

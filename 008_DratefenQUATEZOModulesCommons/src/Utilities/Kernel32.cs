using System.Runtime.InteropServices;

namespace Dratefen.QUATEZO.Modules.Commons.Utilities
{
    /// <summary>
    /// Calls into kernel32.dll.
    /// </summary>
    public static class Kernel32
    {
        /// <summary>
        /// Sets data execution prevention for this process; 0 turns it off.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool SetProcessDEPPolicy(int dwFlags);

        [DllImport("kernel32.dll")]
        public static extern uint GetCurrentThreadId();
    }
}

using System;
using System.Security.Principal;

namespace Dratefen.QUATEZO.Modules.Commons.Utilities
{
    /// <summary>
    /// How far the program supports the operating system it runs on.
    /// </summary>
    public enum OS_SUPPORT_LEVEL
    {
        /// <summary>
        /// Windows 7 (Windows NT 6.1) or later, the systems the program is built for.
        /// </summary>
        LEVEL_ZERO_SUPPORT_LEVEL,

        /// <summary>
        /// Any other system.
        /// </summary>
        LEVEL_ONE_SUPPORT_LEVEL
    }

    /// <summary>
    /// Facts about the machine and the account the program runs under.
    /// </summary>
    public static class PlatformUtils
    {
        /// <summary>
        /// True when the current account is in the Administrators role, which installing an update
        /// requires.
        /// </summary>
        public static bool IsUserAdministrator
        {
            get
            {
                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                return principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
        }

        /// <summary>
        /// Windows NT 6.1 (Windows 7) or later is level zero; every other system is level one.
        /// </summary>
        public static OS_SUPPORT_LEVEL GetOsLevelOfSupport()
        {
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform == PlatformID.Win32NT && os.Version >= new Version(6, 1))
            {
                return OS_SUPPORT_LEVEL.LEVEL_ZERO_SUPPORT_LEVEL;
            }
            return OS_SUPPORT_LEVEL.LEVEL_ONE_SUPPORT_LEVEL;
        }

        /// <summary>
        /// The system's name, version and service pack, and whether it is 64-bit, e.g.
        /// "Microsoft Windows NT 6.1.7601 Service Pack 1, 64-bit".
        /// </summary>
        public static string OSStringInfo()
        {
            return string.Format("{0}, {1}", Environment.OSVersion.VersionString, Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit");
        }

        /// <summary>
        /// The processors, the process's bitness and memory, and the runtime's version.
        /// </summary>
        public static string StringInfo()
        {
            return string.Format("Processors: {0}, 64-bit process: {1}, CLR: {2}, Working set: {3} bytes",
                Environment.ProcessorCount, Environment.Is64BitProcess, Environment.Version, Environment.WorkingSet);
        }
    }
}

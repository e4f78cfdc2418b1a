using System;
using System.IO;
using Microsoft.Win32;

namespace Dratefen.QUATEZO.Modules.Commons.Utilities
{
    /// <summary>
    /// The application's folders: a Data or System folder beside the program wins, otherwise the
    /// installation's registry entries name them.
    /// </summary>
    public static class DirectoryHelper
    {
        private const string keyName = "SOFTWARE\\Dratefen Investments\\AT-NG";

        public static string GetAppDataDirectory()
        {
            if (Directory.Exists(".\\Data"))
                return Path.GetFullPath(".\\Data");

            string value;
            if (Directory.Exists(".\\System"))
            {
                value = Path.Combine(Directory.GetCurrentDirectory(), "Data");
                Directory.CreateDirectory(value);
                return value;
            }

            value = ReadInstallValue("APPDATADIR");
            if (!Directory.Exists(value))
            {
                value = Path.Combine(Path.GetDirectoryName(value), "Data");
                Directory.CreateDirectory(value);
            }
            return value;
        }

        public static string GetAppSystemDirectory()
        {
            if (Directory.Exists(".\\System"))
                return Path.GetFullPath(".\\System");

            return ReadInstallValue("APPSYSDIR");
        }

        /// <summary>
        /// The Log folder beside the data folder, created when missing.
        /// </summary>
        public static string GetAppLogDirectory()
        {
            string value = Path.Combine(Path.GetDirectoryName(GetAppDataDirectory().TrimEnd('\\', '/')), "Log");
            Directory.CreateDirectory(value);
            return value;
        }

        /// <summary>
        /// The user's temporary folder, ending with a separator.
        /// </summary>
        public static string GetTempDirectory()
        {
            return Path.GetTempPath();
        }

        /// <summary>
        /// True when a file can be created in the folder and deleted again.
        /// </summary>
        public static bool HasFullControl(string directory)
        {
            try
            {
                string probe = Path.Combine(directory, Path.GetRandomFileName());
                using (File.Create(probe)) { }
                File.Delete(probe);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string ReadInstallValue(string name)
        {
            RegistryKey lmKey = Registry.LocalMachine.CreateSubKey(keyName, RegistryKeyPermissionCheck.ReadSubTree);
            return (string)lmKey.GetValue(name);
        }
    }
}

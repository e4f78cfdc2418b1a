using System.Configuration;
using System.Windows.Forms;

namespace Dratefen.QUATEZO.Modules.Commons.Utilities
{
    /// <summary>
    /// Shows topics of the application's help file, which the appSettings key "HelpNamespace"
    /// names (a file path or URL).
    /// </summary>
    public static class CustomHelpProvider
    {
        public static string HelpNamespace
        {
            get { return ConfigurationManager.AppSettings["HelpNamespace"]; }
        }

        /// <summary>
        /// Opens the help file at the given topic, keyword or index entry. Nothing is shown when no
        /// help file is configured.
        /// </summary>
        public static void DisplayHelp(HelpNavigator navigator, string topic)
        {
            string helpNamespace = HelpNamespace;
            if (!string.IsNullOrEmpty(helpNamespace))
                Help.ShowHelp(null, helpNamespace, navigator, topic);
        }
    }
}

using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Reflection;
using MvvmFoundation.Wpf;

namespace Dratefen.QUATEZO.Modules.About.ViewModels
{
    /// <summary>
    /// The About window's view model: the product's name and the running program's version; MEF
    /// hands a new one to each window.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class AboutViewModel : ObservableObject
    {
        /// <summary>
        /// The product's name.
        /// </summary>
        public string ProductName
        {
            get { return "Dratefen Active Trader Pro"; }
        }

        /// <summary>
        /// The entry assembly's product version, the one the upgrade check compares.
        /// </summary>
        public string Version
        {
            get { return "Version " + FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).ProductVersion; }
        }
    }
}

using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Tellevex.Kali.Common.Abstractions;

namespace Tellevex.Kali.Common.Service
{
    /// <summary>
    /// The View Locator provides an interface create and manage user interface components within the
    /// system randering parts of the user interface as needed.
    ///  Ipmlementing classes are responsible for managing the state of those views, and providing a
    /// means to access views that are actively in use.
    /// </summary>
    public interface IViewLocator 
    {
        /// <summary>
        /// The ViewsInUser allows components in the system to collection active views.
        /// </summary>
        ObservableCollection<UserControl> ViewsInUse
        {
            // Only views currently open; bind to it to follow views as they open and close.
            get;
        }

        /// <summary>
        /// Add a view to the View Locator. The view will reside in the Zombie Pool if no co-location 
        /// to an existing window is specified.
        /// </summary>
        UserControl AddView(string key, Context context=null, bool newWindow=true);

        /// <summary>
        /// Remove a particular instance of a view.
        /// </summary>
        bool RemoveView(UserControl control);


        /// <summary>
        /// Gives callers a browser to pass to ILayoutService.AddBrowserWindow.
        /// </summary>
        IBrowser getBrowserWindow();
    }
}

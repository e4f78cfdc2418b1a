/*
 * Contract for managing views across named layouts. It adds, activates and removes user controls
 * and browser windows, and tracks layouts together with the current ILayout. It also loads and
 * saves the full set of layouts.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Tellevex.Kali.Common.Service
{
    
    /// <summary>
    /// Provides the interface for manipulating the Views and Layout within the application.
    /// </summary>
    public interface ILayoutService
    {
        void AddUIComponent(UserControl View, IControlProperties properties);
        void ActivateUIComponent( UserControl uc );
        void DeleteUIComponent(UserControl View);

        void AddBrowserWindow(IBrowser w,string url);
        void AddLayout(LayoutProperties layout);
        void DeleteLayout(string name);


        /// <summary>
        /// Being an ObservableCollection, this raises change notifications when layouts are added
        /// or removed.
        /// </summary>
        ObservableCollection<LayoutProperties> LayoutProperties { get; }
        ILayout CurrentLayout { get; }

        void LoadLayouts();
        
        void SaveLayouts();
    }
}

using System.Windows;
using System.Windows.Controls;
using Tellevex.Kali.Common.Abstractions;

namespace Tellevex.Kali.Common.Service
{
    /// <summary>
    /// Describes how a view's window is shown; Context, Size, Position and WindowState can be set
    /// so layouts can save and restore them.
    /// </summary>
    public interface IControlProperties
    {

        #region Properties

        /// <summary>
        /// User Interface contract used when defining views
        /// </summary>
        string ContractName
        {
            // Key used to find the view when it is created.
            get;
        }

        /// <summary>
        /// Renderable title
        /// </summary>
        string Title
        {
            get;
        }

        /// <summary>
        /// Inticates this component is linked
        /// </summary>
        bool IsLinked
        {
            get;
        }

        /// <summary>
        /// Size of minimum width
        /// </summary>
        double MinWidth
        {
            // MinWidth and MinHeight are limits the layout should respect when resizing the
            // window.
            get;
        }

        /// <summary>
        /// Size of minimum height
        /// </summary>
        double MinHeight
        {
            get;
        }

        /// <summary>
        /// Ability to close this component
        /// </summary>
        bool CanClose
        {
            get;
        }

        /// <summary>
        /// Ability to minimize window
        /// </summary>
        bool CanMinimize
        {
            get;
        }

        /// <summary>
        /// Indicates this window has focus
        /// </summary>
        bool HasFocus
        {
            get;  
        }
        
        /// <summary>
        /// View can be resized
        /// </summary>
        bool IsResizable
        {
            get;
        }

        /// <summary>
        /// Data shared with the view; settable so the layout can swap in a new context.
        /// </summary>
        Context Context
        {
            get;
            set;
        }

        /// <summary>
        /// The size of the Window
        /// </summary>
        Size Size
        {
            get;
            set;
        }

        /// <summary>
        /// The position of this window
        /// </summary>
        Point Position
        {
            get;
            set;
        }

        /// <summary>
        /// State dictates if this is a popup or child element
        /// </summary>
        WindowState WindowState
        {
            // The state decides whether the view shows as a popup or as a child inside the layout.
            get;
            set;
        }

        #endregion


    }
}

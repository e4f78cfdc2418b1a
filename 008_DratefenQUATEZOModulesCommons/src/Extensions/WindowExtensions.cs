using System;
using System.Windows;
using System.Windows.Interop;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.Metadata;
using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Service;

namespace Dratefen.QUATEZO.Modules.Commons.Extensions
{
    public static class WindowExtensions
    {
        /// <summary>
        /// Wrapper on the normal Window.ShowDialog method that activates a tool window before the dialog and deactivates it afterwards.
        /// </summary>
        /// <param name="window"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static bool? ShowModalTool(this Window window, Context context)
        {
            bool? dialogResult = false;

            if (window != null)
            {
                // is this a Tool window?
                IToolWindow toolWindow = null;
                if (window is IToolWindow)
                    toolWindow = window as IToolWindow;
                else if (window.DataContext != null && window.DataContext is IToolWindow)
                    toolWindow = window.DataContext as IToolWindow;

                if (toolWindow != null)
                {
                    // Set LocalContext before ActivatePane so the pane activates with the passed
                    // context.
                    toolWindow.LocalContext = context;
                    toolWindow.ActivatePane();
                }

                // Make sure that the modal window is using the MainWindow as it's owner.  Otherwise, create an unowned
                // window which could create problems with z-order, min/max behavior, etc.
                if (window.Owner == null)
                    window.Owner = window.MainWindow();

                // ShowDialog blocks until the dialog closes, so Deactivate runs only after the
                // user is done.
                dialogResult = window.ShowDialog();

                if (toolWindow != null)
                    toolWindow.Deactivate();
            }

            return dialogResult;
        }

        /// <summary>
        /// Reading MainWindow from a thread other than the UI thread throws
        /// InvalidOperationException; that case returns null.
        /// </summary>
        public static Window GetMainWindow()
        {
            try
            {
                return System.Windows.Application.Current.MainWindow;
            }
            catch (System.InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>
        /// Null for a null window or one not yet loaded.
        /// </summary>
        public static int? GetWindowHandle(Window window)
        {
            int? result = null;

            if (window != null && window.IsLoaded)
            {
                result = new WindowInteropHelper(window).Handle.ToInt32();
            }

            return result;
        }

        /// <summary>
        /// Returns the application's main window, whichever window it is called on.
        /// </summary>
        public static Window MainWindow(this Window window)
        {
            return GetMainWindow();
        }

        public static int? MainWindowHandle(this Window window)
        {
            return GetWindowHandle(GetMainWindow());
        }

        public static int? WindowHandle(this Window window)
        {
            return GetWindowHandle(window);
        }
    }
}

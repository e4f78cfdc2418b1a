/*
 * Shows a window as a modal dialog owned by the dialog opened most recently through a helper, or
 * by the application's main window when none is open, then reads a typed result from the window's
 * data context. A static stack of open dialogs, shared by instances with the same Dialog and
 * Result types, keeps nested dialogs above their parents.
 */
using System.Collections.Generic;
using System.Windows;

namespace Tellevex.Kali.Common.Util
{
    public class ModalDialogHelper<Dialog, Result> where Dialog : Window, new()
    {
        // Share the same parents stack across all instances of it
        private static Stack<Window> m_parents = new Stack<Window>();

        public bool? ReturnValue { get; private set; }
        private Dialog m_window;

        public ModalDialogHelper()
        {
            m_window = new Dialog();
        }

        public ModalDialogHelper(Dialog window)
        {
            m_window = window;
        }

        public Result ShowDialog()
        {
            Result result = default(Result);
            lock (m_parents)
            {
                if (m_parents.Count == 0)
                {
                    // Prevent owning ourselves
                    if (Application.Current.MainWindow != m_window)
                    {
                        m_window.Owner = Application.Current.MainWindow;
                    }
                }
                else
                {
                    m_window.Owner = m_parents.Peek();
                }
            }
            try
            {
                lock (m_parents)
                {
                    m_parents.Push(m_window);
                }
                // ShowDialog blocks until the window closes; the finally block pops it even if
                // showing throws, keeping the stack in step with open dialogs.
                ReturnValue = m_window.ShowDialog();
            }
            finally
            {
                lock (m_parents)
                {
                    m_parents.Pop();
                }
            }

            // If the data context does not implement IResultAccessor for Result, default(Result)
            // is returned, e.g. null or 0.
            if (m_window.DataContext != null)
            {
                IResultAccessor<Result> resultAccessor = m_window.DataContext as IResultAccessor<Result>;
                if (resultAccessor != null)
                {
                    result = resultAccessor.Result;
                }
            }
            return result;
        }
    }
}

/*
 * Shows message boxes through the Windows Forms MessageBox with a task-modal option in place of
 * the WPF one, converting the WPF button, icon and result enums by casting between them. The
 * one-argument overload supplies a fixed caption, and any exception becomes MessageBoxResult.None.
 */
using System;
using System.Windows;

namespace Dratefen.QUATEZO.Modules.Commons.Utilities
{
    public static class MessageBoxEx
    {
        private static readonly String defaultCaption = "Dratefen Active Trader Pro";

        // MB_TASKMODAL
        private const int TaskModalOption = 0x2000;

        public static MessageBoxResult Show(string message, 
                                            MessageBoxButton buttons = MessageBoxButton.OK, 
                                            MessageBoxImage icon = MessageBoxImage.None, 
                                            MessageBoxResult defaultButton = MessageBoxResult.None)
        {
            // Forwards with the class's default caption; all other arguments pass through
            // unchanged.
            return Show(message, defaultCaption, buttons, icon, defaultButton);
        }

        /// <summary>
        /// Custom MessageBox to be used instead of System.Windows.MessageBox so the box is shown task-modal.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="caption"></param>
        /// <param name="buttons"></param>
        /// <param name="icon"></param>
        /// <param name="defaultButton"></param>
        /// <returns></returns>
        public static MessageBoxResult Show(string message, string caption, 
                            MessageBoxButton buttons = MessageBoxButton.OK, 
                            MessageBoxImage icon = MessageBoxImage.None,
                            MessageBoxResult defaultButton = MessageBoxResult.None)
        {
            MessageBoxResult result = MessageBoxResult.None;
            try
            {
                System.Windows.Forms.MessageBoxDefaultButton defButton = System.Windows.Forms.MessageBoxDefaultButton.Button1;
                // Default focus goes to the last button for choices that end in a refusal or
                // cancel: No for YesNo, Cancel for OKCancel and YesNoCancel, while OK alone keeps
                // Button1.
                if (buttons == MessageBoxButton.OKCancel || buttons == MessageBoxButton.YesNo)
                    defButton = System.Windows.Forms.MessageBoxDefaultButton.Button2;
                else if (buttons == MessageBoxButton.YesNoCancel)
                    defButton = System.Windows.Forms.MessageBoxDefaultButton.Button3;

                // The raw flag is cast into the options enum rather than picked from its named
                // members.
                System.Windows.Forms.MessageBoxOptions options = (System.Windows.Forms.MessageBoxOptions)TaskModalOption;
                // The direct casts work because the WPF and Windows Forms enums share the native
                // numeric codes; for example, YesNo is 4 and a Yes click returns 6 in both.
                result = (MessageBoxResult)System.Windows.Forms.MessageBox.Show(message, caption, (System.Windows.Forms.MessageBoxButtons)buttons,
                                           (System.Windows.Forms.MessageBoxIcon)icon, defButton, options);
            }
            catch (Exception)
            {
                // Any failure, including one raised while showing the box, is reported as None,
                // the same value as when no choice was made.
                result =  MessageBoxResult.None;
            }
            return result;
        }
    }
}

/*
 * Attached property that runs a command when Return is pressed, passing the text box's text as the
 * parameter. Setting it from null to a command subscribes a static KeyDown handler, and clearing
 * it unsubscribes. Replacing one command with another keeps the existing subscription, and the
 * handler reads the current command at key time.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace Tellevex.Kali.Common.Util
{
    public class ReturnKeyCommand
    {
        public static DependencyProperty ReturnKeyCommandProperty = DependencyProperty.RegisterAttached("ReturnKey",
                                                               typeof(ICommand),
                                                               typeof(ReturnKeyCommand),
                                                               new PropertyMetadata(null, ReturnKeyChanged));

        public static void SetReturnKey(DependencyObject target, ICommand value)
        {
            target.SetValue(ReturnKeyCommandProperty, value);
        }

        public static ICommand GetReturnKey(DependencyObject target)
        {
            return (ICommand)target.GetValue(ReturnKeyCommandProperty);
        }

        private static void ReturnKeyChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            UIElement element = target as UIElement;

            if (element != null)
            {
                if ((e.NewValue != null) && (e.OldValue == null))
                {
                    // Subscribing only on the null-to-value edge keeps one handler per element; a
                    // second subscription would run the command twice per key press.
                    element.KeyDown += new KeyEventHandler(element_KeyDown);
                }
                else if ((e.NewValue == null) && (e.OldValue != null))
                {
                    element.KeyDown -= new KeyEventHandler(element_KeyDown);
                }
            }
        }

        private static void element_KeyDown(object sender, EventArgs ee)
        {
            KeyEventArgs e = ee as KeyEventArgs;

            if (e.Key == Key.Return)
            {
                TextBox textBox = (TextBox)sender;
                ICommand command = (ICommand)textBox.GetValue(ReturnKeyCommandProperty);

                // CanExecute is checked with the same text that is then passed to Execute.
                if (command.CanExecute(textBox.Text))
                    command.Execute(textBox.Text);
            }
        }
    }
}

/*
 * Attached property that, when its value changes on a UserControl, asks the shared layout service
 * to remove that control. Any change triggers removal, including a change to false or null, since
 * the handler ignores the new value; targets that are not UserControls are ignored.
 */
using System.Windows;
using System.Windows.Controls;

namespace Tellevex.Kali.Common.Util
{
    public static class ViewCloser
    {
        public static readonly DependencyProperty ViewCloseProperty
            = DependencyProperty.RegisterAttached("ViewClose",
                typeof(bool?), typeof(ViewCloser),
                new PropertyMetadata(ViewCloseChanged));

        private static void ViewCloseChanged(DependencyObject d,
             DependencyPropertyChangedEventArgs e)
        {
            // This is the event that was changed and fired the event
            // This will be the View I.E BuyPopup.
            UserControl control = d as UserControl;
            if (control != null)
            {
                // The layout service is fetched through composition on each change rather than
                // held in a field.
                LayoutServiceFactory layoutServiceFactory = ClassFactory.CreateInstance<LayoutServiceFactory>();
                layoutServiceFactory.LayoutService.DeleteUIComponent(control);
            }
        }

        public static void SetViewClose(UserControl target, bool? value)
        {
            target.SetValue(ViewCloseProperty, value);
        }
    }
}

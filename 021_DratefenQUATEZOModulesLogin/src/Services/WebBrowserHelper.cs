/*
 * Provides an attached HtmlContent property so that bound HTML text is loaded into a WPF
 * WebBrowser: each change of the attached value calls NavigateToString on the browser it is
 * attached to.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dratefen.QUATEZO.Modules.Login.Services
{
    public static class WebBrowserHelper
    {
        #region public DependencyProperties
        /// <summary>
        /// Defaults to null. WPF calls the change callback only when the value actually changes, so
        /// setting the same string again does not reload the page.
        /// </summary>
        public static readonly DependencyProperty HtmlContentProperty = DependencyProperty.RegisterAttached(
            "HtmlContent", typeof(string), typeof(WebBrowserHelper), new UIPropertyMetadata(null, HtmlContentPropertyChanged));
        #endregion DependencyProperties

        #region get/set dependency properties
        public static string GetHtmlContent(DependencyObject obj)
        {
            return (string)obj.GetValue(HtmlContentProperty);
        }
        public static void SetHtmlContent(DependencyObject obj, string value)
        {
            obj.SetValue(HtmlContentProperty, value);
        }
        #endregion get/set dependency properties

        #region dependencyproperties change events
        private static void HtmlContentPropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventargs)
        {
            var webBrowser = dependencyObject as WebBrowser;
            if (webBrowser != null)
            {
                var html = eventargs.NewValue as string;
                // Null or empty values are ignored, so the browser keeps showing the previous
                // page; targets that are not a WebBrowser are ignored as well.
                if (!string.IsNullOrEmpty(html))
                {
                    webBrowser.NavigateToString(html);
                }
            }
        }
        #endregion dependencyproperties change events
    }
}

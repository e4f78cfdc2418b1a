/*
 * An attached URL property lets XAML set or bind a WebBrowser's address, since WebBrowser.Source
 * is not a dependency property; each change is pushed into Source.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Tellevex.Kali.Common.Util
{
    public static class WebBrowserHelper
    {
        public static readonly DependencyProperty URLProperty = DependencyProperty.RegisterAttached("URL", typeof(string), typeof(WebBrowserHelper), new UIPropertyMetadata(null, URLPropertyChanged));

        public static string GetURL(DependencyObject obj)
        {
            return (string)obj.GetValue(URLProperty);
        }

        public static void SetURL(DependencyObject obj, string value)
        {
            obj.SetValue(URLProperty, value);
        }

        public static void URLPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            WebBrowser webbrowser = o as WebBrowser;
            if (webbrowser != null)
            {
                string url = e.NewValue as string;
                // A null value clears Source; any other string must be an absolute URI, or new Uri
                // throws. Objects that are not a WebBrowser are ignored.
                webbrowser.Source = url != null ? new Uri(url) : null;
            }
        }
    }
}

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Dratefen.QUATEZO.Modules.Commons.Controls
{
    /// <summary>
    /// A web browser that goes to the page its Url is set or bound to, and tells when a page has
    /// been reached.
    /// </summary>
    public class Browser : UserControl
    {
        public static readonly DependencyProperty UrlProperty = DependencyProperty.Register(
            "Url", typeof(string), typeof(Browser), new PropertyMetadata(null, OnUrlChanged));

        private readonly WebBrowser _webBrowser = new WebBrowser();

        public Browser()
        {
            Content = _webBrowser;
            _webBrowser.Navigated += (sender, e) =>
            {
                Action<NavigationEventArgs> handler = Navigated;
                if (handler != null)
                    handler(e);
            };
        }

        /// <summary>
        /// Raised after each page is reached.
        /// </summary>
        public event Action<NavigationEventArgs> Navigated;

        public string Url
        {
            get { return (string)GetValue(UrlProperty); }
            set { SetValue(UrlProperty, value); }
        }

        private static void OnUrlChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            string url = e.NewValue as string;
            if (!string.IsNullOrEmpty(url))
                ((Browser)d)._webBrowser.Navigate(new Uri(url, UriKind.RelativeOrAbsolute));
        }
    }
}

/*
 * Hosts the Nasdaq user agreement in a browser window whose outcome depends on where navigation
 * lands. Each completed navigation is compared with the view model's OK and cancel links and a
 * fixed exit path, and the match sets a true or false dialog result. Closing the window calls
 * Dispose, which detaches the navigation handler and disposes and releases the view model.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Navigation;
using Dratefen.QUATEZO.Modules.Login.ViewModels;

namespace Dratefen.QUATEZO.Modules.Login.Views
{
    [Export("Dratefen.QUATEZO.Modules.NasdaqUABrowser", typeof(Window))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class NasdaqUABrowserView : Window, IDisposable
    {
        /// <summary>
        /// Any navigated URL ending with this path ends the dialog with a false result.
        /// </summary>
        private const string ExitUrl = @"nUA/Control/QnRNuaremrealquote";
        private const string NasdaqWindowTitle = "Nasdaq User Agreement";

        /// <summary>
        /// The delegate is kept in a field so the same instance can be removed from
        /// Browser.Navigated in Dispose.
        /// </summary>
        private readonly Action<NavigationEventArgs> navigatedHandler;

        public NasdaqUABrowserViewModel ViewModel { get; set; }

        [ImportingConstructor]
        public NasdaqUABrowserView(NasdaqUABrowserViewModel vm)
        {
            // The view model is set before InitializeComponent, so bindings find it as soon as the
            // XAML loads.
            this.ViewModel = vm;
            this.DataContext = vm;
            InitializeComponent();
            navigatedHandler = (NavigationEventArgs navEventArgs) => { NavigationCompletedEvent(navEventArgs); };
            if (Browser != null)
            {
                Browser.Navigated += navigatedHandler;
            }
            // Closing always runs Dispose, so the handler and view model are released even when no
            // link decided the result.
            this.Closing += (object s,System.ComponentModel.CancelEventArgs e) => this.Dispose();
        }

        public void Dispose()
        {
            if (Browser != null)
            {
                Browser.Navigated -= navigatedHandler;
            }
            if (this.ViewModel != null)
            {
                this.ViewModel.Dispose();
                // Nulling ViewModel makes a second Dispose call skip disposing it again.
                this.ViewModel = null;
                this.DataContext = null;
            }
        }

        private void NavigationCompletedEvent(NavigationEventArgs e)
        {
            // get the URL from the event and compare it to OKLink and CancelLink is provided
            var currentUrl = e.Uri != null ? e.Uri.ToString() : string.Empty;

            if (!string.IsNullOrEmpty(currentUrl))
            {
                // Matching uses exact whole-string equality, and an empty or missing URI is
                // ignored. Setting DialogResult on a modally shown window closes it.
                if (currentUrl == this.ViewModel.OKLink)
                {
                    this.DialogResult = true;
                }
                else if (currentUrl == this.ViewModel.CancelLink || currentUrl.EndsWith(ExitUrl))
                {
                    this.DialogResult = false;
                }
            }
        }
    }
}

/*
 * Displays the Nasdaq user agreement as a user control exported to MEF under a string contract,
 * with a new instance for each request. The injected view model is stored and set as the data
 * context before InitializeComponent runs.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Dratefen.QUATEZO.Modules.Login.ViewModels;

namespace Dratefen.QUATEZO.Modules.Login.Views
{
    [Export("Dratefen.QUATEZO.Modules.NasdaqUADisplayBrowser", typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class NasdaqUADisplayBrowserView : UserControl, IDisposable
    {
        private const string NasdaqWindowTitle = "Nasdaq User Agreement";

        public NasdaqUADisplayBrowserViewModel ViewModel { get; set; }

        [ImportingConstructor]
        public NasdaqUADisplayBrowserView(NasdaqUADisplayBrowserViewModel vm)
        {
            this.ViewModel = vm;
            this.DataContext = vm;
            InitializeComponent();
        }

        /// <summary>
        /// Releases nothing, and leaves the view model and data context untouched.
        /// </summary>
        public void Dispose()
        { }
    }
}

/*
 * Loads three configured links for an embedded browser view: an OK link, a Cancel link and a start
 * address, each fetched from the config service by key from inside the constructor. Each request's
 * callback decodes a non-empty result into a field. The start address is published through
 * BrowseURL only when both the OK and Cancel links are already set, so the view stays on an empty
 * address until all three are known. Activate can later replace the address with one taken from a
 * tool context. Each composition import gets its own instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;

using Tellevex.Kali.Common.Abstractions;

using MvvmFoundation.Wpf;


namespace Dratefen.QUATEZO.Modules.Login.ViewModels
{
    /// <summary>
    /// NasdaqUABrowserViewModel
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class NasdaqUABrowserViewModel : ObservableObject, IDisposable
    {
        /// <summary>
        /// Keys sent to the config service; each Initialize callback routes its result by the key
        /// it requested, not by what the result contains.
        /// </summary>
        private const string OKLinkKey = "NASDAQ_UA_OK_URL";
        private const string CancelLinkKey = "NASDAQ_UA_CANCEL_URL";
        private const string NasdaqStartUrlKey = "NASDAQ_UA_START_URL";

        /// <summary>
        /// Stays null if none was supplied; Initialize then makes no requests and BrowseURL remains
        /// empty.
        /// </summary>
        private IConfigService configService = null;

        [Import]
        private ILogger logger;

        private bool disposed;
        private string url = null;
        private string okLink = null;
        private string cancelLink = null;
        /// <summary>
        /// Held for the view's dialog binding; nothing in this class assigns it, so it stays null
        /// unless the view or a caller sets it.
        /// </summary>
        private bool? dialogResult = null;
        

        [ImportingConstructor]
        public NasdaqUABrowserViewModel(ILogger logger, IConfigService configService)
        {
            this.logger = logger;
            this.configService = configService;

            // Starts the address as an empty string rather than null and notifies the view before
            // any link is fetched.
            BrowseURL = string.Empty;
          
            // Must run after configService is stored above, because Initialize reads that field
            // and would request nothing if it were still null.
            Initialize();
        }

        /// <summary>
        /// the Browser URL 
        /// </summary>
        public string BrowseURL
        {
            get
            {
                return url;
            }
            set
            {
                url = value;
                // Raised on every set, even when the value is unchanged.
                RaisePropertyChanged("BrowseURL");
            }
        }

        public bool? DialogResult
        {
            get
            {
                return dialogResult;
            }
            set
            {
                dialogResult = value;
                RaisePropertyChanged("DialogResult");
            }
        }

        /// <summary>
        /// Unlike BrowseURL, OKLink and CancelLink raise no change notification, and the decode
        /// callbacks write their backing fields directly.
        /// </summary>
        public string OKLink
        {
            get
            {
                return okLink;
            }
            set
            {
                okLink = value;
            }
        }

        public string CancelLink
        {
            get
            {
                return cancelLink;
            }
            set
            {
                cancelLink = value;
            }
        }

        /// <summary>
        /// Initialize
        /// </summary>
        public void Initialize()
        {
            if (configService != null)
            {
                // get OK Link
                Dictionary<string, string> keywordPairs = new Dictionary<string, string>();

                var okLinkRequest = new ConfigUILinkRequest(OKLinkKey, keywordPairs);
                var okLinkDownloadrequest = new Request<ConfigUILinkRequest, string>(okLinkRequest,
                                value =>
                                {
                                    // Null or empty results are dropped, leaving okLink at its
                                    // previous value, which is null at first.
                                    if (!string.IsNullOrEmpty(value.Result))
                                    {
                                        OnOKLinkInvokeComplete(value.Result);
                                    }
                                });
                // The requests are invoked in the order OK, Cancel, start address;
                // OnUILinkInvokeComplete publishes only if the first two have already produced
                // their links.
                okLinkDownloadrequest.Invoke(configService);

                // get Cancel Link
                var cancelLinkRequest = new ConfigUILinkRequest(CancelLinkKey, keywordPairs);
                var cancelLinkDownloadrequest = new Request<ConfigUILinkRequest, string>(cancelLinkRequest,
                                value =>
                                {
                                    if (!string.IsNullOrEmpty(value.Result))
                                    {
                                        OnCancelLinkInvokeComplete(value.Result);
                                    }
                                });
                cancelLinkDownloadrequest.Invoke(configService);

                // get UI Link
                var urlLinkRequest = new ConfigUILinkRequest(NasdaqStartUrlKey, keywordPairs);
                var urlLinkDownloadrequest = new Request<ConfigUILinkRequest, string>(urlLinkRequest,
                                value =>
                                {
                                    if (!string.IsNullOrEmpty(value.Result))
                                    {
                                        OnUILinkInvokeComplete(value.Result);
                                    }
                                });
                urlLinkDownloadrequest.Invoke(configService);
            }
        }

        public void OnOKLinkInvokeComplete(string param)
        {
            // The decoded value goes straight into okLink through the out argument, replacing
            // whatever it held.
            UrlHelper.DecodeUrl(param, out okLink);
        }

        public void OnCancelLinkInvokeComplete(string param)
        {
            UrlHelper.DecodeUrl(param, out cancelLink);
        }

        public void OnUILinkInvokeComplete(string param)
        {
            string decodedLink = string.Empty;

            UrlHelper.DecodeUrl(param, out decodedLink);
            // Example: if the Cancel link came back empty, cancelLink stays null, this check
            // fails, and BrowseURL keeps its empty value even though the start address decoded to
            // a non-empty string.
            if (!string.IsNullOrEmpty(okLink) &&
                !string.IsNullOrEmpty(cancelLink) &&
                !string.IsNullOrEmpty(decodedLink))
            {
                BrowseURL = decodedLink;
                RaisePropertyChanged("BrowseURL");
            }
        }


        public bool Activate(Context toolContext)
        {
            // A null or empty context URL leaves the configured address in place; otherwise it
            // replaces it without any check on the OK or Cancel links.
            if (!string.IsNullOrEmpty(toolContext.Url))
            {
                BrowseURL = toolContext.Url;
            }
            
            // Activation is never refused.
            return true;
        }

        public bool CanClose()
        {
            // Closing is never refused.
            return true;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);

            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
            }

            // Repeat calls only set the flag again.
            this.disposed = true;
        }
    }
}

/*
 * Fetches a single display address for an embedded browser view from the config service during
 * construction, decodes it and publishes it through BrowseURL. The address is published as soon as
 * it decodes to a non-empty value, with no other links to wait for. Activate can override the
 * address from a tool context, and each composition import gets its own instance.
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
    /// NasdaqUADisplayBrowserViewModel
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class NasdaqUADisplayBrowserViewModel : ObservableObject, IDisposable
    {
        private const string NasdaqDisplayUrlKey = "NASDAQ_UA_DISPLAY_URL";

        /// <summary>
        /// Null means Initialize requests nothing and BrowseURL stays empty.
        /// </summary>
        private IConfigService configService = null;

        [Import]
        private ILogger logger;

        private bool disposed;
        private string url = null;
        private bool? dialogResult = null;
        

        [ImportingConstructor]
        public NasdaqUADisplayBrowserViewModel(ILogger logger, IConfigService configService)
        {
            this.logger = logger;
            this.configService = configService;

            // Sets an empty, non-null address and notifies the view before the config request
            // runs.
            BrowseURL = string.Empty;
          
            // Called after configService is assigned, since Initialize reads that field.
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
        /// Initialize
        /// </summary>
        public void Initialize()
        {
            if (configService != null)
            {

                // get UI Link
                Dictionary<string, string> keywordPairs = new Dictionary<string, string>();

                var urlLinkRequest = new ConfigUILinkRequest(NasdaqDisplayUrlKey, keywordPairs);
                var urlLinkDownloadrequest = new Request<ConfigUILinkRequest, string>(urlLinkRequest,
                                value =>
                                {
                                    // Null or empty results are ignored, so a failed lookup leaves
                                    // the earlier address.
                                    if (!string.IsNullOrEmpty(value.Result))
                                    {
                                        OnUILinkInvokeComplete(value.Result);
                                    }
                                });
                urlLinkDownloadrequest.Invoke(configService);
            }
        }

        public void OnUILinkInvokeComplete(string param)
        {
            string decodedLink = string.Empty;

            UrlHelper.DecodeUrl(param, out decodedLink);
            // Only a non-empty decoded link replaces BrowseURL; an empty decode keeps the earlier
            // value.
            if (!string.IsNullOrEmpty(decodedLink))
            {
                BrowseURL = decodedLink;
                RaisePropertyChanged("BrowseURL");
            }
        }


        public bool Activate(Context toolContext)
        {
            // A non-empty context URL replaces the configured one; a config callback arriving
            // after Activate would in turn overwrite it through OnUILinkInvokeComplete.
            if (!string.IsNullOrEmpty(toolContext.Url))
            {
                BrowseURL = toolContext.Url;
            }
            
            return true;
        }

        public bool CanClose()
        {
            // Closing is always allowed.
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

            this.disposed = true;
        }
    }
}

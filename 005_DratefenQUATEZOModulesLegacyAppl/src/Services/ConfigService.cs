/*
 * Reads the signed-in user's settings from a native configuration service reached through the
 * application container's data engine, and fills the shared UserConfiguration model with
 * entitlement flags and decoded URLs. Initialize acquires the native service, and the three
 * Execute overloads answer user-information, UI-link and dynamic-menu-link requests against it.
 * The constructor subscribes to session state changes: Locked triggers a native refresh, and
 * AllServicesInitialized runs LoadConfigObject and then calls the container's OnBeginProcess. If
 * Initialize has not obtained the service by then, every entitlement flag ends up false and each
 * URL comes from decoding an empty string.
 */
using System;
using System.Windows.Threading;
using System.Reflection;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Tellevex.Kali.Common.Abstractions;
using Interop.DataEngine;
using Interop.SelbeVex;
using IPxComDictionary = Interop.DataEngine.IPxComDictionary;
using Interop.PxCOMUtilities;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using System.ComponentModel.Composition;
using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    /// <summary>
    /// Shared MEF part that reads the signed-in user's settings from the native configuration
    /// service. Until Initialize obtains that service, every request completes with an empty string
    /// and DratefenTime returns null.
    /// </summary>
    [Export(typeof(IConfigService))]
    [Export(typeof(IInitializeServiceSequence))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ConfigService : IConfigService, IInitializeServiceSequence,IDisposable
    {

        #region Constants
        /// <summary>
        /// Keys sent to the native service: the installer and trade-info URL keys go out as link
        /// requests, and the rest go out as user-information requests.
        /// </summary>
        private const string OTPInstallerUrlKey = "ISPREADSPRO_DOWNLOAD_URL";
        private const string OptionTradeProKey = "MLO_IND";
        /// <summary>
        /// The only two values of OptionTradeProKey that LoadConfigObject counts as an Option
        /// Trader Pro entitlement.
        /// </summary>
        private const string EntitlementFull = "ISPFULL";
        private const string EntitlementLight = "ISPLIGHT";
        private const string WlpEntitleLevelKey = "WEALTH_LAB";
        private const string WLPTradeInfoUrlKey = "WEALTH_LAB_TRADE_INFO_URL";
        private const string SNAPLevel2Key = "SNAP_NASDAQ_LEVEL2";
        private const string STREAMLevel2Key = "STREAMING_NASDAQ_LEVEL2";
        private const string TimeSalesKey = "TIME_AND_SALES";

        #endregion

        #region Disposable Pattern Implementation

        private bool disposed;

        #endregion

        #region Private Members
        /// <summary>
        /// Null until Initialize succeeds, and set back to null by FinalizeService and Dispose;
        /// every member checks it for null before use.
        /// </summary>
        private IPxConfigurationService PxConfigService { get; set; }
        private IAppContainer appContainer;
        private ILogger logger;
        /// <summary>
        /// Injected shared model; only the LoadConfigObject callbacks write to it.
        /// </summary>
        private UserConfiguration _appConfigModel;
        #endregion

        /// <summary>
        /// The state handler captures the constructor's SessionService parameter, not the imported
        /// property of the same name.
        /// </summary>
        [ImportingConstructor]
        public ConfigService(IAppContainer appContainer, ILogger logger, ISessionService SessionService, UserConfiguration appConfigModel)
        {
            this.appContainer = appContainer;
            _appConfigModel = appConfigModel;
            this.logger = logger;
            SessionService.PropertyChanged += (s, e) =>
            {
                // Only CurrentState changes are handled; changes to any other property are
                // ignored.
                if (e.PropertyName.Equals("CurrentState"))
                {
                    if (SessionService.CurrentState == ApplicationState.Locked)
                    {
                        // Locking asks the native side to reload its settings; this does nothing
                        // if the service was never obtained.
                        RefreshConfiguration();
                    }
                    else if (SessionService.CurrentState == ApplicationState.AllServicesInitialized)
                    {
                        // Entitlements are requested before the container is told to begin
                        // processing.
                        LoadConfigObject();
                        appContainer.OnBeginProcess();                        

                    }
                }
            };
        }
        #region Properties
        /// <summary>
        /// The constructor's state handler does not read this property.
        /// </summary>
        [Import]
        private ISessionService SessionService { get; set; }

        #endregion

        #region IService Members

        public void FinalizeService()
        {
            // After this, requests take the not-initialized path until Initialize runs again.
            PxConfigService = null;

        }

        public bool Initialize(ConfigurationDictionary properties)
        {
            // The service is fetched only once and only when the data engine exists; if DataEngine
            // is null, a later Initialize call can still acquire it.
            if (this.PxConfigService == null && appContainer.DataEngine != null)
            {
                object pxService = null;
                Guid serviceId = new Guid("{80B7FA48-4E73-42a4-9180-633F5C80810E}");
                // The native call hands back a plain object, which the dynamic conversion turns
                // into IPxConfigurationService; an incompatible object throws at run time.
                appContainer.DataEngine.GetService(Interop.SelbeVex.Services.SVC_CONFIGURATION, ref serviceId, out pxService);
                PxConfigService = (dynamic)pxService;
                logger.Debug(MethodBase.GetCurrentMethod(), "Configuration Service initialized");
            }
            // Returns true whether or not the service was acquired.
            return true;
        }

        

        #endregion

        #region IConfigService Members
        public void RefreshConfiguration()
        {
            if (PxConfigService != null)
            {
                PxConfigService.RefreshConfiguration();
            }
        }
        #endregion

        #region IConfigService Operations

        public DateTime? DratefenTime
        {
            get
            {
                // The native value is dynamic, so the `is` test checks its run-time type; any
                // non-DateTime result, including null, leaves the result null.
                DateTime? fidTime =null; 
                if (PxConfigService != null)
                {
                    dynamic fidNavTime = PxConfigService.GetDratefenTime();
                    if (fidNavTime is DateTime)
                    {
                        fidTime = (DateTime)fidNavTime;
                    }
                }
                return fidTime;
            }
        }

        public void Execute(Request<ConfigUserInformationRequest, string> request)
        {
            if (PxConfigService != null)
            {
                // The key name goes to the native call unchanged, and its string becomes the
                // request's result.
                request.InvokeComplete(PxConfigService.GetUserInformation(request.RequestParams.KeyName));
            }
            else
            {
                logger.Error(MethodBase.GetCurrentMethod(), "Config service not yet initialized !!");
                request.InvokeComplete(string.Empty);
            } 
        }

        public void Execute(Request<ConfigUILinkRequest, string> request)
        {
            if (PxConfigService != null)
            {
                // A fresh COM dictionary is built for each request; with null or empty input an
                // empty dictionary is still passed.
                var propertyDictionary = new Interop.PxCOMUtilities.FPxComDictionary() as IPxComDictionary;
                if (request.RequestParams.InputDictionary != null && request.RequestParams.InputDictionary.Count > 0)
                {
                    foreach (var item in request.RequestParams.InputDictionary)
                    {
                        propertyDictionary.Insert(item.Key, item.Value);
                    }
                }
                request.InvokeComplete(PxConfigService.GetUILinkURL(request.RequestParams.KeyName, propertyDictionary));
            }
            else
            {
                logger.Error(MethodBase.GetCurrentMethod(), "Config service not yet initialized !!");
                request.InvokeComplete(string.Empty);
            }
        }

        /// <summary>
        /// Built the same way as the UI-link overload, but the URL comes from the dynamic-menu
        /// lookup.
        /// </summary>
        public void Execute(Request<ConfigDynamicUILinkRequest, string> request)
        {
            if (PxConfigService != null)
            {
                var propertyDictionary = new Interop.PxCOMUtilities.FPxComDictionary() as IPxComDictionary;
                if (request.RequestParams.InputDictionary != null && request.RequestParams.InputDictionary.Count > 0)
                {
                    foreach (var item in request.RequestParams.InputDictionary)
                    {
                        propertyDictionary.Insert(item.Key, item.Value);
                    }
                }
                request.InvokeComplete(PxConfigService.GetDynamicMenuLinkURL(request.RequestParams.KeyName, propertyDictionary));
            }
            else
            {
                logger.Error(MethodBase.GetCurrentMethod(), "Config service not yet initialized !!");
                request.InvokeComplete(string.Empty);
            }
        }

        /// <summary>
        /// Sends seven requests through this service, and each completion callback sets one
        /// property of the shared model.
        /// </summary>
        private void LoadConfigObject()
        {
            var OptionTradeProRequest = new Request<ConfigUserInformationRequest, string>(new ConfigUserInformationRequest(OptionTradeProKey), (value) =>
            {
                // A null or empty result gives false; otherwise the == comparison is ordinal and
                // case-sensitive, so "ISPFULL" gives true but "ispfull" gives false.
                if (value.Result != null && !string.IsNullOrEmpty(value.Result))
                {
                    if (value.Result == EntitlementFull || value.Result == EntitlementLight)
                    {
                        _appConfigModel.OptionTraderProEntitled = true;
                    }
                    else
                        _appConfigModel.OptionTraderProEntitled = false;
                }
                else
                    _appConfigModel.OptionTraderProEntitled = false;
            });
            OptionTradeProRequest.Invoke(this);


            var OTPInstallerurlRequest = new Request<ConfigUILinkRequest, string>(new ConfigUILinkRequest(OTPInstallerUrlKey), (value) =>
            {
                string url;
                // The decoded value is stored without checking DecodeUrl's return value.
                UrlHelper.DecodeUrl(value.Result, out url);
                _appConfigModel.OptionTraderProUrl = url;
            }
                );
            OTPInstallerurlRequest.Invoke(this);


            var WLPEntitlmentRequest = new Request<ConfigUserInformationRequest, string>(new ConfigUserInformationRequest(WlpEntitleLevelKey), (value) =>
            {
                if (value.Result != null && !string.IsNullOrEmpty(value.Result))
                {
                    // Only the exact strings WL1 to WL5 count as entitled; "WL6" or "wl1" gives
                    // false.
                    if (value.Result == "WL1" ||
                        value.Result == "WL2" ||
                        value.Result == "WL3" ||
                        value.Result == "WL4" ||
                        value.Result == "WL5")
                    {
                        _appConfigModel.WealthLabProEntitled = true;
                    }
                    else
                        _appConfigModel.WealthLabProEntitled = false;
                }
                else
                    _appConfigModel.WealthLabProEntitled = false;

            });
            WLPEntitlmentRequest.Invoke(this);

            // Unlike the installer URL, this link is resolved through the dynamic-menu lookup.
            var WLPTradeURLRequest = new Request<ConfigDynamicUILinkRequest, string>(new ConfigDynamicUILinkRequest(WLPTradeInfoUrlKey), value =>
                {
                    string url;
                    UrlHelper.DecodeUrl(value.Result, out url);
                    _appConfigModel.WealthLabProInfoUrl = url;
                }

                );

            WLPTradeURLRequest.Invoke(this);

            var LVL2RequestSnap = new Request<ConfigUserInformationRequest, string>(new ConfigUserInformationRequest(SNAPLevel2Key), (value) =>
            {
                if (value.Result != null && !string.IsNullOrEmpty(value.Result))
                {
                    // Only the exact string "True" counts; "true" or "1" gives false.
                    if (value.Result == "True")
                    {                        
                        _appConfigModel.Level2SnapEntitled = true;
                    }
                    else
                        _appConfigModel.Level2SnapEntitled = false;
                }
                else
                    _appConfigModel.Level2SnapEntitled = false;
            });
            LVL2RequestSnap.Invoke(this);

            var LVL2RequestStream = new Request<ConfigUserInformationRequest, string>(new ConfigUserInformationRequest(STREAMLevel2Key), (value) =>
            {
                if (value.Result != null && !string.IsNullOrEmpty(value.Result))
                {
                    if (value.Result == "True")
                    {                        
                        _appConfigModel.Level2StreamEntitled = true;
                    }
                    else
                        _appConfigModel.Level2StreamEntitled = false;
                }
                else
                    _appConfigModel.Level2StreamEntitled = false;
            });
            LVL2RequestStream.Invoke(this);


            // Time and sales follows the same exact-"True" rule as the Level 2 flags.
            var TSRequest = new Request<ConfigUserInformationRequest, string>(new ConfigUserInformationRequest(TimeSalesKey), (value) =>
            {
                if (value.Result != null && !string.IsNullOrEmpty(value.Result))
                {
                    if (value.Result == "True")
                    {                        
                        _appConfigModel.TimeSalesEntitled = true;
                    }
                    else
                        _appConfigModel.TimeSalesEntitled = false;
                }
                else
                    _appConfigModel.TimeSalesEntitled = false;
            });
            TSRequest.Invoke(this);
        }

        #endregion

        #region IDisposable Pattern Implementation

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        void Dispose(bool disposing)
        {
            // Only drops references; no method is called on the native service.
            this.disposed = true;
            appContainer = null;
            logger = null;
            PxConfigService = null;
        }
        #endregion

    }
}

/*
 * Wraps the native direct-trade service. Initialize obtains it from the data engine and subscribes
 * this object to its COM event connection point, and FinalizeService unsubscribes and releases it.
 * Execute copies a string dictionary into a COM dictionary and forwards it to the native Request
 * call. SetDTEntitled reads DT_ENABLED and DT_OPTED_IN through the configuration service into the
 * shared UserConfiguration; it runs when the session reaches AllServicesInitialized and whenever
 * the native side raises SaveOptIn. The other event callbacks are empty.
 */
using System.ComponentModel.Composition;
using System;
using System.Windows.Threading;
using System.Reflection;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Tellevex.Kali.Common.Abstractions;
using Interop.DataEngine;
using Interop.SelbeVex;
using IPxComDictionary = Interop.DataEngine.IPxComDictionary;
using Interop.PxCOMUtilities;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.InteropServices;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    [Export(typeof(IDirectTradeService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IInitializeServiceSequence))]
    public class DirectTradeService : IDirectTradeService, IPxDirectTradeServiceEvents, IDisposable, IInitializeServiceSequence
    {

        #region Disposable Pattern Implementation
        private bool disposed;
        #endregion

        #region Properties

        [Import]
        private Dratefen.QUATEZO.Modules.Commons.BusinessObjects.UserConfiguration AppConfigModel { get; set; }

        [Import]
        private IConfigService configService { get; set; }

        #endregion

        #region Private Members

        /// <summary>
        /// Lazy, so the container is first resolved when Initialize reads Value.
        /// </summary>
        private Lazy<IAppContainer> appContainer;
        private ILogger logger;

        #endregion

        #region Public Constructors

        /// <summary>
        /// The handler re-reads the direct-trade flags each time CurrentState becomes
        /// AllServicesInitialized.
        /// </summary>
        [ImportingConstructor]
        public DirectTradeService(Lazy<IAppContainer> appContainer, ILogger logger, ISessionService SessionService)
        {
            this.appContainer = appContainer;
            this.logger = logger;
            SessionService.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName.Equals("CurrentState"))
                {
                    if (SessionService.CurrentState == ApplicationState.AllServicesInitialized)
                    {
                        SetDTEntitled();
                    }
                }
            };
        }

        #endregion

        #region Public Methods

        public bool Initialize(ConfigurationDictionary properties)
        {
            // Later calls keep the existing service and its event subscription.
            if (this.pxService == null)
            {
                object rawService = null;
                Guid serviceId = new Guid("{C44C8B41-8049-11D5-95FB-0050DAB76BC5}");
                // The returned object is converted through dynamic to IPxService; an incompatible
                // object throws at run time.
                appContainer.Value.DataEngine.GetService(Interop.SelbeVex.Services.SVC_DIRECTTRADE, ref serviceId, out rawService);
                this.pxService = (dynamic)rawService;
                logger.Debug(MethodBase.GetCurrentMethod(), "Direct Trade Service initialized");
                // Must run after pxService is set, because AdviseToEvents reads it through
                // PxService.
                AdviseToEvents();
            }
            return true;
        }

        public void FinalizeService()
        {
            if (this.pxService != null)
            {
                // Unsubscribes before the reference is dropped, since the connection point belongs
                // to this service.
                UnadviseToEvents();
                this.pxService = null;
                logger.Debug(MethodBase.GetCurrentMethod(), "Direct Trade Service disposed");
            }
        }

        #endregion

        #region Private Members

        private IPxService PxService
        {
            get { return this.pxService; }
        }

        /// <summary>
        /// Cookie returned by Advise and needed by Unadvise; reset to 0 once the subscription is
        /// removed.
        /// </summary>
        private int adviseCookie;
        private IPxService pxService;
        private IConnectionPoint connectionPoint;
        #endregion

        #region Event Handler Methods

        /// <summary>
        /// Required by the event interface; these notifications are ignored.
        /// </summary>
        public void AvailableMarketsData(string symbol)
        {
        }

        public void ECNAvailableData()
        {
        }

        public void RequestFailed(int errorCode, string description, string symbol)
        {
        }
		
		/// <summary>
		/// A save of the opt-in on the native side refreshes both flags, so DTOptedIn follows the
		/// change.
		/// </summary>
		public void SaveOptIn(){
			SetDTEntitled();
		}

        #endregion

        #region IPxDirectTradeServiceEvents Members

        private void AdviseToEvents()
        {
            // The null check on connectionPoint stops repeated calls from registering this object
            // twice.
            if (connectionPoint == null && PxService != null)
            {
                // The event interface's GUID locates the matching connection point; the cast
                // throws if the service is not a connection-point container.
                Guid id = typeof(IPxDirectTradeServiceEvents).GUID;
                IConnectionPointContainer cpc = (IConnectionPointContainer)this.PxService;
                cpc.FindConnectionPoint(ref id, out connectionPoint);
                connectionPoint.Advise(this, out adviseCookie);
            }
        }

        private void UnadviseToEvents()
        {
            if (connectionPoint != null)
            {
                connectionPoint.Unadvise(adviseCookie);
                this.adviseCookie = 0;
                connectionPoint = null;
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        void Dispose(bool disposing)
        {
            // Disposing goes through FinalizeService, so any event subscription is removed first.
            FinalizeService();
            this.disposed = true;
        }

        #endregion

        #region Service Implementation

        public void Execute(Request<Dictionary<string, string>, bool> request)
        {
            if (PxService != null)
            {
                // Null parameters still send an empty dictionary.
                var inputDictionary = new Interop.PxCOMUtilities.FPxComDictionary() as IPxComDictionary;
                if (request.RequestParams != null)
                {
                    foreach (KeyValuePair<string, string> item in request.RequestParams)
                    {
                        inputDictionary.Insert(item.Key, item.Value);
                    }
                }
                PxService.Request(inputDictionary);
                // True means only that the dictionary was handed to the native service, not that
                // the native request succeeded.
                request.InvokeComplete(true);

            }
            else
            {
                logger.Error(MethodBase.GetCurrentMethod(), "DT service not yet initialized !!");
                request.InvokeComplete(false);
            }
        }
        #endregion

        #region Direct Trade Operations

        public void SetDTEntitled()
        {
            var dtEnabledRequest = new Request<ConfigUserInformationRequest, string>(new ConfigUserInformationRequest("DT_ENABLED"), (value) =>
            {
                // True only for the exact string "True"; null, empty or any other value gives
                // false.
                AppConfigModel.DTEnabled = string.IsNullOrEmpty(value.Result) || value.Result != "True" ? false : true;
            }
                );
            // These requests are answered by the configuration service; if it has no native
            // service yet, the result is empty and both flags become false.
            dtEnabledRequest.Invoke(configService);

            var dtOptedInRequest = new Request<ConfigUserInformationRequest, string>(new ConfigUserInformationRequest("DT_OPTED_IN"), (value) =>
            {
                AppConfigModel.DTOptedIn = string.IsNullOrEmpty(value.Result) || value.Result != "True" ? false : true;
            }
                );
            dtOptedInRequest.Invoke(configService);
        }

        #endregion
    }
}

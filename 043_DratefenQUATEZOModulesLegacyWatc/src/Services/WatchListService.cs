/*
 * Loads the user's watch lists from a COM watch-list service obtained from the data engine and
 * keeps them current as that service reports changes. Initialize fetches the COM service,
 * subscribes this object to its event connection point, then issues a request that Execute
 * completes by reading a recordset into WatchLists objects. WatchlistUpdate reloads the list for
 * certain change indicators and forwards every notification to WatchlistUpdateEvent subscribers.
 * The WatchLists property holds the shared list, raises change notification on each assignment and
 * issues a new request when read while empty. FinalizeService and Dispose unsubscribe and release
 * the service and list.
 */
namespace Dratefen.QUATEZO.Modules.Legacy.WatchList.Services
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Reflection;
    using System.Runtime.InteropServices.ComTypes;

    using Dratefen.QUATEZO.Modules.Commons.Abstractions;
    using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
    using Dratefen.QUATEZO.Modules.Legacy.WatchList.BusinessObjects;

    using Tellevex.Kali.Common.Abstractions;

    using Interop.DataEngine;
    using Interop.SelbeVex;
    using IPxComDictionary = Interop.DataEngine.IPxComDictionary;
    using Interop.PxCOMUtilities;

    using MvvmFoundation.Wpf;

    /// <summary>
    /// Service class for WatchList.
    /// </summary>
    [Export(typeof(IWatchListService))]
    [Export(typeof(IInitializeServiceSequence))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class WatchListService : ObservableObject, IWatchListService, IInitializeServiceSequence, IPxWatchlistServiceEvents
    {
        #region Local declarations
        /// <summary>
        /// The watchlist start with wild card
        /// </summary>
        private const string WatchListStartsWith = "WL";
        #endregion

        #region private variable declarations        

        /// <summary>
        /// _disposed.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// holds the instance of IAppContainer.
        /// </summary>
        private IAppContainer _appContainer;

        /// <summary>
        /// _pxWatchlistService
        /// </summary>
        private IPxWatchlistService _pxWatchlistService;

        /// <summary>
        /// Stores cookie for the advised events.
        /// </summary>
        private int _adviseCookie;

        /// <summary>
        /// Stores the connection point.
        /// </summary>
        private IConnectionPoint _connectionPoint;

        /// <summary>
        /// Private variable to hold watch lists
        /// </summary>
        private IList<WatchLists> _watchLists = null;

        #endregion

        #region Dependencies
        /// <summary>
        /// Imports the logger.
        /// </summary>
        /// <value>
        /// The logger.
        /// </value>
        [Import]
        private Lazy<ILogger> Logger { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        /// This constructor is used to inject depencencies.
        /// </summary>
        /// <param name="appContainer">An instance of the IAppContainer is injected as a constructor parameter.</param>
        [ImportingConstructor]
        public WatchListService(IAppContainer appContainer)
        {
            // The container is kept because Initialize reads its DataEngine to obtain the COM
            // service.
            _appContainer = appContainer;
        }
        #endregion

        #region InitializeService

        /// <summary>
        /// Function to initialize the WatchList Service
        /// </summary>
        /// <param name="properties">Configuration of Installed Schema Files</param>
        /// <returns>true or false</returns>   
        public bool Initialize(ConfigurationDictionary properties)
        {
            // Guarded so that repeated calls neither fetch the service again nor subscribe a
            // second time; the method returns true either way.
            if (_pxWatchlistService == null)
            {
                object rawService = null;
                Guid iidPxWatchlist = new Guid("{0F9516A0-9BDE-11d5-960C-0050DAB76BC5}");
                // Asks the data engine for the watch-list service by its service id and interface
                // id, returning it as an untyped object.
                _appContainer.DataEngine.GetService(Interop.SelbeVex.Services.SVC_WATCHLISTS, ref iidPxWatchlist, out rawService);
                _pxWatchlistService = (IPxWatchlistService)rawService;
                // Must follow the assignment above, since AdviseToEvents reads PxWatchlistService
                // to find the connection point.
                AdviseToEvents();
                Logger.Value.Debug(MethodBase.GetCurrentMethod(), "Watch list Service initialized");

                string request = string.Empty;
                // Issued only after the service is stored, so Execute finds it non-null; a null
                // result leaves the current list unchanged.
                Request<string, IList<WatchLists>> watchListInfoRequest = new Request<string, IList<WatchLists>>(request, (result) =>
                {
                    if (result.Result != null)
                    {
                        WatchLists = result.Result;
                    }
                });

                // Hands the request to this service; Execute in this class accepts such a request
                // and completes it with InvokeComplete.
                watchListInfoRequest.Invoke(this);
            }

            return true;
        }

        /// <summary>
        /// Function to the WatchList Service
        /// </summary>
        public void FinalizeService()
        {
            if (_pxWatchlistService != null)
            {
                // Unsubscribing first means no further WatchlistUpdate calls arrive once the
                // service reference is dropped.
                UnadviseToEvents();
                _pxWatchlistService = null;
                Logger.Value.Debug(MethodBase.GetCurrentMethod(), "Watch list Service disposed");
            }

            // Reading the property goes through its getter, which issues a new request when the
            // list is already null.
            if (WatchLists != null)
            {
                WatchLists.Clear();
                // Assigning through the setter raises a WatchLists change notification so bound
                // views see the list disappear.
                WatchLists = null;
            }
        }
        #endregion

        #region GetWatchLists()

        /// <summary>
        /// Function to the PxWatchList
        /// </summary>
        private IPxWatchlistService PxWatchlistService
        {
            get { return _pxWatchlistService; }
        }

        /// <summary>
        /// Advises to events.
        /// </summary>
        private void AdviseToEvents()
        {
            // A second call while subscribed does nothing, so this object is never advised twice
            // on the same connection point.
            if (_connectionPoint == null)
            {
                // The connection point is looked up by the GUID of the events interface this class
                // implements.
                Guid iidEvent = typeof(IPxWatchlistServiceEvents).GUID;
                IConnectionPointContainer connectionPointContainer =
                    (IConnectionPointContainer)PxWatchlistService;

                connectionPointContainer.FindConnectionPoint(ref iidEvent, out _connectionPoint);
                // Registers this object as the event sink; the returned cookie is kept because
                // Unadvise needs it to cancel the subscription.
                _connectionPoint.Advise(this, out _adviseCookie);
            }
        }

        /// <summary>
        /// Unadvises to events.
        /// </summary>
        private void UnadviseToEvents()
        {
            if (_connectionPoint != null)
            {
                _connectionPoint.Unadvise(_adviseCookie);
                _connectionPoint = null;
                // Resetting the cookie and connection point lets a later AdviseToEvents subscribe
                // again.
                _adviseCookie = 0;
            }
        }

        /// <summary>
        /// Occurs when [watchlist update event].
        /// </summary>
        public event Action<string, WLActionIndicatorTypes> WatchlistUpdateEvent;

        /// <summary>
        /// Gets notified when add/edit/delete happens on watchlist.
        /// </summary>
        /// <param name="sListId">The s list id.</param>
        /// <param name="Indicator">The indicator.</param>
        public void WatchlistUpdate(string sListId, WLActionIndicator Indicator)
        {
            // Only these six indicators trigger a reload of the list; any other indicator is still
            // forwarded to subscribers below.
            if (Indicator == WLActionIndicator.WL_ADD_RECEIVED ||
                Indicator == WLActionIndicator.WL_DELETE_RECEIVED ||
                Indicator == WLActionIndicator.WL_EDIT_RECEIVED ||
                Indicator == WLActionIndicator.WL_GET_RECEIVED ||
                Indicator == WLActionIndicator.WL_IDX_CHANGED_RECEIVED ||
                Indicator == WLActionIndicator.WL_MKTBRDTH_CHANGED_RECEIVED)
            {
                string request = string.Empty;
                Request<string, IList<WatchLists>> watchListInfoRequest = new Request<string, IList<WatchLists>>(request, (result) =>
                {
                    if (result.Result != null)
                    {
                        WatchLists = result.Result;
                    }
                });

                watchListInfoRequest.Invoke(this);
            }

            if (WatchlistUpdateEvent != null)
            {
                // The indicator is converted to the module's own enum by its underlying value, so
                // the two enums must keep matching values.
                WatchlistUpdateEvent(sListId, (WLActionIndicatorTypes)Indicator);
            }
        }

        /// <summary>
        /// Gets or sets the watch lists.
        /// </summary>
        /// <value>
        /// The watch lists.
        /// </value>
        public IList<WatchLists> WatchLists
        {
            get
            {
                // A null list triggers a fetch on every read until a request completes with a
                // non-null result.
                if (_watchLists == null)
                {
                    string request = string.Empty;
                    Request<string, IList<WatchLists>> watchListInfoRequest = new Request<string, IList<WatchLists>>(request, (result) =>
                    {
                        if (result.Result != null)
                        {
                            WatchLists = result.Result;
                        }
                    });

                    watchListInfoRequest.Invoke(this);
                }

                // Returns whatever the field holds after the request call, which is still null if
                // the result has not arrived or was null.
                return _watchLists;
            }

            // Private so that only this service replaces the list; every assignment raises the
            // change notification.
            private set
            {
                _watchLists = value;
                this.RaisePropertyChanged("WatchLists");
            }
        }

        /// <summary>
        /// This method is used to invoke watchlist async call
        /// </summary>
        /// <param name="request">async request </param>
        public void Execute(Request<string, IList<WatchLists>> request)
        {
            List<WatchLists> watchLists = null;
            try
            {
                if (this.PxWatchlistService != null)
                {
                    IPxComDictionary options = new FPxComDictionary() as IPxComDictionary;
                    ADODB.Recordset recordset = (ADODB.Recordset)this.PxWatchlistService.GetListOfWatchlists(options);
                    // A null or empty recordset leaves watchLists null, so the request completes
                    // with null and callers keep their current list.
                    if (recordset != null && recordset.RecordCount > 0)
                    {
                        watchLists = new List<WatchLists>();
                        // Walks every row; MoveNext runs for rows that are skipped as well, so the
                        // loop always reaches EOF.
                        while (!recordset.EOF)
                        {
                            WatchLists info = new WatchLists();
                            // Keeps only accounts whose id begins with "WL"; for example ids
                            // "WL01" and "AC02" yield a one-item list.
                            if (recordset.Fields["ACCTID"].Value.ToString().StartsWith(WatchListStartsWith))
                            {
                                info.AccountName = recordset.Fields["ACCTNAME"].Value.ToString();
                                info.AccountId = recordset.Fields["ACCTID"].Value.ToString();
                                watchLists.Add(info);
                            }

                            recordset.MoveNext();
                        }
                    }

                    // If rows exist but none match the prefix, this completes with an empty,
                    // non-null list, which replaces the stored one.
                    request.InvokeComplete(watchLists);
                }
                else
                {
                    Logger.Value.Error(MethodBase.GetCurrentMethod(), "Watchlist service not yet initialized !!");
                    // Completing with null even on failure lets the caller's callback run; its
                    // null check then leaves the list unchanged.
                    request.InvokeComplete(null);
                }
            }
            catch (Exception ex)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), ex);
                // Any exception while reading the service or recordset is logged and turned into a
                // null result instead of propagating.
                request.InvokeComplete(null);
            }
        }
        #endregion

        #region Disposable

        /// <summary>
        /// Helper method to dispose the object
        /// </summary>
        /// <param name="disposing">Dispose status</param>
        private void Dispose(bool disposing)
        {
            // free native resources
            this.FinalizeService();
            // FinalizeService runs before this, since it still uses the service and logger.
            _appContainer = null;
            _disposed = true;
        }

        /// <summary>
        /// Method to dispose the watchlist service
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Tells the runtime not to run a finalizer for this object once it has been disposed.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}

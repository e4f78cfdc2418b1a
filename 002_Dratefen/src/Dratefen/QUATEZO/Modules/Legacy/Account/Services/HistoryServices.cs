/*
 * Wraps the data engine's COM history service in the same way the balances service is wrapped, and
 * offers purge-before and purge-after operations by date. The two request types carry only a date,
 * and each selects one Execute overload through its generic service interface. Initialize fetches
 * the engine service once and subscribes to its events, FinalizeService reverses this, and Dispose
 * calls FinalizeService. Each Execute passes the date to the engine and completes the request with
 * true on success, or false when the service is uninitialized or the call throws. The history
 * table callback is accepted but does nothing.
 */
using System;
using System.ComponentModel.Composition;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Abstractions = Dratefen.QUATEZO.Modules.Commons.Abstractions;
using System.Runtime.InteropServices.ComTypes;
using System.Reflection;
using System.Runtime.InteropServices;
using Dratefen.QUATEZO.Modules.Legacy.Account.BusinessObjects;
using ServiceModel = Tellevex.Kali.Common.Abstractions;
using MvvmFoundation.Wpf;

namespace Dratefen.QUATEZO.Modules.Legacy.Account.Services
{
    /// <summary>
    /// Holds the cutoff date; the subclasses add nothing, their distinct types pick the purge
    /// direction in HistoryService.
    /// </summary>
    public class BaseHistoryRequest
    {
        public BaseHistoryRequest(DateTime date)
        {
            Date = date;
        }
        public DateTime Date { get; set; }
    }

    public class PurgeBeforeRequest : BaseHistoryRequest
    {
        public PurgeBeforeRequest(DateTime date) : base(date)
        {
        }

    }

    public class PurgeAfterRequest : BaseHistoryRequest
    {
        public PurgeAfterRequest(DateTime date) : base(date)
        {
        }
    }

    /// <summary>
    /// Shared creation policy gives every importer one instance, so the engine service is fetched
    /// and subscribed once.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IHistoryService)),
     Export(typeof(Abstractions.IInitializeServiceSequence))]
    public class HistoryService : ObservableObject, IHistoryService, ServiceModel.IService<PurgeBeforeRequest, bool>, ServiceModel.IService<PurgeAfterRequest, bool>, Interop.DataEngine.IPxHistoryServiceEvents
    {
        #region Private data members
        private bool _disposed;
        private IAppContainer _appContainer;
        /// <summary>
        /// Null before Initialize and after FinalizeService; both Execute overloads check it.
        /// </summary>
        private Interop.DataEngine.IPxHistoryService _pxHistoryService;
        /// <summary>
        /// Cookie from Advise, passed back to Unadvise to end the same subscription.
        /// </summary>
        private int _adviseCookie;
        /// <summary>
        /// Non-null only while subscribed, so advising and unadvising each happen once per cycle.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint _connectionPoint;

        #endregion
        #region Constructor
        [ImportingConstructor]
        public HistoryService(IAppContainer appContainer)
        {
            _appContainer = appContainer;
            _pxHistoryService = null;
        }
    
        #endregion
        #region IInitializeServiceSequence implementation

        /// <summary>
        /// Set by MEF after construction, so it is available from Initialize on but not in the
        /// constructor.
        /// </summary>
        [Import] private Lazy<Abstractions.ILogger> Logger { get; set; }

        /// <summary>
        /// Looks up the history service by service id and interface id and subscribes to its
        /// events; repeat calls do nothing, and every path returns true.
        /// </summary>
        public bool Initialize(Tellevex.Kali.Common.Abstractions.ConfigurationDictionary properties)
        {

            if (_pxHistoryService == null)
            {
                object rawService = null;
                Guid iidHistoryService = new Guid("{595408c0-a155-11d5-9661-0001023497c3}");
                _appContainer.DataEngine.GetService(Interop.SelbeVex.Services.SVC_HISTORY, ref iidHistoryService, out rawService);
                _pxHistoryService = (Interop.DataEngine.IPxHistoryService)rawService;
                Logger.Value.Debug(System.Reflection.MethodBase.GetCurrentMethod(), "History Service initialized");
                // Must come after the assignment above, because AdviseToEvents reads the service
                // through HistoryServices.
                AdviseToEvents();
            }
            return true;
        }

        public void FinalizeService()
        {
            // Unsubscribes before the reference is dropped, while the connection point is still
            // reachable.
            if (_pxHistoryService != null)
            {
                UnadviseToEvents();
                _pxHistoryService = null;
                Logger.Value.Debug(System.Reflection.MethodBase.GetCurrentMethod(), "History Service disposed");
            }
        }
        #endregion
        #region ConnectionPoint Events


        private Interop.DataEngine.IPxHistoryService HistoryServices
        {
            get { return _pxHistoryService; }
        }

        /// <summary>
        /// Casts the service to IConnectionPointContainer, finds the point for the events interface
        /// GUID and registers this object as the sink.
        /// </summary>
        private void AdviseToEvents()
        {
            if (_connectionPoint == null)
            {
                Guid iidHistoryEvents = typeof(Interop.DataEngine.IPxHistoryServiceEvents).GUID;
                IConnectionPointContainer icpc = (IConnectionPointContainer)HistoryServices;

                icpc.FindConnectionPoint(ref iidHistoryEvents, out _connectionPoint);

                // _connectionPoint are initialized.
                _connectionPoint.Advise(this, out _adviseCookie);
            }
        }



        private void UnadviseToEvents()
        {
            if (_connectionPoint != null)
            {
                _connectionPoint.Unadvise(_adviseCookie);
                _connectionPoint = null;
            }
        }

        #region IPxHistoryServicesEvents members

        /// <summary>
        /// Present so this object satisfies the events interface and can act as sink; the engine's
        /// notification is received and dropped, with no event raised.
        /// </summary>
        public void HistoryTableUpdate()
        {
            
        }
        #endregion
        #endregion

        #region IHistoryServices Members

        /// <summary>
        /// Every path, including an engine exception, ends in InvokeComplete, reporting true only
        /// when PurgeBefore returned normally.
        /// </summary>
        public void Execute(ServiceModel.Request<PurgeBeforeRequest, bool> request)
        {
            try
            {
                if (HistoryServices != null)
                {
                    // The date is boxed into an object because the engine takes it by ref object;
                    // any value it writes back is not read.
                    object date = request.RequestParams.Date;
                    HistoryServices.PurgeBefore(ref date);
                    request.InvokeComplete(true);
                }
                else
                {
                    Logger.Value.Error(System.Reflection.MethodBase.GetCurrentMethod(), "History service not yet initialized !!");
                    request.InvokeComplete(false);
                }
            }
            catch(Exception ex)
            {
                Logger.Value.Error(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                request.InvokeComplete(false);
            }
        }
        /// <summary>
        /// Mirrors the purge-before overload but calls PurgeAfter with the request's date.
        /// </summary>
        public void Execute(ServiceModel.Request<PurgeAfterRequest, bool> request)
        {
            try
            {
                if (HistoryServices != null)
                {
                    object date = request.RequestParams.Date;
                    HistoryServices.PurgeAfter(ref date);
                    request.InvokeComplete(true);
                }
                else
                {
                    Logger.Value.Error(System.Reflection.MethodBase.GetCurrentMethod(), "History service not yet initialized !!");
                    request.InvokeComplete(false);
                }
            }
            catch (Exception ex)
            {
                Logger.Value.Error(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                request.InvokeComplete(false);
            }
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Calls FinalizeService and clears the container on every call; a second call finds the
        /// service already null and only resets the fields.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
            }

            FinalizeService();

            _appContainer = null;
            _disposed = true;
        }
        #endregion
    }
}

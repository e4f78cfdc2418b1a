/*
 * Wraps a COM alert service obtained from the application's data engine, exposing its callbacks as
 * .NET events and its connection state as observable properties. Initialize fetches the service
 * and subscribes this object to its connection point. FinalizeService, also reached through
 * Dispose, unsubscribes, drops the reference and resets the state. The two Execute overloads
 * forward count and delete requests to the service while it is held. The connection-point
 * callbacks update CurrentMode and CurrentStatus before relaying to any .NET subscribers.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Data;
using MvvmFoundation.Wpf;
using Tellevex.Kali.Common.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Interop.DataEngine;
using Interop.SelbeVex;
using IPxComDictionary = Interop.DataEngine.IPxComDictionary;
using System.Threading;
using System.Reflection;


namespace Dratefen.QUATEZO.Modules.Legacy.Alert.Services
{
    /// <summary>
    /// A primary wrapper around the TIBCO PxAlertService object available through the PowerXchange API
    /// via the 'Dratefen.QUATEZO.Interop.DataEngine.dll'.  Room has been provided for aditional logic
    /// within the later stages of this design.
    /// </summary>
    [Export(typeof(IAlertService))]
    [Export(typeof(IInitializeServiceSequence))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class AlertService : ObservableObject, IAlertService, IInitializeServiceSequence, IService<string, int>, IService<AlertRequest, bool>, IConnectionStatus, IPxAlertServiceEvents, IDisposable
    {
        #region Fields/Constructors

        private bool disposed;

        private IAppContainer appContainer;

        private IPxAlertService pxAlertService;

        private ILogger logger;

        /// <summary>
        /// Cookie returned by Advise; Unadvise needs the same value to remove this subscription.
        /// </summary>
        private int adviseCookie;

        /// <summary>
        /// Doubles as the subscription flag: AdviseToEvents does nothing while it is set, and
        /// UnadviseToEvents clears it.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint;

        private ConnectionMode _currentMode;
        private ConnectionStatus _currentStatus;
        private ConnectionMode _preferredMode;

        /// <summary>
        /// Serializes the requery in the count overload of Execute.
        /// </summary>
        private object lockObject = new Object();

        [ImportingConstructor]
        public AlertService(IAppContainer appContainer, ILogger logger)
        {
            this.appContainer = appContainer;
            this.logger = logger;

            // The service is not fetched here, so Initialize must run before any Execute call can
            // reach it.
            this.pxAlertService = null;

            this.CurrentMode = ConnectionMode.NotConnected;
            this.CurrentStatus = ConnectionStatus.NotConnected;
            this.PreferredMode = ConnectionMode.NotConnected;
        }

        #endregion

        #region IInitializable

        /// <summary>
        /// Only a call made while no service is held fetches it and advises; later calls return
        /// true without doing anything. The properties argument is not read.
        /// </summary>
        public bool Initialize(Tellevex.Kali.Common.Abstractions.ConfigurationDictionary properties)
        {
            if (this.pxAlertService == null)
            {
                object svcIntfPtr = null;
                Guid iid = new Guid("{3BB346EB-BCB5-4CFB-84C2-05B69E6C83EA}");

                ((IPxDataEngine)this.appContainer.DataEngine).GetService( Interop.SelbeVex.Services.SVC_ALERTS, ref iid, out svcIntfPtr );   

                // The cast assumes GetService returned an object implementing IPxAlertService for
                // the requested interface ID.
                this.pxAlertService = (IPxAlertService)svcIntfPtr;

                this.logger.Debug(MethodBase.GetCurrentMethod(), "Alert Service initialized");
                // Advising must follow the assignment, because AdviseToEvents reaches the
                // connection point container through AlertsService.
                this.AdviseToEvents();
            }

            return true;
        }

        /// <summary>
        /// Can run repeatedly or before Initialize: unsubscribing is skipped when no service is
        /// held, but the three connection properties are reset every time, raising PropertyChanged
        /// for each.
        /// </summary>
        public void FinalizeService()
        {
            if (this.pxAlertService != null)
            {
                // Unsubscribe before dropping the reference so the service stops calling back into
                // this object.
                this.UnadviseToEvents();
                this.pxAlertService = null;
                this.logger.Debug(MethodBase.GetCurrentMethod(), "Alert Service disposed");
            }

            // Reset model class
            this.CurrentMode = ConnectionMode.NotConnected;
            this.CurrentStatus = ConnectionStatus.NotConnected;
            this.PreferredMode = ConnectionMode.NotConnected;
        }

        #endregion

        #region Properties/Service Calls

        private IPxAlertService AlertsService { get { return this.pxAlertService; } }

        #endregion

        #region Events (Suscriptions)

        private void AdviseToEvents()
        {
            if (this.connectionPoint == null)
            {
                var iid = typeof(IPxAlertServiceEvents).GUID;
                // The alert service object must also implement IConnectionPointContainer,
                // otherwise this cast throws.
                var container = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)this.AlertsService;
                container.FindConnectionPoint(ref iid, out this.connectionPoint);
                // Registers this instance as the sink, so the service calls the
                // IPxAlertServiceEvents methods below.
                this.connectionPoint.Advise(this, out this.adviseCookie);
            }
        }

        private void UnadviseToEvents()
        {
            if (this.connectionPoint != null)
            {
                this.connectionPoint.Unadvise(this.adviseCookie);
                this.connectionPoint = null;
            }
        }
        #endregion

        #region Events IPxAlertServiceEvents

        public event Action<string> AlertsTableUpdateEvent;

        public event Action AlertStatusUpdateEvent;

        public event Action<LocalTibcoConnection> AlertEMSUpdateEvent;

        public event Action<string, string, string, string, string, string> AlertReceivedEvent;

        // This function is not called, but it is triggered once the connection is established:
        // Note: ConnectionState scale has been translated into local version. (LocalTibcoConnection)
        public void AlertEMSUpdate(TibcoConnection ConnectionState)
        {
            this.logger.Debug(MethodBase.GetCurrentMethod(), "~~~~~~AlertEMSUpdate::  connection point/event fired");

            // Any other value leaves CurrentStatus and CurrentMode unchanged, but the event below
            // still fires.
            switch (ConnectionState)
            {
                case TibcoConnection.NO_EMS_CONNECTION:
                    this.CurrentStatus = ConnectionStatus.NotConnected;
                    this.CurrentMode = ConnectionMode.NotConnected;
                    break;
                case TibcoConnection.EMS_STREAM:
                    this.CurrentStatus = ConnectionStatus.Connected;
                    this.CurrentMode = ConnectionMode.PushMessaging;
                    break;
                case TibcoConnection.EMS_POLL:
                    this.CurrentStatus = ConnectionStatus.Connected;
                    this.CurrentMode = ConnectionMode.Polling;
                    break;
            }

            // The cast converts by underlying numeric value, so LocalTibcoConnection has to keep
            // the same values as TibcoConnection for subscribers to see the matching state.
            if (this.AlertEMSUpdateEvent != null)
            {
                // This will be triggered once the UI object is instantiated / around the time user
                // logs into the application.
                this.AlertEMSUpdateEvent((LocalTibcoConnection)ConnectionState);
            }
        }

        /// <summary>
        /// Relays the six alert fields unchanged and in the same order; with no subscribers only
        /// the log entry is written.
        /// </summary>
        public void AlertReceived(string alertMsgID, string alertTimeStamp, string alertType, string alertDesc, string alertAccount, string alertSymbol)
        {
            this.logger.Debug(MethodBase.GetCurrentMethod(), "~~~~~~AlertReceived::  connection point/event fired");

            if (this.AlertReceivedEvent != null)
            {
                this.AlertReceivedEvent(alertMsgID, alertTimeStamp, alertType, alertDesc, alertAccount, alertSymbol);
            }
        }

        public void AlertStatusUpdate()
        {
            this.logger.Debug(MethodBase.GetCurrentMethod(), "~~~~~~AlertStatusUpdate::  connection point/event fired");

            if (this.AlertStatusUpdateEvent != null)
            {
                this.AlertStatusUpdateEvent();
            }
        }

        /// <summary>
        /// The hint string is passed through to subscribers as is.
        /// </summary>
        public void AlertsTableUpdate(string hint)
        {
            this.logger.Debug(MethodBase.GetCurrentMethod(), "~~~~~~AlertsTableUpdate::  connection point/event fired");

            if (this.AlertsTableUpdateEvent != null)
            {
                this.AlertsTableUpdateEvent(hint);
            }
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing flag is not read; both paths finalize the service and clear the container
        /// reference.
        /// </summary>
        private void Dispose(bool disposing)
        {
            FinalizeService();

            this.appContainer = null;
            this.disposed = true;
        }

        #endregion

        #region IService GetCountCall

        /// <summary>
        /// Completes the request with the row count of a fresh requery of the alerts table, or -1
        /// when no service is held. ADO reports RecordCount as -1 for cursors that cannot count, so
        /// -1 can also arrive while the service is held.
        /// </summary>
        public void Execute(Request<string, int> request)
        {
            int result = -1;

            if (this.AlertsService != null)
            {
                // Monitor with try/finally releases the lock even if the COM calls throw.
                Monitor.Enter(this.lockObject);
                try
                {
                    // Filter parameter:                    
                    IPxComDictionary filterDict = Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("7A88A58C-8E20-43E9-869C-0BB42E2DD158"))) as IPxComDictionary;
                    // The dictionary is created anew from its class ID on each call; its only
                    // filter entry names the PxAlerts table.
                    filterDict.Insert("TableName", "PxAlerts");

                    ADODB.Recordset getAlertsRs = (ADODB.Recordset)this.AlertsService.Requery(filterDict);
                    result = getAlertsRs.RecordCount;
                }
                finally
                {
                    Monitor.Exit(this.lockObject);
                }
            }
            else
            {
                logger.Error(MethodBase.GetCurrentMethod(), "Alert service not yet initialized !!");
            }

            // Reached on every path that does not throw, so callers always get a result for this
            // overload.
            request.InvokeComplete(result);
        }
        #endregion

        /// <summary>
        /// Passes the message ID, type, date/time and account from the request to the service, then
        /// completes with true. When no service is held, only an error is logged.
        /// </summary>
        public void Execute(Request<AlertRequest, bool> request)
        {

            if (this.AlertsService != null)
            {

                    this.AlertsService.DeleteRecordFromPopup( request.RequestParams.MessageID, request.RequestParams.MessageType,
                       request.RequestParams.DateAndTime , request.RequestParams.AccountNumber);
                    request.InvokeComplete(true);
            }
            else
            {
                logger.Error(MethodBase.GetCurrentMethod(), "Alert service not yet initialized !!");
            }
        }

        #region IConnectionStatus

        /// <summary>
        /// The setter is private: only the connection callback, the constructor and FinalizeService
        /// change the mode.
        /// </summary>
        public ConnectionMode CurrentMode
        {
            get { return _currentMode; }
            private set
            {
                _currentMode = value;
                RaisePropertyChanged("CurrentMode");
            }
        }
        public ConnectionStatus CurrentStatus
        {
            get { return _currentStatus; }
            private set
            {
                _currentStatus = value;
                RaisePropertyChanged("CurrentStatus");
            }
        }

        /// <summary>
        /// True only for Connected, which the connection callback sets for the stream and poll
        /// states.
        /// </summary>
        public bool IsConnected()
        {
            return this.CurrentStatus == ConnectionStatus.Connected;
        }

        public ConnectionMode PreferredMode
        {
            get { return _preferredMode; }
            private set
            {
                _preferredMode = value;
                RaisePropertyChanged("PreferredMode");
            }
        }

        #endregion
    }
}

namespace Dratefen.QUATEZO.Modules.Legacy.Quote.Services
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Runtime.InteropServices.ComTypes;
    using Tellevex.Kali.Common.Abstractions;
    using MvvmFoundation.Wpf;
    using Interop.DataEngine;
    using Dratefen.QUATEZO.Modules.Commons.Abstractions;
    using ApplicationContainer.Services;
    using Enum;
    using Interop.PxCOMUtilities;
    using System.Reflection;

    /// <summary>
    /// Exported under three contracts with the Shared policy, so every importer of IQuoteService,
    /// IInitializeServiceSequence or IQuoteEvents gets this same instance and sees the same mode,
    /// status and event subscribers.
    /// </summary>
    [Export(typeof(IQuoteService))]
    [Export(typeof(IInitializeServiceSequence))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IQuoteEvents))]
    public class QuoteService : ObservableObject, IQuoteService, IQuoteEvents, IPxQuoteServiceEvents
    {
        #region Fields

        private bool _disposed;
        private IAppContainer _appContainer;
        private IPxQuoteService _quotesService;

        /// <summary>
        /// IPreferenceService for setting preffered connection mode on init.
        /// </summary>
        private readonly IPreferenceService _preferenceService;

        #region Event Handling (IPxQuoteServiceEvents connection point) Fields

        /// <summary>
        /// ConnectionPoint cookie
        /// </summary>
        private Int32 _adviseCookie;

        /// <summary>
        /// System.Runtime.InteropServices.ComTypes.IConnectionPoint
        /// </summary>
        private IConnectionPoint _connectionPoint;

        #endregion // Event Handling (IPxQuoteServiceEvents connection point) Fields

        #endregion // Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the QuoteService class.
        /// </summary>
        [ImportingConstructor]
        public QuoteService(IAppContainer appContainer, IPreferenceService preferenceService)
        {
            _appContainer = appContainer;
            _preferenceService = preferenceService;
        }

        #endregion // Constructor

        #region Properties

        /// <summary>
        /// Gets the Quote Service
        /// </summary>
        private IPxQuoteService QuotesService
        {
            get { return _quotesService; }
        }

        /// <summary>
        /// Property-injected, so it is not available inside the constructor. Lazy defers creating
        /// the logger until the first log call.
        /// </summary>
        [Import]
        private Lazy<ILogger> Logger { get; set; }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Initialize the Quote Service
        /// </summary>
        /// <param name="properties">ConfigurationDictionary containing server specific properties</param>
        /// <returns>true</returns>
        public bool Initialize(ConfigurationDictionary properties)
        {
            // State is reset on every call, even when the engine service already exists.
            // SetPreferredMode below then restores the stored preference.
            CurrentMode = ConnectionMode.Standby;
            CurrentStatus = ConnectionStatus.Disconnected;
            PreferredMode = ConnectionMode.Standby;

            //Just create the object if it isn't already.
            if (_quotesService == null)
            {
                // The engine service is requested only once. The explicit cast throws if the
                // returned object does not implement IPxQuoteService, and that leaves
                // _quotesService null.
                object quotesService = null;
				Guid guidFeature = new Guid("{DA50F551-918D-11d5-9607-0050DAB76BC5}");
				((Interop.SelbeVex.IPxDataEngine)_appContainer.DataEngine).GetService(Interop.SelbeVex.Services.SVC_QUOTES, ref guidFeature, out quotesService);
				_quotesService = (IPxQuoteService)quotesService;

                // Events must be advised right after the service is obtained, or no engine
                // callback reaches the handlers below.
                AdviseToEvents();
                Logger.Value.Debug(MethodBase.GetCurrentMethod(), "Quote Service initialized");
            }

            // Runs on every Initialize, not only the first, so a repeated Initialize re-reads the
            // user's update-frequency preference.
            SetPreferredMode();

           return true;
        }

        /// <summary>
        /// Finalize the Quote Service.
        /// </summary>
        public void FinalizeService()
        {
            if (QuotesService != null)
            {
                // Unadvise must come before the service reference is dropped. Otherwise the engine
                // keeps its subscription and can go on calling this object's handlers after
                // finalization.
                UnadviseToEvents();
                _quotesService = null;
                Logger.Value.Debug(MethodBase.GetCurrentMethod(), "Quote Service disposed");
            }

            // The reset runs even when no service exists, so calling this twice, or before
            // Initialize, leaves the same Standby/Disconnected state.
            CurrentMode = ConnectionMode.Standby;
            CurrentStatus = ConnectionStatus.Disconnected;
            PreferredMode = ConnectionMode.Standby;
        }

        #region Event Handling (IPxQuoteServiceEvents connection point) Methods

        /// <summary>
        /// ConnectionPoint advise to the Quotes Service.
        /// </summary>
        private void AdviseToEvents()
        {
            // This guard keeps a second Advise from replacing the cookie. The first subscription
            // would then be left with no cookie to unadvise it.
            if (_connectionPoint == null)
            {
                var connectionPointContainer = (IConnectionPointContainer)QuotesService;
                Guid iid = typeof(IPxQuoteServiceEvents).GUID;

                connectionPointContainer.FindConnectionPoint(ref iid, out _connectionPoint);
                // The engine calls back into this object through the IPxQuoteServiceEvents handler
                // methods. The cookie returned here is the only handle Unadvise accepts.
                _connectionPoint.Advise(this, out _adviseCookie);
            }
        }

        /// <summary>
        /// ConnectionPoint unadvise to the Quotes Service.
        /// </summary>
        private void UnadviseToEvents()
        {
            if (_connectionPoint != null)
            {
                _connectionPoint.Unadvise(_adviseCookie);
                // Zero marks the state as not advised, together with the null connection point.
                _adviseCookie = 0;
                _connectionPoint = null;
            }
        }

        /// <summary>
        /// Lookup Stream Connect Setting from user preferences and set PreferredMode
        /// </summary>
        private void SetPreferredMode()
        {
            var request = new Request<PreferenceRequest, string>(new PreferenceRequest()
            {
                Key = "UPD_FREQ",
                PreferenceName = "WatchlistPreferences"
            },
            result =>
            {
                // "S" maps to Streaming, "T" and "F" both map to Timeout, and "M" maps to Manual.
                // Any other result, including an empty one, leaves PreferredMode unchanged. After
                // Initialize that means it stays Standby.
                switch (result.Result)
            {
                case "S":
                PreferredMode = ConnectionMode.Streaming;
                break;
                case "T": // fall thru
                case "F":
                PreferredMode = ConnectionMode.Timeout;
                break;
                case "M":
                PreferredMode = ConnectionMode.Manual;
                break;
            }
            });

            // PreferredMode changes only when the preference service runs the callback.
            request.Invoke(_preferenceService);
        }

        #endregion // Event Handling (IPxQuoteServiceEvents connection point) Methods

        #endregion //Methods

        #region IPxQuoteServiceEvents Members

        #region Event Handling (IPxQuoteServiceEvents connection point) Fields & Event Definitions

        /// <summary>
        /// Fires when streaming data becomes available and the quote view should redraw itself ASAP
        /// </summary>
        public event Action QuoteTableUpdateEvent;
        /// <summary>
        /// Fires when streaming data has stopped and the last visible page of quotes has been updated.
        /// </summary>
        public event Action QuoteTableUpdateCompleteEvent;
        /// <summary>
        /// Fires when the data engine is ready to start streaming data
        /// </summary>
        public event Action<int, int> ReadyToStreamEvent;
        /// <summary>
        /// Fires when the data engine/TCS has an issue that could affect streaming
        /// </summary>
        public event Action<StreamingStatusCodeTypes> StreamingStatusEvent;
        /// <summary>
        /// Fires when the streaming update interval changed
        /// </summary>
        public event Action<QuoteUpdateIntervalTypes> QuoteUpdateIntervalChangedEvent;
        /// <summary>
        /// Fires when data becomes available to update the net streaming balance field
        /// </summary>
        public event Action<double, double, double> UpdateNetStreamingBalanceEvent;

        #endregion // Event Handling (IPxQuoteServiceEvents connection point) Fields & Event Definitions

        /// <summary>
        /// Fires when streaming data becomes available and the quote view should redraw
        /// itself ASAP
        /// </summary>
        public void QuoteTableUpdate()
        {
            // Every engine callback is logged at debug level before subscribers run.
            Logger.Value.Debug(MethodBase.GetCurrentMethod(), "~~~~~~QuoteTableUpdate::  connection point/event fired");

            if (QuoteTableUpdateEvent != null)
            {
                QuoteTableUpdateEvent();
            }
        }

        /// <summary>
        /// Fires when streaming data has stopped and the last visible page of quotes has been
        /// updated.
        /// </summary>
        public void QuoteTableUpdateComplete()
        {
            Logger.Value.Debug(MethodBase.GetCurrentMethod(), "~~~~~~QuoteTableUpdateComplete::  connection point/event fired");

            if (QuoteTableUpdateCompleteEvent != null)
            {
                QuoteTableUpdateCompleteEvent();
            }
        }

        /// <summary>
        /// Fires when the data engine is ready to start streaming data
        /// </summary>
        public void ReadyToStream(int cookie, int result)
        {
            Logger.Value.Debug(MethodBase.GetCurrentMethod(), "~~~~~~ReadyToStream::  connection point/event fired");

            if (ReadyToStreamEvent != null)
            {
                ReadyToStreamEvent(cookie, result);
            }
        }

        /// <summary>
        /// Fires when the data engine/TCS has an issue that could affect streaming
        /// </summary>
        public void StreamingStatus(StreamingStatusCodes statusCode)
        {
            Logger.Value.Debug(MethodBase.GetCurrentMethod(), "~~~~~~StreamingStatus::  connection point/event fired");

            //Determine our status & mode based upon the events fired.

            switch ((StreamingStatusCodeTypes)statusCode)
            {
                // Timer-mode start or timer data means streaming is live. Timer stop, request-mode
                // start or request data drop back to Connected/Standby. Any other code changes no
                // state but is still forwarded below.
                case StreamingStatusCodeTypes.TCS_STARTED_TIMER_MODE:
                case StreamingStatusCodeTypes.TCS_TIMER_DATA_RECEIVED:
                    OnStreamingStarted();
                        break;
                case StreamingStatusCodeTypes.TCS_TIMER_DATA_STOPPED:
                case StreamingStatusCodeTypes.TCS_STARTED_REQUEST_MODE:
                case StreamingStatusCodeTypes.TCS_REQUEST_DATA_RECEIVED:
                    OnStreamingStopped();
                    break;
            }

            // State is updated before forwarding, so subscribers already see the new CurrentStatus
            // and CurrentMode.
            if (StreamingStatusEvent != null)
            {
                StreamingStatusEvent((StreamingStatusCodeTypes)statusCode);
            }
        }

        private void OnStreamingStopped()
        {
            // Status is raised before mode, so a handler for the CurrentMode change reads the
            // already-updated CurrentStatus.
            CurrentStatus = ConnectionStatus.Connected;
            CurrentMode = ConnectionMode.Standby;
        }

        private void OnStreamingStarted()
        {
            CurrentStatus = ConnectionStatus.StreamingActive;
            CurrentMode = ConnectionMode.Streaming;
        }

        /// <summary>
        /// Fires when the streaming update interval changed
        /// </summary>
        public void QuoteUpdateIntervalChanged(QuoteUpdateInterval newInterval)
        {
            Logger.Value.Debug(MethodBase.GetCurrentMethod(), "~~~~~~QuoteUpdateIntervalChanged::  connection point/event fired");

            // newInterval is not mapped directly. PreferredMode is re-read from the stored
            // preference, and newInterval is only forwarded to subscribers.
            SetPreferredMode();

            if (QuoteUpdateIntervalChangedEvent != null)
            {
                QuoteUpdateIntervalChangedEvent((QuoteUpdateIntervalTypes)newInterval);
            }
        }

        /// <summary>
        /// Fires when data becomes available to update the net streaming balance field
        /// </summary>
        public void UpdateNetStreamingBalance(double netAsOfPriorClose, double netStreaming, double netTradeDateBalances)
        {
            if (UpdateNetStreamingBalanceEvent != null)
            {
                UpdateNetStreamingBalanceEvent(netAsOfPriorClose, netStreaming, netTradeDateBalances);
            }
        }

        #endregion // IPxQuoteServiceEvents Members

        #region IQuoteService Members

        #region Methods

        /// <summary>
        /// starts Streaming of the Quotes
        /// </summary>
        public bool StartStreaming(IDictionary<string, string> dict)
        {
            IPxComDictionary pxDictionary;
            try
            {
                if (QuotesService != null)
                {
                    //Create a dictionary
                    pxDictionary = Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("7A88A58C-8E20-43E9-869C-0BB42E2DD158"))) as IPxComDictionary;

                    //Fill the dictionary with the elements of dict
                    if (dict != null && dict.Count > 0)
                    {
                        foreach (KeyValuePair<string, string> item in dict)
                        {
                            pxDictionary.Insert(item.Key, item.Value);
                        }
                    }

                    // If the service is missing, nothing is started and the method still returns
                    // true.
                    QuotesService.StartStreamingEx(pxDictionary, Convert.ToSByte(1));
                }
            }
            catch (Exception exception)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), exception);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stops the streaming of the quotes
        /// </summary>
        public bool StopStreaming()
        {
            try
            {
                if (QuotesService != null)
                {
                    QuotesService.StopStreaming();
                }
            }
            catch (Exception exception)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), exception);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Triggers a periodic update of position data in the quote table
        /// </summary>
        public void PositionsTableUpdate(string acctNum)
        {
            try
            {
                if (QuotesService != null)
                {
                    QuotesService.PositionsTableUpdate(acctNum);
                }
            }
            catch (Exception exception)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), exception);
            }
        }

        /// <summary>
        /// Allows the caller to override programmed values that control quote streaming behavior
        /// </summary>
        /// <param name="qIntvOptions">quote intervalization option type</param>
        /// <param name="minIntTime">minimum interval time</param>
        /// <param name="maxIntTime">maximum interval time</param>
        public void SetStreamingOptions(QuoteIntervalizationOptions qIntvOptions, int minIntTime, int maxIntTime)
        {
            // There is no try/catch here, unlike the neighbouring calls, so engine errors
            // propagate to the caller.
            if (QuotesService != null)
            {
                // This enum-to-enum cast converts by numeric value, so the members of
                // QuoteIntervalizationOptions must line up with tagQuoteIntervalizationOptions.
                QuotesService.SetStreamingOptions((tagQuoteIntervalizationOptions)qIntvOptions, minIntTime, maxIntTime);
            }
        }

        /// <summary>
        /// Allows the caller to pass account balance information to the quote service for use during
        /// streaming of the net streaming balance data field 
        /// </summary>
        public void SetAccountBalancesData(double dblNetAsOfPriorClose, double dblNetStreaming, double dblNetTradeDateBalances)
        {
            try
            {
                if (QuotesService != null)
                {
                    QuotesService.SetAccountBalancesData(dblNetAsOfPriorClose, dblNetStreaming, dblNetTradeDateBalances);
                }
            }
            catch (Exception exception)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), exception);
            }
        }

        /// <summary>
        /// This is used when the net streaming balance value needs to be recalculated without having
        /// to change the quote table. It would be appropriate, for example, when a position quantity
        /// value has changed and a recalculation of the net streaming balance is suddenly needed.
        /// </summary>
        public bool CalculateNetStreamingBalance(int param, bool isUseStreamData)
        {
            try
            {
                if (QuotesService != null)
                {
                    // The bool is sent as an int: true becomes 1 and false becomes 0.
                    QuotesService.CalculateNetStreamingBalance(param, Convert.ToInt32(isUseStreamData));
                }
            }
            catch (Exception exception)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), exception);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Specifies if QBT streaming is off or on.
        /// </summary>
        public void SetQBTStreaming(int val)
        {
            try
            {
                if (QuotesService != null)
                {
                    QuotesService.SetQBTStreaming(val);
                }
            }
            catch (Exception exception)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), exception);
            }
        }

        #endregion // Methods

        #region Properties

        /// <summary>
        /// Is the streaming active?
        /// </summary>
        public bool IsStreamingActive
        {
            get
            {
                // Stays 0 when there is no service, so the property reads false. Any non-zero
                // value from the engine counts as active.
                SByte bStream = 0;
                if (QuotesService != null)
                {
                    // There is no try/catch, so an engine error surfaces from this getter.
                    QuotesService.IsStreamingActive(out bStream);
                }

                if (bStream != 0)
                {
                    return true;
                }
                return false;    
            }
        }

        /// <summary>
        /// Streaming update interval
        /// </summary>
        public QuoteUpdateIntervalTypes QuoteUpdateInterval
        {
            get
            {
                // MANUAL_UPDATE is reported when no service exists. The cast relies on
                // QuoteUpdateIntervalTypes matching the interop values.
                QuoteUpdateInterval interval = Interop.DataEngine.QuoteUpdateInterval.MANUAL_UPDATE;
                if (QuotesService != null)
                {
                    QuotesService.GetQuoteUpdateInterval(out interval);
                }
                return (QuoteUpdateIntervalTypes)interval;
            }
        }

        /// <summary>
        /// Determines if the number format contains the currency code and if so, streams data
        /// in multiple currencies.
        /// </summary>
        public bool IsMultiCurrCode
        {
            set
            {
                if (QuotesService != null)
                {
                    // Write-only. True is sent as 1 and false as 0, and the value is dropped when
                    // there is no service.
                    QuotesService.SetMultiCurrCode(Convert.ToInt32(value));
                }
            }
        }

        /// <summary>
        /// Returns the name of the streaming server from its IP address
        /// </summary>
        public string GetStreamingServer()
        {
            // The empty string is returned both when there is no service and when the call fails.
            string streamingServer = string.Empty;

            try
            {
                if (QuotesService != null)
                {
                    streamingServer = QuotesService.GetStreamingServer();
                }
            }
            catch (Exception exception)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), exception);
            }
            return streamingServer;
        }

        /// <summary>
        /// Returns a string containing the SPLIT information if present during initialization 
        /// with QuatezoComCore. Otherwise, it returns an empty string.
        /// </summary>
        public string GetHostString()
        {
            // The empty string is returned when there is no service, when the call fails, or when
            // the engine has no SPLIT information.
            string hostString = string.Empty;

            try
            {
                if (QuotesService != null)
                {
                    hostString = QuotesService.GetHostString();
                }
            }
            catch (Exception exception)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), exception);
            }
            return hostString;
        }

        #endregion // Properties
        #endregion // IQuoteService Members

        #region IConnectionStatus properties
        private ConnectionMode _currentMode;
        /// <summary>
        /// Gets the current state based on the data retrieved
        /// </summary>
        /// <returns>A enum value representing the current mode</returns>
        public ConnectionMode CurrentMode
        {
            get { return this._currentMode; }
            // PropertyChanged is raised even when the value is unchanged, so repeated engine
            // events repeat the notifications.
            private set
            {
                this._currentMode = value;
                this.RaisePropertyChanged("CurrentMode");
            }
        }

        private ConnectionStatus _currentStatus;
        /// <summary>
        /// Gets the connection status
        /// </summary>
        public ConnectionStatus CurrentStatus
        {
            get { return this._currentStatus; }
            private set
            {
                this._currentStatus = value;
                this.RaisePropertyChanged("CurrentStatus");
            }
        }

        /// <summary>
        /// Determine current Real-time quotes connection status
        /// </summary>
        public bool IsConnected()
        {
            //True indicates that the QuoteService is serving real-time quotes to TOS subscribers.
            bool bQuoteServiceConnected = false;

            if (QuotesService != null)
            {
                // True only for Connected. While streaming is active, CurrentStatus is
                // StreamingActive, so this returns false.
                bQuoteServiceConnected = (CurrentStatus == ConnectionStatus.Connected);
            }

            return bQuoteServiceConnected;
        }

        private ConnectionMode _preferredMode;
        /// <summary>
        /// Gets the preferred connection mode.  This value is derived from preferences or is the 
        /// most recent value retrieved from the QuoteUpdateIntervalChanged event.
        /// </summary>
        public ConnectionMode PreferredMode
        {
            get { return this._preferredMode; }
            private set
            {
                this._preferredMode = value;
                this.RaisePropertyChanged("PreferredMode");
            }
        }
        #endregion IConnectionStatus properties

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Runs regardless of the disposing flag. FinalizeService tolerates a missing service,
            // so a repeated Dispose only resets state again.
            FinalizeService();

            // Cleared after FinalizeService, since Initialize needs the container to reach the
            // data engine.
            _appContainer = null;

            // Indicate that the instance has been disposed.
            _disposed = true;
        }

        #endregion // IDisposable Members
    }
}

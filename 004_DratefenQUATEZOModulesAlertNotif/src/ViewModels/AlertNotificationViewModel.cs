/*
 * Shows desktop popups and plays sounds for account alerts and streaming-news headlines, and keeps
 * a count of newly arrived alerts for the view. At construction it records a baseline alert count,
 * reads three preference sets (alert popups, alert sound, news popups) and then subscribes to
 * service events. Alert and news events pick a target tool and a sound from those cached
 * preferences; popups are shown through a PopupManager on the UI dispatcher, and sounds play on
 * thread-pool threads. Link and option clicks on a popup come back through PopupManager events and
 * open a view through the ViewLocator. HasAlerts combines the new-alert count with the connection
 * state of four services.
 */
using Dratefen.QUATEZO.Modules.AlertNotification.Properties;
using Dratefen.QUATEZO.Modules.AlertNotification.Services;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Dratefen.QUATEZO.Modules.Legacy.News.Services;
using Tellevex.Kali.Common.Service;
using Tellevex.Kali.Common.Util;
using MvvmFoundation.Wpf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Input;
using Tellevex.Kali.Common.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.Extensions;
using System.Media;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Threading;


namespace Dratefen.QUATEZO.Modules.AlertNotification.ViewModels
{
    /// <summary>
    /// View model for AlertNotification.xaml
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class AlertNotificationViewModel : ObservableObject, IDisposable
    {
        #region Constants Declerations

        /// <summary>
        /// Alert type codes that arrive as the alertType argument of AlertReceivedEvent; each
        /// selects a slot in _launchAlertToolIds and a fallback tool in
        /// alertService_AlertReceivedEvent.
        /// </summary>
        const string CB_EX = "EX";
        const string CB_MA = "MA";
        const string CB_OP = "OP";
        const string CB_TR = "TR";
        const string CB_AA = "AA";
        const string CB_EQ = "EQ";
        const string CB_AD = "AD";
        const string CB_IPO = "IPO";
        const string CB_PI = "PI";
        const string CB_ATNG = "ATNG";
        const string CB_CM = "CM"; //Cash Management
        const string CB_FIA = "FIA"; //FIXED INCOME ALERT

        /// <summary>
        /// Positions in _launchAlertToolIds. They follow the order of the first eleven keys
        /// requested in SetPopupNotificationStyle (TRDCNFRM is 0 through CASHMGMT at 10), so
        /// reordering either side changes which tool each alert type opens.
        /// </summary>
        const int pop_trdcnfrmindx = 0;
        const int pop_mrgncalindx = 1;
        const int pop_prcetrgindx = 2;
        const int pop_acctactindx = 3;
        const int pop_corpactnindx = 4;
        const int pop_legalmsgindx = 5;
        const int pop_fixdactnindx = 6;
        const int pop_newipoindx = 7;
        const int pop_dwnlderrindx = 8;
        const int pop_prodinfoindx = 9;
        const int pop_cashmgmtindx = 10;

        const int C_TOOL_MAPPING_TABLE_MAX_INDEX = 6; // C_TOOL_MAPPING_TABLE MAX index, if any changes made in C_TOOL_MAPPING_TABLE should update this Max index value.
        /// <summary>
        /// Preference table names; PreferenceTableSetEvent compares against these to decide which
        /// Set...Style method reloads its cached values.
        /// </summary>
        const string C_PREF_ALERTS_POPUP = "ALERTSPOPUPPREFRENCES";
        const string C_SN_PREF_NEWSALERTS_POPUP = "StreamingNewsAlertsPreferences";
        const string C_PREF_ALERTS = "ALERTSPREFRENCES";

        /// <summary>
        /// Tool-name code compared against OpenToolName, where it is treated like the Alert tool
        /// for account popups and like a story request for news popups.
        /// </summary>
        const string CB_SPECIALPOPUP = "SPPOPUP";
        const string CB_SPECIALUPGD = "SPUPGRADE";

        /// <summary>
        /// Keys inside the alert-popup preference buffer that hold settings rather than tool
        /// indices; they are the last four of the fifteen requested keys.
        /// </summary>
        const string CB_SHOWPOPUP = "SHOWPOPUP";
        const string CB_POPUPDELAY = "POPDELAY";
        const string CB_MAXPOPUPQ = "MAXQUANTITY";
        const string CB_TRANSPARANCY = "TRANSPARANCY";

        /// <summary>
        /// Keys read one at a time from the alerts preference table: sound style number, the
        /// auto-launch type list and the loop-or-once flag.
        /// </summary>
        const string CB_NOTIFICATIONTYPE = "NOTSTYL";
        const string CB_AUTOLAUNCHTYPES = "AUTOTYPES";
        const string CB_PLAYONLYONCE = "PLAYSOUND";

        /// <summary>
        /// Keys of the seven-field news popup preference buffer, matched by position in
        /// SetNewsPopupAlertsNotificationStyle.
        /// </summary>
        const string SN_ALERTLINK = "ALERTLINK";
        const string SN_ENABLENEWSSOUNDALERT = "ENABLESOUNDALERT";
        const string SN_QUANTITY = "QUANTITY";
        const string SN_PLAYSOUND = "PLAYSOUND";
        const string SN_POPUPDELAY = "POPDELAY";
        const string SN_SHOWPOPUP = "SHOWPOPUP";
        const string SN_TRANSPARANCY = "TRANSPARANCY";

        /// <summary>
        /// Tool display names carried by a popup as OpenToolName; OpenToolFromPopup turns each into
        /// one of the view identifiers declared below.
        /// </summary>
        const string CB_ORDERSTATUS = "Order Status";
        const string CB_ALERT = "Alert";
        const string CB_HISTORY = "History";
        const string CB_POSITIONS = "Positions";
        const string CB_QUOTES = "Quotes";
        const string CB_BALANCES = "Balances";
        const string CB_WATCHLIST = "Watch List";
        const string CB_STREAMINGNEWS = "Streaming News";

        /// <summary>
        /// View identifiers passed to IViewLocator.AddViewEx to open the matching tool.
        /// </summary>
        const string ALERT = "Dratefen.QUATEZO.Modules.Legacy.Alert";
        const string ORDER_STATUS = "Dratefen.QUATEZO.Modules.Legacy.Order";
        const string ACCOUNT_HISTORY = "Dratefen.QUATEZO.Modules.Legacy.Account.History";
        const string ACCOUNT_POSITIONS = "Dratefen.QUATEZO.Modules.Legacy.Account.Positions";
        const string ACCOUNT_BALANCES = "Dratefen.QUATEZO.Modules.Legacy.Account.Balances";
        const string QUOTE = "Dratefen.QUATEZO.Modules.Legacy.Quote";
        const string WATCHLIST = "Dratefen.QUATEZO.Modules.Legacy.WatchList";
        const string POPUP_ALERT_PREFERENCES = "Dratefen.QUATEZO.Modules.Legacy.Preferences.PopupAlerts";
        const string TRADE_STOCK_AND_OPTIONS = "Dratefen.QUATEZO.Modules.Legacy.Trade.StocksAndOptions";
        const string DIRECTEDTRADING = "Dratefen.QUATEZO.Modules.Legacy.DirectedTrading";
        const string STORYCONTAINER = "Dratefen.QUATEZO.Modules.Legacy.News.Views.StoryContainer";
        #endregion Constants Declerations

        #region Private Declarations

        private bool _disposed = false;
        /// <summary>
        /// Backing field for UpdatedAlertCount, the number of alerts seen since the count was last
        /// reset to zero.
        /// </summary>
        private int _updatedAlertCountField;

        private IAlertService _alertService;
        private IPreferenceService _preferenceService;
        private INewsService _newsService;
        private IQuoteEvents _quoteEvents;
        private ISessionService _sessionService;

        /// <summary>
        /// Tool indices read from the alert-popup preferences, one per pop_ slot; each value
        /// indexes C_TOOL_MAPPING_TABLE. Empty until preferences load, which makes every alert type
        /// fall back to its default tool.
        /// </summary>
        private List<int> _launchAlertToolIds;
        PopupManager _popupManager;
        /// <summary>
        /// News sound choice from the PLAYSOUND news preference, read by
        /// NewsAlertAudioNotification.
        /// </summary>
        int _newsPopupSound;
        /// <summary>
        /// Cached popup settings; defaults are set at the start of SetPopupNotificationStyle and
        /// overwritten when the preference reply arrives.
        /// </summary>
        bool _isPopupEnabled;
        int _popupDelay;
        int _popupMaxWindows;
        int _popupTransparancy;
        /// <summary>
        /// Sound choice for account alerts (0 is mute, 1 to 5 pick a resource, anything else beeps)
        /// and whether that sound loops instead of playing once.
        /// </summary>
        int _alertsSoundStyle;
        bool _playContinuous;

        #endregion

        #region Imports

        [Import]
        private ILogger Logger { get; set; }

        [Import]
        private Lazy<ITradeUtilService> TradeUtilService { get; set; }

        #endregion

        /// <summary>
        /// Baseline total alert count from the alert service; -1 means no reply has arrived yet,
        /// and SetUpdatedAlertCount does nothing until it has.
        /// </summary>
        private int _alertCount = -1;
        private bool _isEnableNewsSoundAlert = true;
        /// <summary>
        /// One player is shared by account-alert and news sounds; each play replaces its Stream
        /// before starting.
        /// </summary>
        private SoundPlayer soundPlayer = new SoundPlayer();
        private bool _isNewsPopupEnabled = true;

        /// <summary>
        /// Index-to-tool lookup for the stored preference values; a stored 3 means Positions, a
        /// stored 6 means Balances. C_TOOL_MAPPING_TABLE_MAX_INDEX must equal the last index here.
        /// </summary>
        private string[] C_TOOL_MAPPING_TABLE =
            {
                CB_ORDERSTATUS,
                CB_ALERT,
                CB_HISTORY,
                CB_POSITIONS,
                CB_QUOTES,
                CB_WATCHLIST,
                CB_BALANCES
            };

        /// <summary>
        /// Auto-launch type list from the AUTOTYPES preference; alert-table hints are tested
        /// against it by substring.
        /// </summary>
        private string _strAutoLaunchTypes = string.Empty;
        #region constructor
        /// <summary>
        /// MEF supplies the services here; properties marked Import, such as Logger and
        /// ViewLocator, are filled only after this constructor returns.
        /// </summary>
        [ImportingConstructor]
        public AlertNotificationViewModel(IAlertService alertService, 
            IPreferenceService preferenceService,
            INewsService newsService,IQuoteEvents quoteEvents, ISessionService sessionService)
        {
            _alertService = alertService;
            _preferenceService = preferenceService;
            _newsService = newsService;
            _quoteEvents = quoteEvents;
            _sessionService = sessionService;
            // The command parameter is the view identifier to open, passed straight to
            // OpenAlertWindow.
            LaunchAlert = new RelayCommand<string>((name) => OpenAlertWindow(name));
            _popupManager = new PopupManager();
            _launchAlertToolIds = new List<int>();
            // Runs after all services are stored because Initialize sends requests and subscribes
            // to events on them.
            Initialize();
        }

        [Import]
        public Lazy<IViewLocator> ViewLocator { get; set; }

        #endregion

        #region private Methods

        private void Initialize()
        {
            // The view starts with no new alerts; the first count reply only sets the baseline.
            UpdatedAlertCount = 0;
            // An empty filter asks the alert service for the total count. The callback stores it
            // as the baseline and then calls SetUpdatedAlertCount, which asks again and adds any
            // growth since the first reply.
            var request = new Request<string, int>(string.Empty,
                (response) =>
                {
                    _alertCount = response.Result;
                    SetUpdatedAlertCount();
                });
            request.Invoke(_alertService);

            // Preferences are requested before subscribing, so the cached tool indices and sound
            // style may still be defaults if an event arrives before the replies do.
            SetPopupNotificationStyle();
            SetAlertNotificationStyle();
            SetNewsPopupAlertsNotificationStyle();
            SubscribeToEvents();
        }

        private void SubscribeToEvents()
        {
            _alertService.AlertsTableUpdateEvent += alertService_AlertsTableUpdateEvent;
            _alertService.AlertReceivedEvent += alertService_AlertReceivedEvent;
            _alertService.PropertyChanged += alertService_PropertyChanged;
            _preferenceService.PreferenceTableSetEvent += preferenceService_PreferenceTableSetEvent;
            // Headline popup and headline update events share one handler, so both can raise a
            // news popup and sound.
            _newsService.NewsHeadlinePopupEvent += new Action<NewsRequest>(newsServiceEvent_NewsHeadlinePopupEvent);
            _newsService.NewsHeadlineUpdateEvent += new Action<NewsRequest>(newsServiceEvent_NewsHeadlinePopupEvent);
            _newsService.NewsStoryUpdateEvent += new Action<NewsRequest>(newsServiceEvent_NewsStoryUpdateEvent);
            _newsService.PropertyChanged += new PropertyChangedEventHandler(newsService_PropertyChanged);
            _popupManager.OnPopupLinkClick += popupManager_OnPopupLinkClick;
            _popupManager.OnPopupOptionClick += popupManager_OnPopupOptionClick;
            // Session and quote state changes are watched only because HasAlerts depends on them.
            _sessionService.PropertyChanged += new PropertyChangedEventHandler(sessionService_PropertyChanged);
            _quoteEvents.PropertyChanged += new PropertyChangedEventHandler(quoteEvents_PropertyChanged);
        }
        /// <summary>
        /// Detaches every handler and clears the service references. Removing a freshly created
        /// delegate works because delegates compare equal when target and method match. With the
        /// services set to null, CheckCriticalAlertMode returns false from then on.
        /// </summary>
        private void UnSubscribeToEvents()
        {
            if (_alertService != null)
            {
                _alertService.AlertsTableUpdateEvent -= alertService_AlertsTableUpdateEvent;
                _alertService.AlertReceivedEvent -= alertService_AlertReceivedEvent;
                _alertService.PropertyChanged -= alertService_PropertyChanged;
            }
            _alertService = null;

            if (_newsService != null)
            {
                _newsService.NewsHeadlinePopupEvent -= new Action<NewsRequest>(newsServiceEvent_NewsHeadlinePopupEvent);
                _newsService.NewsHeadlineUpdateEvent -= new Action<NewsRequest>(newsServiceEvent_NewsHeadlinePopupEvent);
                _newsService.NewsStoryUpdateEvent -= new Action<NewsRequest>(newsServiceEvent_NewsStoryUpdateEvent);
                _newsService.PropertyChanged -= new PropertyChangedEventHandler(newsService_PropertyChanged);
            }
            _newsService = null;

            if (_popupManager != null)
            {
                _popupManager.OnPopupLinkClick -= popupManager_OnPopupLinkClick;
                _popupManager.OnPopupOptionClick -= popupManager_OnPopupOptionClick;
                // The popup manager is disposed but its reference is kept.
                _popupManager.Dispose();
            }

            if (_preferenceService != null)
            {
                _preferenceService.PreferenceTableSetEvent -= preferenceService_PreferenceTableSetEvent;
            }
            _preferenceService = null;

            if (_sessionService != null)
            {
                _sessionService.PropertyChanged -= new PropertyChangedEventHandler(sessionService_PropertyChanged);
            }
            _sessionService = null;

            if (_quoteEvents != null)
            {
                _quoteEvents.PropertyChanged -= new PropertyChangedEventHandler(quoteEvents_PropertyChanged);
            }
            _quoteEvents = null;

        }

        /// <summary>
        /// These three properties feed CheckCriticalAlertMode, so a change in any of them may
        /// change HasAlerts.
        /// </summary>
        private void newsService_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("CurrentMode") || e.PropertyName.Equals("CurrentStatus") || e.PropertyName.Equals("PreferredMode"))
            {
                RaisePropertyChanged("HasAlerts");
            }
        }

        /// <summary>
        /// For the alert and session services only CurrentStatus is used by CheckCriticalAlertMode.
        /// </summary>
        void alertService_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("CurrentStatus"))
            {
                RaisePropertyChanged("HasAlerts");
            }
        }

        void quoteEvents_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("CurrentMode") || e.PropertyName.Equals("CurrentStatus") || e.PropertyName.Equals("PreferredMode"))
            {
                RaisePropertyChanged("HasAlerts");
            }
        }

        void sessionService_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("CurrentStatus"))
            {
                RaisePropertyChanged("HasAlerts");
            }

        }

        /// <summary>
        /// A click on the popup body opens the same tool as the Open option, but the popup is left
        /// open.
        /// </summary>
        void popupManager_OnPopupLinkClick(AlertTrackerBase popupTracker)
        {
            OpenToolFromPopup(popupTracker);
        }

        /// <summary>
        /// Handles the option menu of account popups only; news popup trackers are not
        /// PopupAlertTracker and fall through without effect.
        /// </summary>
        void popupManager_OnPopupOptionClick(string optionKey, AlertTrackerBase alertTracker)
        {
            if (alertTracker is PopupAlertTracker)
            {
                PopupAlertTracker popupTracker = alertTracker as PopupAlertTracker;
                if (optionKey == "Open")
                {
                    OpenToolFromPopup(popupTracker);
                    popupTracker.PopupHandle.Close();
                }
                else if (optionKey == "Delete")
                {
                    // The delete request identifies the stored alert by message id, type,
                    // timestamp and account taken from the popup.
                    AlertRequest deleteMsg = new AlertRequest()
                    {
                        MessageID = popupTracker.MessageID,
                        MessageType = popupTracker.MessageType,
                        DateAndTime = popupTracker.DateAndTime,
                        AccountNumber = popupTracker.AccountNumber
                    };
                    // IsDeleted is set only when the service reports success; the popup window is
                    // not closed on this path.
                    var request = new Request<AlertRequest, bool>(deleteMsg,
                        (result) => { if (result.Result) popupTracker.IsDeleted = true; });
                    request.Invoke(_alertService);
                }
                else if (optionKey == "Preferences")
                {
                    // Opens the popup preference tool with no context and then closes the popup
                    // that raised the option.
                    ViewLocator.Value.AddViewEx(POPUP_ALERT_PREFERENCES, null);
                    popupTracker.PopupHandle.Close();
                }
            }
        }

        /// <summary>
        /// Chooses which tool an account alert popup should open and shows the popup on the UI
        /// thread. Nothing happens when popups are turned off in preferences.
        /// </summary>
        private void alertService_AlertReceivedEvent(string alertMsgID, string alertTimeStamp, string alertType, string alertDesc, string alertAccount, string alertSymbol)
        {
            try
            {
                if (_isPopupEnabled)
                {
                    // Default for unlisted alert types and for "SP".
                    string strToolName = CB_ALERT;
                    // Last valid slot in _launchAlertToolIds; -1 when preferences have not loaded,
                    // so every branch below takes its fallback.
                    int iMaxIndex = _launchAlertToolIds.Count - 1;
                    if (alertType == CB_EX)
                    {
                        // trade confirmation message
                        if (iMaxIndex < pop_trdcnfrmindx || _launchAlertToolIds[pop_trdcnfrmindx] < 0 || _launchAlertToolIds[pop_trdcnfrmindx] > C_TOOL_MAPPING_TABLE_MAX_INDEX)
                        {
                            // Fallback when the slot is missing or holds a value outside 0 to 6;
                            // index 0 is Order Status.
                            strToolName = C_TOOL_MAPPING_TABLE[0];
                        }
                        else
                        {
                            strToolName = C_TOOL_MAPPING_TABLE[_launchAlertToolIds[pop_trdcnfrmindx]];
                        }
                    }
                    else if (alertType == CB_MA || alertType == CB_OP)
                    {
                        // margin call
                        if (iMaxIndex < pop_mrgncalindx || _launchAlertToolIds[pop_mrgncalindx] < 0 || _launchAlertToolIds[pop_mrgncalindx] > C_TOOL_MAPPING_TABLE_MAX_INDEX)
                        {
                            // Fallback index 2 is History. For a stored margin-call value of 3,
                            // the other branch would pick Positions instead.
                            strToolName = C_TOOL_MAPPING_TABLE[2];
                        }
                        else
                        {
                            strToolName = C_TOOL_MAPPING_TABLE[_launchAlertToolIds[pop_mrgncalindx]];
                        }
                    }
                    else if (alertType == CB_TR)
                    {
                        //price trigger
                        if (iMaxIndex < pop_prcetrgindx || _launchAlertToolIds[pop_prcetrgindx] < 0 || _launchAlertToolIds[pop_prcetrgindx] > C_TOOL_MAPPING_TABLE_MAX_INDEX)
                        {
                            // Price triggers fall back to index 4, Quotes. Example: a stored 5
                            // gives Watch List, a stored 9 is out of range and gives Quotes.
                            strToolName = C_TOOL_MAPPING_TABLE[4];
                        }
                        else
                        {
                            strToolName = C_TOOL_MAPPING_TABLE[_launchAlertToolIds[pop_prcetrgindx]];
                        }
                    }
                    else if (alertType == CB_AA)
                    {
                        // account activity
                        if (iMaxIndex < pop_acctactindx || _launchAlertToolIds[pop_acctactindx] < 0 || _launchAlertToolIds[pop_acctactindx] > C_TOOL_MAPPING_TABLE_MAX_INDEX)
                        {
                            // Account activity falls back to History, index 2.
                            strToolName = C_TOOL_MAPPING_TABLE[2];
                        }
                        else
                        {
                            strToolName = C_TOOL_MAPPING_TABLE[_launchAlertToolIds[pop_acctactindx]];
                        }

                    }
                    else if (alertType == CB_EQ)
                    {
                        //event message
                        if (iMaxIndex < pop_corpactnindx || _launchAlertToolIds[pop_corpactnindx] < 0 || _launchAlertToolIds[pop_corpactnindx] > C_TOOL_MAPPING_TABLE_MAX_INDEX)
                        {
                            // Corporate-event messages also fall back to History.
                            strToolName = C_TOOL_MAPPING_TABLE[2];
                        }
                        else
                        {
                            strToolName = C_TOOL_MAPPING_TABLE[_launchAlertToolIds[pop_corpactnindx]];
                        }
                    }
                    else if (alertType == CB_AD)
                    {
                        //alert download
                        if (iMaxIndex < pop_legalmsgindx || _launchAlertToolIds[pop_legalmsgindx] < 0 || _launchAlertToolIds[pop_legalmsgindx] > C_TOOL_MAPPING_TABLE_MAX_INDEX)
                        {
                            // This and the remaining types fall back to index 1, the Alert tool.
                            strToolName = C_TOOL_MAPPING_TABLE[1];
                        }
                        else
                        {
                            strToolName = C_TOOL_MAPPING_TABLE[_launchAlertToolIds[pop_legalmsgindx]];
                        }
                    }
                    else if (alertType == CB_IPO)
                    {
                        //IPO
                        if (iMaxIndex < pop_newipoindx || _launchAlertToolIds[pop_newipoindx] < 0 || _launchAlertToolIds[pop_newipoindx] > C_TOOL_MAPPING_TABLE_MAX_INDEX)
                        {
                            strToolName = C_TOOL_MAPPING_TABLE[1];
                        }
                        else
                        {
                            strToolName = C_TOOL_MAPPING_TABLE[_launchAlertToolIds[pop_newipoindx]];
                        }

                    }
                    else if (alertType == CB_PI)
                    {
                        //product information
                        if (iMaxIndex < pop_prodinfoindx || _launchAlertToolIds[pop_prodinfoindx] < 0 || _launchAlertToolIds[pop_prodinfoindx] > C_TOOL_MAPPING_TABLE_MAX_INDEX)
                        {
                            strToolName = C_TOOL_MAPPING_TABLE[1];
                        }
                        else
                        {
                            strToolName = C_TOOL_MAPPING_TABLE[_launchAlertToolIds[pop_prodinfoindx]];
                        }

                    }
                    else if (alertType == CB_CM)
                    {
                        //cash mgnt
                        if (iMaxIndex < pop_cashmgmtindx || _launchAlertToolIds[pop_cashmgmtindx] < 0 || _launchAlertToolIds[pop_cashmgmtindx] > C_TOOL_MAPPING_TABLE_MAX_INDEX)
                        {
                            strToolName = C_TOOL_MAPPING_TABLE[1];
                        }
                        else
                        {
                            strToolName = C_TOOL_MAPPING_TABLE[_launchAlertToolIds[pop_cashmgmtindx]];
                        }
                    }
                    else if (alertType == CB_ATNG)
                    {
                        //download Error
                        if (iMaxIndex < pop_dwnlderrindx || _launchAlertToolIds[pop_dwnlderrindx] < 0 || _launchAlertToolIds[pop_dwnlderrindx] > C_TOOL_MAPPING_TABLE_MAX_INDEX)
                        {
                            strToolName = C_TOOL_MAPPING_TABLE[1];
                        }
                        else
                        {
                            strToolName = C_TOOL_MAPPING_TABLE[_launchAlertToolIds[pop_dwnlderrindx]];
                        }

                    }
                    else if (alertType == CB_FIA)
                    {
                        //FIXED INCOME ALERT
                        if (iMaxIndex < pop_fixdactnindx || _launchAlertToolIds[pop_fixdactnindx] < 0 || _launchAlertToolIds[pop_fixdactnindx] > C_TOOL_MAPPING_TABLE_MAX_INDEX)
                        {
                            strToolName = C_TOOL_MAPPING_TABLE[1];
                        }
                        else
                        {
                            strToolName = C_TOOL_MAPPING_TABLE[_launchAlertToolIds[pop_fixdactnindx]];
                        }

                    }
                    else if (alertType == "SP")
                    {
                        // Special popup
                        strToolName = CB_ALERT;
                    }

                    // PopupManager creates windows, so the call is queued on the UI dispatcher;
                    // the tool name travels with the popup and comes back as OpenToolName on a
                    // click.
                    DispatcherHelper.UIDispatcher.BeginInvoke(
                           (Action)(() => { _popupManager.Show(alertType, alertDesc, alertMsgID, alertTimeStamp, alertAccount, alertSymbol, strToolName); }));
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as an index problem while choosing the tool, is logged and the
                // popup is not shown.
                Logger.Error(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Reloads only the cached settings for the preference table that changed; other table
        /// names are ignored.
        /// </summary>
        private void preferenceService_PreferenceTableSetEvent(string prefName)
        {
            if (C_PREF_ALERTS == prefName)
            {
                SetAlertNotificationStyle();
            }
            else if (C_PREF_ALERTS_POPUP == prefName)
            {
                SetPopupNotificationStyle();
            }
            else if (C_SN_PREF_NEWSALERTS_POPUP == prefName)
            {
                SetNewsPopupAlertsNotificationStyle();
            }
        }

        /// <summary>
        /// Clears the new-alert count, since the user is now looking at the alerts, then opens the
        /// named view with an empty context.
        /// </summary>
        private void OpenAlertWindow(string name)
        {
            UpdatedAlertCount = 0;
            var context = new Context();
            ViewLocator.Value.AddViewEx(name, context);
        }

        /// <summary>
        /// Opens the tool recorded on a clicked popup. Account popups open a view for the popup's
        /// account and symbol; news popups either open a trade tool or request the full story.
        /// </summary>
        void OpenToolFromPopup(AlertTrackerBase alertTracker)
        {
            try
            {
                Context localContext = new Context();
                if (alertTracker is PopupAlertTracker)
                {
                    PopupAlertTracker popupTracker = alertTracker as PopupAlertTracker;
                    localContext.AccountNumber = popupTracker.AccountNumber;
                    ObservableCollection<Symbol> tempList = new ObservableCollection<Symbol>();
                    tempList.Add(new Symbol(popupTracker.Symbol));
                    localContext.Symbols = tempList;
                    string localToolName = string.Empty;
                    // An OpenToolName that matches none of these names leaves localToolName empty,
                    // and AddViewEx still receives it.
                    if (popupTracker.OpenToolName == CB_SPECIALPOPUP || popupTracker.OpenToolName == CB_ALERT)
                    {
                        localToolName = ALERT;
                    }
                    else if (popupTracker.OpenToolName == CB_ORDERSTATUS)
                    {
                        localToolName = ORDER_STATUS;
                    }
                    else if (popupTracker.OpenToolName == CB_HISTORY)
                    {
                        localToolName = ACCOUNT_HISTORY;
                        // The account views share a tab context: Balances uses 1, Positions 2 and
                        // History 3.
                        localContext.TabIndex = 3;
                    }
                    else if (popupTracker.OpenToolName == CB_POSITIONS)
                    {
                        localToolName = ACCOUNT_POSITIONS;
                        localContext.TabIndex = 2;
                    }
                    else if (popupTracker.OpenToolName == CB_QUOTES)
                    {
                        localToolName = QUOTE;
                    }
                    else if (popupTracker.OpenToolName == CB_BALANCES)
                    {
                        localToolName = ACCOUNT_BALANCES;
                        localContext.TabIndex = 1;
                    }
                    else if (popupTracker.OpenToolName == CB_WATCHLIST)
                    {
                        localToolName = WATCHLIST;
                    }

                    ViewLocator.Value.AddViewEx(localToolName, localContext);
                    // Reset after the view opens, as in OpenAlertWindow.
                    UpdatedAlertCount = 0;
                }
                else if (alertTracker is NewsPopupAlertTracker)
                {
                    NewsPopupAlertTracker popupTracker = alertTracker as NewsPopupAlertTracker;
                    // "T" opens a trade ticket for the headline's symbol, choosing the ticket from
                    // the default trade tool setting.
                    if (popupTracker.OpenToolName == "T")
                    {
                        string toolName;
                        ObservableCollection<Symbol> tempList = new ObservableCollection<Symbol>();
                        tempList.Add(new Symbol(popupTracker.Symbol));
                        localContext.Symbols = tempList;
                        // Only the exact value "TRADE" selects the stock and options ticket on its
                        // first tab; any other value selects directed trading.
                        if (TradeUtilService.Value.GetDefaultTradetool() == "TRADE")
                        {
                            toolName = TRADE_STOCK_AND_OPTIONS;
                            localContext.TabIndex = 0;
                        }
                        else
                        {
                            toolName = DIRECTEDTRADING;
                        }
                        ViewLocator.Value.AddViewEx(toolName, localContext);
                    }
                    else if ((popupTracker.OpenToolName == "S" || popupTracker.OpenToolName == CB_SPECIALPOPUP) && _newsService != null)
                    {
                        // The story is not opened here. REQUEST_KEY FROM_POPUP matches the
                        // Requestor value that NewsStoryUpdateEvent waits for before it opens the
                        // story view, and the empty callback ignores the reply.
                        IDictionary<string, string> storyRequestParams = new Dictionary<string, string>();
                        storyRequestParams.Add("REQUEST_KEY", "FROM_POPUP");
                        storyRequestParams.Add("STORYID", popupTracker.StoryID);
                        var nrequest = new Request<IDictionary<string, string>, bool>(storyRequestParams,
                            (res) => { });
                        nrequest.Invoke(_newsService);
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Error(MethodBase.GetCurrentMethod(), exception);
            }
        }


        /// <summary>
        /// Refreshes the new-alert count on every table update. The hint text decides whether a
        /// sound plays and whether the alert tool opens by itself.
        /// </summary>
        private void alertService_AlertsTableUpdateEvent(string hint)
        {
            SetUpdatedAlertCount();
            // Deletions are silent; any other hint plays the configured sound. The sound runs on a
            // pool thread because PlaySync blocks until playback ends.
            if (!hint.Contains("DELETE"))
            {
                ThreadPool.QueueUserWorkItem(temp => { AlertAudioNotification(); });
            }
            if(hint.Contains("AUTOLAUNCH"))
            {
                // Each '|' piece of the hint, including "AUTOLAUNCH" itself, is tested as a
                // substring of the auto-launch list, so "EX" matches a list of "EX|TR". An empty
                // piece matches any list.
                string[] strALTypes = hint.Split('|');
                foreach(string strType  in strALTypes)
                {
                    if(_strAutoLaunchTypes.Contains(strType))
                    {
                        // The first match opens the alert tool once on the UI thread and stops
                        // checking.
                        DispatcherHelper.UIDispatcher.BeginInvoke((Action)(() => { OpenAlertWindow(ALERT); }));
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Adds only growth in the total to UpdatedAlertCount, then moves the baseline to the new
        /// total. Example: baseline 10, reply 13 adds 3 and sets baseline 13; a later reply of 11
        /// adds nothing and sets baseline 11.
        /// </summary>
        private void SetUpdatedAlertCount()
        {
            if (_alertCount != -1)
            {
                string filterStr = string.Empty;
                var request = new Request<string, int>(filterStr,
                    (response) =>
                    {
                        if (response.Result > _alertCount)
                        {
                            UpdatedAlertCount = UpdatedAlertCount + (response.Result - _alertCount);
                        }
                        _alertCount = response.Result;
                    });
                request.Invoke(_alertService);
            }
        }

        /// <summary>
        /// Resets popup settings to defaults, then requests all fifteen alert-popup values as one
        /// '|' separated string and caches them when the reply arrives.
        /// </summary>
        void SetPopupNotificationStyle()
        {
            try
            {
                if (_preferenceService == null)
                {
                    Logger.Error(MethodBase.GetCurrentMethod(), "SetPopupNotificationStyle Prefernence Servivce not available");
                    return;
                }
                // Defaults used until the reply arrives or if it is empty or malformed: popups on,
                // 5 delay, 10 windows, 25 transparency.
                _isPopupEnabled = true;
                _popupDelay = 5;
                _popupMaxWindows = 10;
                _popupTransparancy = 25;
                PreferenceRequest request = new PreferenceRequest()
                {
                    Key = "TRDCNFRM|MRGNCAL|PRCETRG|ACCTACT|CORPACTN|LEGALMSG|FIXDACTN|NEWIPO|DWNLDERR|PRODINF|CASHMGMT|SHOWPOPUP|POPDELAY|MAXQUANTITY|TRANSPARANCY",
                    PreferenceName = C_PREF_ALERTS_POPUP
                };
                var response = new Request<PreferenceRequest, string>(request,
                    (result) => 
                    {
                    // An empty reply keeps the defaults and leaves the tool indices unchanged.
                    if (string.IsNullOrEmpty(result.Result))
                    {
                        Logger.Debug(MethodBase.GetCurrentMethod(), "SetPopupNotificationStyle GetPreferencesAsStrings Empty Buffer !!!!! - ");
                        return ;
                    }
                    
                    string requestedKeys = "TRDCNFRM|MRGNCAL|PRCETRG|ACCTACT|CORPACTN|LEGALMSG|FIXDACTN|NEWIPO|DWNLDERR|PRODINF|CASHMGMT|SHOWPOPUP|POPDELAY|MAXQUANTITY|TRANSPARANCY";
                    string[] prefKeys = requestedKeys.Split('|');
                    string[] prefValues = result.Result.Split('|');

                    // The reply must have one value per requested key; a count mismatch discards
                    // the whole reply.
                    if (prefValues.Length != prefKeys.Length)
                    {
                        Logger.Debug(MethodBase.GetCurrentMethod(), "SetPopupNotificationStyle GetPreferencesAsStrings prefValues.Lenght != prefKeys.Length - ");
                        return ;
                    }
                    // Cleared before parsing; a non-numeric value makes int.Parse throw and leaves
                    // only the indices parsed before it.
                    _launchAlertToolIds.Clear();
                    for (int i = 0; i < prefValues.Length; i++)
                    {
                        // With fifteen keys, positions 0 to 10 are tool indices stored in pop_
                        // order; positions 11 to 14 are matched by key name.
                        if (i < (prefKeys.Length - 4))
                        {
                            _launchAlertToolIds.Add(int.Parse(prefValues[i]));
                        }
                        else if (prefKeys[i] == CB_SHOWPOPUP)
                        {
                            // Only "1" enables popups; any other value disables them.
                            _isPopupEnabled = (prefValues[i] == "1") ? true : false;
                        }
                        else if (prefKeys[i] == CB_POPUPDELAY)
                        {
                            _popupDelay = int.Parse(prefValues[i]);
                            // Delay, window limit and transparency are passed to PopupManager as
                            // soon as each is parsed.
                            _popupManager.SetDelay(_popupDelay);
                        }
                        else if (prefKeys[i] == CB_MAXPOPUPQ)
                        {
                            _popupMaxWindows = int.Parse(prefValues[i]);
                            _popupManager.SetMaxWindows(_popupMaxWindows);
                        }
                        else if (prefKeys[i] == CB_TRANSPARANCY)
                        {
                            _popupTransparancy = int.Parse(prefValues[i]);
                            _popupManager.SetTransparency(_popupTransparancy);
                        }
                    }
                });
                response.Invoke(_preferenceService);
            }
            catch (Exception ex)
            {
                Logger.Error(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Reads three single values from the alerts preference table with separate requests: sound
        /// style, auto-launch types and whether the sound loops.
        /// </summary>
        void SetAlertNotificationStyle()
        {
            try
            {
                if (_preferenceService == null)
                {
                    Logger.Error(MethodBase.GetCurrentMethod(), "SetAlertsNotificationStyle Prefernence Servivce not available");
                    return;
                }
                // Mute until the reply arrives; an empty reply leaves it muted.
                _alertsSoundStyle = 0;
                PreferenceRequest request = new PreferenceRequest(){Key = CB_NOTIFICATIONTYPE,PreferenceName = C_PREF_ALERTS};
                var response = new Request<PreferenceRequest, string>(request,
                    (result) => 
                    {
                        Logger.Debug(MethodBase.GetCurrentMethod(), string.Format("{0}->{1}", CB_NOTIFICATIONTYPE, result.Result));
                        if (!string.IsNullOrEmpty(result.Result))
                        {
                            _alertsSoundStyle = int.Parse(result.Result);
                        }
                        
                    });
                response.Invoke(_preferenceService);

                PreferenceRequest request1 = new PreferenceRequest() { Key = CB_AUTOLAUNCHTYPES, PreferenceName = C_PREF_ALERTS };
                var response1 = new Request<PreferenceRequest, string>(request1,
                    (result) =>
                    {
                        Logger.Debug(MethodBase.GetCurrentMethod(), string.Format("{0}->{1}", CB_AUTOLAUNCHTYPES, result.Result));
                        // Stored even when empty; an empty list matches only empty hint pieces in
                        // alertService_AlertsTableUpdateEvent.
                        _strAutoLaunchTypes = result.Result;
                    });
                response1.Invoke(_preferenceService);

                PreferenceRequest request2 = new PreferenceRequest() { Key = CB_PLAYONLYONCE, PreferenceName = C_PREF_ALERTS };
                var response2 = new Request<PreferenceRequest, string>(request2,
                    (result) =>
                    {
                        Logger.Debug(MethodBase.GetCurrentMethod(), string.Format("{0}->{1}", CB_PLAYONLYONCE, result.Result));
                        if (!string.IsNullOrEmpty(result.Result))
                        {
                            // "1" makes the alert sound loop; any other non-empty value plays it
                            // once, and an empty reply keeps the previous choice.
                            _playContinuous = (result.Result == "1") ? true : false;
                        }
                    });
                response2.Invoke(_preferenceService);
            }
            catch (Exception ex)
            {
                Logger.Error(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Plays the sound chosen by _alertsSoundStyle; called on a pool thread from
        /// alertService_AlertsTableUpdateEvent.
        /// </summary>
        void AlertAudioNotification()
        {
            try
            {
                switch (_alertsSoundStyle)
                {
                    case 0: //None - No Sound - Mute
                        break;
                    case 1:
                        soundPlayer.Stream = Resources.ding;
                        Play(_playContinuous);
                        break;
                    case 2:
                        soundPlayer.Stream = Resources.chimes;
                        Play(_playContinuous);
                        break;
                    case 3:
                        soundPlayer.Stream = Resources.IDR_ALERT_SOUND_3;
                        Play(_playContinuous);
                        break;
                    case 4:
                        soundPlayer.Stream = Resources.IDR_ALERT_SOUND_4;
                        Play(_playContinuous);
                        break;
                    case 5:
                        soundPlayer.Stream = Resources.IDR_ALERT_SOUND_5;
                        Play(_playContinuous);
                        break;
                    // A style outside 0 to 5 still makes a sound, using the system beep.
                    default:
                        SystemSounds.Beep.Play();
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// News sounds use their own numbering: 0 is chimes and 1 is ding, the reverse of the
        /// account-alert styles, and 2 to 4 match alert styles 3 to 5. They always play once.
        /// </summary>
        void NewsAlertAudioNotification()
        {
            try
            {
                switch (_newsPopupSound)
                {
                    case 0:
                        soundPlayer.Stream = Resources.chimes;
                        Play(false);
                        break;
                    case 1:
                        soundPlayer.Stream = Resources.ding;
                        Play(false);
                        break;
                    case 2:
                        soundPlayer.Stream = Resources.IDR_ALERT_SOUND_3;
                        Play(false);
                        break;
                    case 3:
                        soundPlayer.Stream = Resources.IDR_ALERT_SOUND_4;
                        Play(false);
                        break;
                    case 4:
                        soundPlayer.Stream = Resources.IDR_ALERT_SOUND_5;
                        Play(false);
                        break;

                    default:
                        SystemSounds.Beep.Play();
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Looping playback returns at once and keeps going until the player is stopped or given a
        /// new stream; single playback blocks the calling thread until the sound ends.
        /// </summary>
        private void Play(bool playContinuous)
        {
            if (playContinuous)
            {
                soundPlayer.PlayLooping();
            }
            else
            {
                soundPlayer.PlaySync();
            }
        }

        /// <summary>
        /// Resets news popup settings to defaults, then requests seven '|' separated values and
        /// applies each by key name when the reply arrives.
        /// </summary>
        private void SetNewsPopupAlertsNotificationStyle()
        {
            try
            {
                if (_preferenceService == null)
                {
                    Logger.Error(MethodBase.GetCurrentMethod(), "SetNewsPopupAlertsNotificationStyle Preference Servivce not available");
                    return;
                }
                _isEnableNewsSoundAlert = true;
                // Ding in the news numbering used by NewsAlertAudioNotification.
                _newsPopupSound = 1; //Ding
                // These three are only passed to PopupManager when parsed; they are not kept in
                // fields.
                int newsPopupMaxWindows = 10;
                int newsPopupDelay = 5;
                _isNewsPopupEnabled = true;
                int newsPopupTransparancy = 25;

                PreferenceRequest request = new PreferenceRequest()
                {
                    Key = "ALERTLINK|ENABLESOUNDALERT|QUANTITY|PLAYSOUND|POPDELAY|SHOWPOPUP|TRANSPARANCY",
                    PreferenceName = C_SN_PREF_NEWSALERTS_POPUP
                };
                var response = new Request<PreferenceRequest, string>(request,
                (result) =>
                {
                    if (string.IsNullOrEmpty(result.Result))
                    {
                        Logger.Debug(MethodBase.GetCurrentMethod(), "SetNewsPopupAlertsNotificationStyle GetPreferencesAsStrings Empty Buffer !!!!! - ");
                        return;
                    }

                    string toolkeys = "ALERTLINK|ENABLESOUNDALERT|QUANTITY|PLAYSOUND|POPDELAY|SHOWPOPUP|TRANSPARANCY";
                    string[] prefKeys = toolkeys.Split('|');
                    string[] prefValues = result.Result.Split('|');

                    // As with the alert-popup buffer, one value per key is required or the reply
                    // is ignored.
                    if (prefValues.Length != prefKeys.Length)
                    {
                        Logger.Debug(MethodBase.GetCurrentMethod(), "SetNewsPopupAlertsNotificationStyle GetPreferencesAsStrings prefValues.Lenght != prefKeys.Length - ");
                        return;
                    }
                    for (int i = 0; i < prefValues.Length; i++)
                    {
                        if (prefKeys[i] == SN_ALERTLINK)
                        {
                            // The link value is handed to PopupManager as it arrives, without
                            // parsing.
                            _popupManager.SetNewsAlertLink(prefValues[i]);
                        }
                        else if (prefKeys[i] == SN_ENABLENEWSSOUNDALERT)
                        {
                            _isEnableNewsSoundAlert = (prefValues[i] == "1") ? true : false;
                        }
                        else if (prefKeys[i] == SN_QUANTITY)
                        {
                            newsPopupMaxWindows = int.Parse(prefValues[i]);
                            _popupManager.SetNewsMaxWindows(newsPopupMaxWindows);
                        }
                        else if (prefKeys[i] == SN_PLAYSOUND)
                        {
                            _newsPopupSound = int.Parse(prefValues[i]);
                        }
                        else if (prefKeys[i] == SN_POPUPDELAY)
                        {
                            newsPopupDelay = int.Parse(prefValues[i]);
                            _popupManager.SetNewsDelay(newsPopupDelay);
                        }
                        else if (prefKeys[i] == SN_SHOWPOPUP)
                        {
                            _isNewsPopupEnabled = (prefValues[i] == "1") ? true : false;
                        }
                        else if (prefKeys[i] == SN_TRANSPARANCY)
                        {
                            newsPopupTransparancy = int.Parse(prefValues[i]);
                            _popupManager.SetNewsTransparency(newsPopupTransparancy);
                        }
                    }
                });
                response.Invoke(_preferenceService);
            }
            catch (Exception ex)
            {
                Logger.Error(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Serves both headline popup and headline update events. Headlines already marked as shown
        /// are skipped; otherwise sound and popup are each controlled by their own preference.
        /// </summary>
        private void newsServiceEvent_NewsHeadlinePopupEvent(NewsRequest newsRequest)
        {
            try
            {
                if (!newsRequest.IsAlertShown)
                {
                    if (_isEnableNewsSoundAlert)
                    {
                        // Off the calling thread because NewsAlertAudioNotification plays with
                        // PlaySync.
                        ThreadPool.QueueUserWorkItem(temp => { NewsAlertAudioNotification(); });

                    }
                    if (_isNewsPopupEnabled)
                    {
                        DispatcherHelper.UIDispatcher.BeginInvoke((Action)(() => { _popupManager.ShowNewsPopup(newsRequest); }));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Opens the story view only for replies to a story request made from a popup; other story
        /// updates are ignored here.
        /// </summary>
        private void newsServiceEvent_NewsStoryUpdateEvent(NewsRequest newsRequest)
        {
            try
            {
                if (newsRequest.Requestor == "FROM_POPUP")
                {
                    Context localContext = new Context();
                    // The view reads these named entries from the context; the headline goes
                    // through PopupManager's encoding before it is stored.
                    localContext["NEWS_STORY_POPUP"] = "Y";
                    localContext["SYMBOL"] = newsRequest.SymbolList;
                    localContext["STORYID"] = newsRequest.StoryID;
                    localContext["STORYTEXT"] = newsRequest.NewsStory;
                    localContext["HEADLINE"] = _popupManager.GetEncodedString(newsRequest.Headline);
                    localContext["SYMBOLLIST"] = newsRequest.SymbolList;
                    localContext["NEWSTYPE"] = newsRequest.NewsType;
                    localContext["SECTORS"] = newsRequest.Sectors;
                    localContext["KEYWORDS"] = newsRequest.Keywords;
                    localContext["REQUESTOR"] = newsRequest.Requestor;
                    // Queued on the UI dispatcher because the event may arrive on another thread.
                    DispatcherHelper.UIDispatcher.BeginInvoke((Action)(() =>
                    {
                        ViewLocator.Value.AddViewEx(STORYCONTAINER, localContext, true);
                    }));
                }
            }
            catch (Exception ex)
            {
                Logger.Error(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Decides whether connections are in a state that should hide the normal alert indicator.
        /// Returns false when any of the four services has been released, such as after Dispose.
        /// </summary>
        private bool CheckCriticalAlertMode()
        {
            bool isCriticalAlert = false;
            if (_sessionService != null && _alertService != null && _quoteEvents != null && _newsService != null)
            {
                // Builds a status dump only when the assembly-load trace mask is on, to avoid the
                // string work otherwise.
                if (Logger.IsMaskEnabled(TraceMask.AssemblyLoad))
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("Session = ");
                    sb.Append(_sessionService.CurrentStatus.ToString());
                    sb.Append("     Alerts = ");
                    sb.AppendLine(_alertService.CurrentStatus.ToString());
                    sb.Append("Q:Status = ");
                    sb.Append(_quoteEvents.CurrentStatus.ToString());
                    sb.Append("  Q:Mode = ");
                    sb.Append(_quoteEvents.CurrentMode.ToString());
                    sb.Append("  Q:PrefMode = ");
                    sb.Append(_quoteEvents.PreferredMode.ToString());
                    sb.Append("    N:Status = ");
                    sb.Append(_newsService.CurrentStatus.ToString());
                    sb.Append("  N:Mode = ");
                    sb.Append(_newsService.CurrentMode.ToString());
                    sb.Append("  N:PrefMode = ");
                    sb.Append(_newsService.PreferredMode.ToString());
                    Logger.Debug(MethodBase.GetCurrentMethod(), sb.ToString());
                    sb = null;
                }

                // Critical when the session or alert service is stopped, when quotes are stopped
                // while on HTTP with NIGHTHAWK preferred, when news is stopped, or when news is
                // broken while on HTTP with NIGHTHAWK preferred.
                if (_sessionService.CurrentStatus == ConnectionStatus.Stopped ||
                    _alertService.CurrentStatus == ConnectionStatus.Stopped ||
                    (_quoteEvents.CurrentStatus == ConnectionStatus.Stopped && _quoteEvents.CurrentMode == ConnectionMode.HTTP &&
                        _quoteEvents.PreferredMode == ConnectionMode.NIGHTHAWK) ||
                        (_newsService.CurrentStatus == ConnectionStatus.Stopped ||
                            (_newsService.CurrentStatus == ConnectionStatus.Broken && _newsService.PreferredMode == ConnectionMode.NIGHTHAWK &&
                                _newsService.CurrentMode == ConnectionMode.HTTP)))
                {
                    isCriticalAlert = true;
                }
            }
            return isCriticalAlert;
        }

        #endregion

        #region Commands

        /// <summary>
        /// Bound by the view; the parameter is a view identifier for OpenAlertWindow.
        /// </summary>
        public ICommand LaunchAlert { get; set; }

        #endregion

        #region public Declerations

        /// <summary>
        /// This Property indicates number of Latest Updated Alerts.
        /// </summary>
        public int UpdatedAlertCount
        {
            get { return _updatedAlertCountField; }
            set
            {
                // HasAlerts depends on this count, so both notifications are raised together, and
                // only on a real change.
                if (_updatedAlertCountField != value)
                {
                    _updatedAlertCountField = value;
                    RaisePropertyChanged("UpdatedAlertCount");
                    RaisePropertyChanged("HasAlerts");
                }
            }
        }
        /// <summary>
        /// This Property indicates HealthStatus of New,HotAlert and NoAlert
        /// </summary>
        public bool? HasAlerts
        {
            get
            {
                // Three states: null when a connection is critical, whatever the count; otherwise
                // true when the count is above zero and false at zero or below.
                bool isCriticalAlert = CheckCriticalAlertMode();

                if (!isCriticalAlert && UpdatedAlertCount > 0)
                    return true;
                else if (!isCriticalAlert && UpdatedAlertCount <= 0)
                    return false;

                return null;
            }
            // The assigned value is ignored; setting the property only makes bindings read the
            // getter again.
            set
            {
                RaisePropertyChanged("HasAlerts");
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
        /// Runs cleanup once. When disposing is true it detaches events, releases the tool index
        /// list and disposes the sound player; _disposed is set in either case.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    UnSubscribeToEvents();
                    
                    if (_launchAlertToolIds!=null )
                    {
                        _launchAlertToolIds.Clear();
                        _launchAlertToolIds = null;
                    }
                    if(soundPlayer != null)
                    {
                        soundPlayer.Dispose();   
                    }
                }
            }
            _disposed = true;
        }

        #endregion
    }
}

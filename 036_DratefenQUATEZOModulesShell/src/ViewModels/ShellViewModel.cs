/*
 * Runs the main application window. It drives the startup and shutdown sequences through the
 * session service, and once the session reports a successful start it wires the watch list,
 * account, portfolio, layout and window configuration services, then exposes their data and
 * commands for binding. Session state transitions hold it together: SetupShell and CanClose push
 * states, and the handler subscribed in the constructor reacts to them to hook services, update
 * the title, unhook configuration changes or ask the user to reconnect. Logout, backup and relogin
 * all stop services with CanClose, set REBOOTING and run SetupShell again through StartUser, so
 * one instance serves successive sessions. Menu commands turn the clicked tool's Tag or Caption
 * into a view contract and context for the view locator.
 */
namespace Dratefen.QUATEZO.Modules.Shell.ViewModels {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Reflection;
    using System.Security;
    using System.Security.Permissions;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Dratefen.QUATEZO.Modules.Commons.Abstractions;
    using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;
    using Dratefen.QUATEZO.Modules.Commons.Extensions;
    using Dratefen.QUATEZO.Modules.Commons.Utilities;
    using Dratefen.QUATEZO.Modules.Legacy.Account.BusinessObjects;
    using Dratefen.QUATEZO.Modules.Legacy.Account.Services;
    using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
    using Dratefen.QUATEZO.Modules.Legacy.Commons.BusinessObjects;
    using Dratefen.QUATEZO.Modules.Legacy.Portfolio.BusinessObjects;
    using Dratefen.QUATEZO.Modules.Legacy.Portfolio.Services;
    using Dratefen.QUATEZO.Modules.Legacy.WatchList.Services;
    using Dratefen.QUATEZO.Modules.WealthLabPro.Services;
    using Tellevex.Kali.Common.Abstractions;
    using Tellevex.Kali.Common.Sequence;
    using Tellevex.Kali.Common.Service;
    using Tellevex.Kali.Common.Util;
    using Infragistics.Controls.Menus;
    using Infragistics.Windows.Ribbon;
    using Microsoft.Win32;
    using MvvmFoundation.Wpf;
    using Symbol = Tellevex.Kali.Common.Service.Symbol;
    using System.Windows.Data;

    /// <summary>
    /// Shell View Model
    /// </summary>
    [Export]
    public class ShellViewModel : ObservableObject, IDisposable {
        #region Constants
        /// <summary>
        /// Registry key under the local machine hive that SetJavaHome reads when JAVA_HOME is unset
        /// or empty.
        /// </summary>
        private const string C_REG_ATNG = @"SOFTWARE\Dratefen Investments\AT-NG";

        /// <summary>
        /// Value name read from that key; its data becomes the process JAVA_HOME.
        /// </summary>
        private const string C_REG_APPDIR = "APPSYSDIR";
        /// <summary>
        /// Property name that, when raised by a tool window, makes ToolWindow_PropertyChanged
        /// refresh the tools-in-use view.
        /// </summary>
        private const string ShortTitle = "ShortTitle";
        /// <summary>
        /// Preference table and key pairs read by CheckTickerVisibility and
        /// CheckQuickBalanceVisibility; PreferenceSettingsChanged matches the table names to
        /// re-read them.
        /// </summary>
        private const string TICKER_PREF_NAME = "TickerPrefs";
        private const string QUICKBALANCE_PREF_NAME = "QuickBalancePreferences";
        private const string TICKER_PREF_SHOW_KEY = "ShowByDefaultForRB";
        private const string QUICKBALANCE_PREF_SHOW_KEY = "ShowByDefault";
        /// <summary>
        /// Value that turns a bar on, compared ignoring case; any other value, including empty,
        /// turns it off.
        /// </summary>
        private const string PREF_KEY_YES = "yes";
        private const string PREF_KEY_NO = "no";
        /// <summary>
        /// Preference table and key consulted by EndShell to decide whether closing asks for
        /// confirmation.
        /// </summary>
        private const string GENERALPREF_NAME = "GeneralPreferences";
        private const string CONFIRM_CLOSE_KEY = "ConfirmClose";
        /// <summary>
        /// Seed formats for the watch list view; in the portfolio format both placeholders are {0},
        /// so PORT_ID and ACCT_NUM receive the same account number.
        /// </summary>
        private const string WATCHLISTS_ACCOUNTS_POSITIONS = "ACCT_NUM={0}&REQUEST_TYPE=ACCOUNT";
        private const string WATCHLISTS_PORTFOLIO_POSITIONS = "PORT_ID={0}&ACCT_NUM={0}&REQUEST_TYPE=PORTFOLIO";
        /// <summary>
        /// Preference table and key holding custom chart names joined by '&amp;', read by
        /// GetCustomCharts.
        /// </summary>
        private const string CHARTMULTIPREFERENCES = "ChartMultiPreferences";
        private const string CHARTNAMES = "CHART_NAMES";
        /// <summary>
        /// View contract names passed to ViewLocator by LoadRealizedProfitLoss, chosen by the
        /// account service's reply.
        /// </summary>
        private const string CLOSED_POSITION_URL = "CLOSED_POSITION_URL";
        private const string CLOSED_POSITION_RETIRMENT_URL = "CLOSED_POS_RETR_URL";

        #endregion

        #region Private
        /// <summary>
        /// Backing field for ApplicationConfigModel; its DTOptedIn changes drive layout filtering.
        /// </summary>
        private UserConfiguration _applicationConfigModel;
        /// <summary>
        /// Resolved only in ShellClose, where its Logout runs before the application shuts down.
        /// </summary>
        private Lazy<IDataEngineService> _dataEngineServices;
        /// <summary>
        /// Set from ViewLocator.ViewsInUse at startup; the ToolsInUse setter moves the
        /// CollectionChanged handler between the old and new collections.
        /// </summary>
        private ObservableCollection<UserControl> _toolsInUse;
        private bool disposed;
        private WindowState _shellWindowState;
        private ApplicationProperties _applicationProperties;
        private IWindowConfigService _windowConfigService;
        /// <summary>
        /// Backs IsEnabledMakeDefaultLayout: false right after construction and after
        /// SetAsDefaultLayout, otherwise the negation of the shown layout's IsDefault.
        /// </summary>
        private bool _isEnabledMakeDefaultLayout;
        private IPreferenceService _preferenceService;
        private ISessionService _sessionService;
        private bool _isQuickBalanceBarVisible;
        private bool _isTickerBarVisible;
        private IWatchListService _watchListService;
        private IAccountService _accountService;
        private IPortfolioService _portfolioService;
        /// <summary>
        /// Rebuilt by UpdateLayoutProperties as the display list of layouts, with separator entries
        /// between type groups.
        /// </summary>
        private ObservableCollection<LayoutProperties> _layoutPropertiesCollection;
        /// <summary>
        /// Chart names split from the CHART_NAMES preference; stays null until a non-empty
        /// preference value arrives.
        /// </summary>
        private List<string> _customCharts;
        #endregion

        #region Imports
        /// <summary>
        /// Shared context whose Symbols collection decides IsResearchEnabled; the startup handler
        /// creates that collection when it is null.
        /// </summary>
        [Import]
        private Context GlobalContext { get; set; }
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Import ApplicationConfig when ViewModel is created
        /// </summary>
        /// <param name="applicationConfigModel">ApplicationConfig imported</param>
        /// <param name="sessionService">session service</param>
        /// <param name="watchlistService">watchlist service</param>
        /// <param name="preferenceService">Preference Service</param>
        /// <param name="accountService">account service</param>
        /// <param name="portfolioService">portfolio service</param>
        /// <param name="windowConfigService">Window Config Service</param>
        /// <param name="dataEngineServices">Dataengine preferences</param>
        [ImportingConstructor]
        public ShellViewModel(UserConfiguration applicationConfigModel, ISessionService sessionService, IPreferenceService preferenceService, Lazy<IWatchListService> watchlistService, Lazy<IAccountService> accountService, Lazy<IPortfolioService> portfolioService, Lazy<IWindowConfigService> windowConfigService, Lazy<IDataEngineService> dataEngineServices) {
            // Only the configuration, session and preference services are used at once; the lazily
            // supplied watch list, account, portfolio and window configuration services are
            // captured by the session handler below and resolved only when the session reaches
            // STARTUPSUCEEDED.
            this.ApplicationConfigModel = applicationConfigModel;
            this._sessionService = sessionService;

            this._dataEngineServices = dataEngineServices;
            this.AppProperties = new ApplicationProperties();

            //The next several lines associate the ICommands to the relay commands defined below this.
            this.ShellLoadedCommand = new RelayCommand(this.SetupShell);
            // Each command forwards to a method of this class; the object-typed handlers accept
            // ButtonTool or ToolMenuItem senders and ignore anything else.
            this.EndCommand = new RelayCommand(this.EndShell);
            this.LaunchControl = new RelayCommand<string>(this.AddContentPane);
            this.ReuseControl = new RelayCommand<string>(this.ReuseContentPane);
            this.ModalControl = new RelayCommand<string>(this.AddModalPane);
            this.ModelessControl = new RelayCommand<string>(this.AddModalessPane);
            this.ChangeUserControl = new RelayCommand<string>(this.ChangeUser);
            this.CustomizeLayoutCommand = new RelayCommand<string>(param => this.CustomizeLayout(param));
            this.SaveLayoutCommand = new RelayCommand(this.SaveLayout);
            this.DeleteLayoutCommand = new RelayCommand(this.DeleteLayout);
            this.SetAsDefaultLayoutCommand = new RelayCommand(this.SetAsDefaultLayout);
            this.TileLayoutCommand = new RelayCommand(this.TileLayout);
            this.ToolsInUseClickCommand = new RelayCommand<ItemClickedEventArgs>(this.OnToolsInUseClicked);
            this.MinimizeWindowCommand = new RelayCommand(this.Minimize);
            this.MaximizeWindowCommand = new RelayCommand(this.Maximize);
            this.RestoreWindowCommand = new RelayCommand(this.Restore);
            this.CustomWatchListCommand = new RelayCommand<object>(param => this.LoadCustomWatchList(param));
            this.CustomAccountCommand = new RelayCommand<object>(param => this.LoadCustomPositionsWatchlists(param));
            this.DynamicLinkCommand = new RelayCommand<object>(param => this.ViewDynamicResearchLink(param));
            this.LaunchWlpCommand = new RelayCommand(this.LaunchWlp);
            this.CustomLayoutCommand = new RelayCommand<object>(param => this.LoadCustomLayout(param));
            this.CustomChartCommand = new RelayCommand<object>(param => this.LoadCustomChart(param));
            this.RealizedProfitLossCommand = new RelayCommand<object>(param => this.LoadRealizedProfitLoss(param));
            this.BackupPreferencesCommand = new RelayCommand<string>(this.BackupRestorePreferences);
            this.BackupDataCommand = new RelayCommand<string>(this.BackupRestoreData);

            this._preferenceService = preferenceService;
            // Re-reads ticker, quick balance or chart preferences whenever the service reports
            // that one of those tables was set.
            this._preferenceService.PreferenceTableSetEvent += PreferenceSettingsChanged;
            this.IsEnabledMakeDefaultLayout = false;
            // JAVA_HOME is filled in during construction, before SetupShell can run any startup
            // sequence.
            this.SetJavaHome();
            //Subscribe to the _sessionService.PropertyChanged event.
            this._sessionService.PropertyChanged += (s, e) => {
                // Only CurrentState changes matter; the branches below react to specific states
                // and ignore the rest.
                if (e.PropertyName.Equals("CurrentState")) {
                    // STARTED and REBOOTING both change what CurrentUserTitle returns, since it is
                    // blank while rebooting.
                    if (_sessionService.CurrentState == ApplicationState.STARTED || _sessionService.CurrentState == ApplicationState.REBOOTING) {
                        this.RaisePropertyChanged("CurrentUserTitle");
                    }
                    else if (_sessionService.CurrentState == ApplicationState.STARTUPSUCEEDED) {
                        // Runs on each transition to STARTUPSUCEEDED, including those after
                        // StartUser restarts the session; the lambdas capture the constructor's
                        // Lazy arguments, and Lazy.Value returns the same instance every time
                        // after the first.
                        if (watchlistService != null) {
                            this.WatchListService = watchlistService.Value;
                            this.WatchListService.PropertyChanged += (senderobject, eventargsobject) => {
                                // Re-raising WatchListService makes bound menus reread its watch
                                // lists.
                                if (eventargsobject.PropertyName.Equals("WatchLists")) {
                                    this.RaisePropertyChanged("WatchListService");
                                }
                            };
                        }
                        if (accountService != null) {
                            this.AccountService = accountService.Value;
                            if (this.AccountService.Accounts != null) {
                                // Account changes affect both the combined account list and the
                                // closed positions list, so both are re-announced.
                                this.AccountService.Accounts.CollectionChanged += (sender, eventArgs) => {
                                    this.RaisePropertyChanged("CustomAccounts");
                                    this.RaisePropertyChanged("ClosedPositions");
                                };
                            }
                        }
                        if (portfolioService != null) {
                            this.PortfolioService = portfolioService.Value;
                            if (this.PortfolioService.Portfolios != null) {
                                // Portfolios only feed CustomAccounts, so ClosedPositions is not
                                // raised here.
                                this.PortfolioService.Portfolios.CollectionChanged += (sender, eventArgs) => {
                                    this.RaisePropertyChanged("CustomAccounts");
                                };
                            }
                        }
                        // Records a usage event through the preference service; the result is not
                        // used.
                        this.RBClickTrack(UsageTrackingKey.QUATEZO_NG_PNG, "");
                        CheckTickerVisibility();
                        CheckQuickBalanceVisibility();
                        GetCustomCharts();
                        // Binds the tools-in-use menu to the view locator's live collection, which
                        // also hooks tool window title changes through the ToolsInUse setter.
                        this.ToolsInUse = this.ViewLocator.ViewsInUse;
                        // The layout collection subscription is queued on the UI dispatcher, while
                        // LoadLayouts below runs right away on the current thread.
                        DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() => {
                            if (_layoutService != null) {
                                _layoutService.Value.LayoutProperties.CollectionChanged += (sender, eventArgs) => {
                                    RefreshLayouts();
                                };
                            }
                        }));
                        _layoutService.Value.LoadLayouts();
                        if (windowConfigService != null) {
                            this.WindowConfigService = windowConfigService.Value;
                        }
                        // Subscribed here and removed in the STOPPINGSERVICES branch, which
                        // CanClose enters before any shutdown sequence runs.
                        this.ApplicationConfigModel.PropertyChanged += new PropertyChangedEventHandler(ApplicationConfigModel_PropertyChanged);
                        // Creating an empty collection when none exists lets the subscription
                        // below attach, so IsResearchEnabled is re-evaluated on every symbol
                        // change.
                        if (GlobalContext.Symbols == null) {
                            GlobalContext.Symbols = new ObservableCollection<Symbol>();
                        }
                        GlobalContext.Symbols.CollectionChanged += (sender, eventArgs) => {
                            RaisePropertyChanged("IsResearchEnabled");
                        };
                    }
                    else if (_sessionService.CurrentState == ApplicationState.STOPPINGSERVICES) {
                        // Detaches the DTOptedIn handler while services stop; removing a newly
                        // built delegate works because delegate equality compares target and
                        // method.
                        this.ApplicationConfigModel.PropertyChanged -= new PropertyChangedEventHandler(ApplicationConfigModel_PropertyChanged);
                    }
                    else if (_sessionService.CurrentState == ApplicationState.LoginRequired) {
                        // The reconnect dialog is modal, so it is queued on the UI dispatcher
                        // instead of running inside the state change notification.
                        DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() => {
                            CheckLoginRequired();
                        }));
                    }
                }

            };
            // Starts maximized; Maximize, Minimize and Restore change this same property.
            this.AppProperties.WindowState = WindowState.Maximized;
            this.RaisePropertyChanged("AppProperties");
        }
        #endregion

        /// <summary>
        /// Fills JAVA_HOME for this process from the registry only when the variable is unset or
        /// empty; a missing key or value leaves it untouched.
        /// </summary>
        private void SetJavaHome() {
            var javaHomeEnv = Environment.GetEnvironmentVariable("JAVA_HOME");
            if (String.IsNullOrEmpty(javaHomeEnv)) {
                //Get the installation path from Registry Key.
                var rk = Registry.LocalMachine.OpenSubKey(C_REG_ATNG);
                if (rk != null) {
                    //Get the value for the key specified.
                    var appSysDir = rk.GetValue(C_REG_APPDIR);
                    if (appSysDir != null) {
                        // The two-argument SetEnvironmentVariable sets process scope only, so the
                        // machine and user environments are not changed.
                        Environment.SetEnvironmentVariable("JAVA_HOME", appSysDir.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Handles LoginRequired: shows the reconnect window, and if that fails asks whether to
        /// exit; answering No gives one more reconnect attempt. Shutting down here means running
        /// CanClose, whose result is ignored, then rebooting the session through StartUser, which
        /// runs the startup sequence again rather than exiting the process.
        /// </summary>
        private void CheckLoginRequired() {
            var reLogInView = ClassFactory.CreateInstance<Window>("Dratefen.QUATEZO.Modules.Login.Views.ReconnectView");
            // ShowModalTool returns a nullable result; a window closed without one counts as
            // false.
            var bRelogin = reLogInView.ShowModalTool(new Context()) == true;
            if (!bRelogin) {
                bool isAppShutDownToBeDone = false;
                if (MessageBoxEx.Show("You need to login to proceed using Dratefen Active Trader Pro. Would you like to exit current session?", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No) {
                    // A fresh window instance is created for the second attempt, because a WPF
                    // window that has been shown and closed cannot be shown again.
                    reLogInView = ClassFactory.CreateInstance<Window>("Dratefen.QUATEZO.Modules.Login.Views.ReconnectView");
                    if (reLogInView.ShowModalTool(new Context()) != true) {
                        isAppShutDownToBeDone = true;
                    }
                }
                else {
                    isAppShutDownToBeDone = true;
                }
                if (isAppShutDownToBeDone) {
                    _logger.Info(MethodBase.GetCurrentMethod(), "ReLogin cancelled. Closing current session");
                    // Set before CanClose, as in SetupShell and ShowBackupView, so the shutdown
                    // sequence sees the flag.
                    _sessionService.ByPassBackupPrompt = true;
                    CanClose();
                    _sessionService.SetState(ApplicationState.REBOOTING);
                    StartUser();
                }
            }
        }
        /// <summary>
        /// When DTOptedIn changes the layout list is rebuilt. On opting out, the current layout is
        /// checked for views matching either of two directed-trading contract names; if any are
        /// present, the first listed layout with a Type is loaded and made default, or a new empty
        /// layout when none exists, otherwise matching open views are removed one by one.
        /// </summary>
        void ApplicationConfigModel_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName.Equals("DTOptedIn")) {
                RefreshLayouts();
                if (!ApplicationConfigModel.DTOptedIn && _layoutService.Value.CurrentLayout != null) {
                    // Counted on the thread raising the change; the steps that touch views are
                    // queued to the UI dispatcher.
                    var dtViewCount = _layoutService.Value.CurrentLayout.Properties.Contents.Where(
                        wp => wp.ContractName.Equals("Dratefen.QUATEZO.Modules.Legacy.DirectedTrading") || wp.ContractName.Equals("DIRECTTRADE")).Count();
                    DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() => {
                        if (dtViewCount > 0) {
                            // LayoutPropertiesCollection was just rebuilt by RefreshLayouts, which
                            // leaves out layouts holding directed-trading views.
                            var defaultLayout = LayoutPropertiesCollection.Where(layoutProps => (layoutProps.Type != null)).FirstOrDefault();
                            if (defaultLayout != null) {
                                _layoutService.Value.AddLayout(defaultLayout);
                                this.SetAsDefaultLayout();
                            }
                            else {
                                var newLayout = new LayoutProperties();
                                _layoutService.Value.AddLayout(newLayout);
                            }
                        }
                        else {
                            if (ViewLocator.ViewsInUse.Count > 0) {
                                // A throwaway instance is created only for its runtime type,
                                // compared against each view in use; the matches are copied with
                                // ToList before deleting so the loop does not walk a collection
                                // that DeleteUIComponent may change.
                                var uctrl = ClassFactory.CreateInstance<UserControl>("Dratefen.QUATEZO.Modules.Legacy.DirectedTrading");
                                var clist = ViewLocator.ViewsInUse.Where(uc => uc.GetType().Equals(uctrl.GetType())).ToList();
                                foreach (var c in clist) {
                                    _layoutService.Value.DeleteUIComponent(c);
                                }
                                uctrl = null;
                            }
                        }
                    }));
                }
            }
        }
        /// <summary>
        /// Called by PreferenceTableSetEvent with the table name; names other than the three
        /// checked are ignored.
        /// </summary>
        void PreferenceSettingsChanged(string preferenceName) {
            if (preferenceName == TICKER_PREF_NAME) {
                CheckTickerVisibility();
            }
            if (preferenceName == QUICKBALANCE_PREF_NAME) {
                CheckQuickBalanceVisibility();
            }
            if (preferenceName == CHARTMULTIPREFERENCES) {
                GetCustomCharts();
            }
        }
        /// <summary>
        /// Sends a click-tracking request to the preference service; the return value is true
        /// unless the callback has set the result by the time Invoke returns.
        /// </summary>
        private bool RBClickTrack(UsageTrackingKey keyToTrack, string details) {
            var retVal = true;
            var newRequest = new Request<ClickTrackRequest, bool>(new ClickTrackRequest() { KeyToTrack = keyToTrack, Details = details },
                result => {
                    retVal = result.Result;
                });
            newRequest.Invoke(_preferenceService);
            return retVal;
        }
        /// <summary>
        /// Shows the ticker bar only when the ShowByDefaultForRB value equals yes ignoring case, so
        /// YES or Yes count; empty, null or any other value hides it.
        /// </summary>
        private void CheckTickerVisibility() {
            var newRequest = new Request<PreferenceRequest, string>(new PreferenceRequest { Key = TICKER_PREF_SHOW_KEY, PreferenceName = TICKER_PREF_NAME },
                resPref => {
                    if (!string.IsNullOrEmpty(resPref.Result) && resPref.Result.Equals(PREF_KEY_YES, StringComparison.InvariantCultureIgnoreCase)) {
                        IsTickerBarVisible = true;
                    }
                    else {
                        IsTickerBarVisible = false;
                    }
                });
            newRequest.Invoke(_preferenceService);
        }
        /// <summary>
        /// Same rule as CheckTickerVisibility, for the QuickBalancePreferences table and
        /// ShowByDefault key.
        /// </summary>
        private void CheckQuickBalanceVisibility() {
            var newRequest = new Request<PreferenceRequest, string>(new PreferenceRequest { Key = QUICKBALANCE_PREF_SHOW_KEY, PreferenceName = QUICKBALANCE_PREF_NAME },
                resPref => {
                    if (!string.IsNullOrEmpty(resPref.Result) && resPref.Result.Equals(PREF_KEY_YES, StringComparison.InvariantCultureIgnoreCase)) {
                        IsQuickBalanceBarVisible = true;
                    }
                    else {
                        IsQuickBalanceBarVisible = false;
                    }
                });
            newRequest.Invoke(_preferenceService);
        }

        /// <summary>
        /// ApplicationConfig imported that is used in updating values in the view
        /// </summary>
        public UserConfiguration ApplicationConfigModel {
            get {
                return _applicationConfigModel;
            }
            set {
                this._applicationConfigModel = value;
                this.RaisePropertyChanged("ApplicationConfigModel");
            }
        }

        #region Session services properties

        /// <summary>
        /// User Login Title
        /// </summary>
        public string CurrentUserTitle {
            get {
                String str = String.Empty;
                // Blank while rebooting or before a user is set, so the title clears between
                // sessions; otherwise just the user name.
                if (_sessionService != null && _sessionService.CurrentUser != null && _sessionService.CurrentState != ApplicationState.REBOOTING) {
                    str = string.Format("{0}", _sessionService.CurrentUser.UserName);
                }
                return str;
            }
        }

        /// <summary>
        /// Start Sequence
        /// </summary>
        [Import]
        public IStartupSequence StartupSequence { get; set; }

        /// <summary>
        /// Shutdown Sequence
        /// </summary>
        [Import]
        public IShutdownSequence ShutdownSequence { get; set; }

        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets the current Shell Window State.
        /// </summary>
        public WindowState ShellWindowState {
            get {
                return this._shellWindowState;
            }

            set {
                this._shellWindowState = value;
                this.RaisePropertyChanged("ShellWindowState");
            }
        }

        /// <summary>
        /// Gets or sets the application properties.
        /// </summary>
        /// <value>
        /// The application properties.
        /// </value>
        public ApplicationProperties AppProperties {
            get {
                return this._applicationProperties;
            }
            set {
                this._applicationProperties = value;
                this.RaisePropertyChanged("AppProperties");
            }
        }

        /// <summary>
        /// Gets or sets the view locator.
        /// </summary>
        /// <value>
        /// The view locator.
        /// </value>
        [Import]
        public IViewLocator ViewLocator { get; set; }

        /// <summary>
        /// Enables Create Layout only if user doesn't have layout equal to 20
        /// </summary>
        public bool IsCreatLayoutEnabled {
            get {
                var retVal = true;
                // Allows creating a layout while fewer than 20 exist: a count of 19 gives true, 20
                // gives false, and a null list also gives true. Reading it resolves the lazy
                // layout service.
                if (_layoutService.Value.LayoutProperties != null) {
                    retVal = _layoutService.Value.LayoutProperties.Count < 20 ? true : false;
                }

                return retVal;
            }
        }

        #endregion

        #region ICommands

        /// <summary>
        /// ICommand associated with the Shell.xaml's Loaded Event
        /// </summary>
        public ICommand ShellLoadedCommand {
            get;
            set;
        }

        /// <summary>
        /// ICommand associated with the Closed Event of Shell.xaml
        /// </summary>
        public ICommand EndCommand {
            get;
            set;
        }

        /// <summary>
        /// ICommand associated with the MouseEnter within the float layout
        /// </summary>
        public ICommand FloatLayoutMouseEnter {
            get;
            set;
        }

        /// <summary>
        /// ICommand associated with the dynamically generated launch Application Buttons.
        /// </summary>
        public ICommand LaunchControl {
            get; set;
        }

        /// <summary>
        /// ICommand associated with the dynamically generated launch Application Buttons.
        /// </summary>
        public ICommand ReuseControl {
            get; set;
        }

        /// <summary>
        /// ICommand associated with the dynamically generated launch Application Buttons.
        /// </summary>
        public ICommand ModalControl {
            get; set;
        }

        /// <summary>
        /// ICommand associated with the dynamically generated launch Application Buttons.
        /// </summary>
        public ICommand ModelessControl {
            get; set;
        }

        /// <summary>
        /// ICommand associated with the dynamically generated logout/login Application Buttons.
        /// </summary>
        public ICommand ChangeUserControl {
            get; set;
        }

        /// <summary>
        /// ICommand that is used to create and edit layouts.
        /// </summary>
        public ICommand CustomizeLayoutCommand {
            get; set;
        }

        /// <summary>
        /// ICommand associated with the dynamically generated Layout Buttons.
        /// </summary>
        public ICommand SaveLayoutCommand {
            get; set;
        }

        /// <summary>
        /// ICommand associated with the dynamically generated Layout Buttons.
        /// </summary>
        public ICommand DeleteLayoutCommand {
            get; set;
        }

        /// <summary>
        /// ICommand associated with the dynamically generated Layout Buttons.
        /// </summary>
        public ICommand SetAsDefaultLayoutCommand {
            get; set;
        }

        /// <summary>
        /// ICommand associated with the dynamically generated Layout Buttons.
        /// </summary>
        public ICommand TileLayoutCommand {
            get; set;
        }

        /// <summary>
        /// ICommand associated with the Closed Event of Shell.xaml.
        /// </summary>
        public ICommand ClosingCommand {
            get; set;
        }

        /// <summary>
        /// ICommand to backup preferences.
        /// </summary>
        public ICommand BackupPreferencesCommand {
            get; set;
        }

        /// <summary>
        /// ICommand to backup settings.
        /// </summary>
        public ICommand BackupDataCommand {
            get; set;
        }

        /// <summary>
        /// ICommand associated with the dynamically generated maximize Button.
        /// </summary>
        public ICommand MaximizeWindowCommand {
            get;
            set;
        }
        void Maximize() {
            // The window state commands only change AppProperties.WindowState; the bound view
            // applies it.
            AppProperties.WindowState = WindowState.Maximized;
        }

        /// <summary>
        /// ICommand associated with the dynamically generated minimize Button.
        /// </summary>
        public ICommand MinimizeWindowCommand {
            get;
            set;
        }
        void Minimize() {
            AppProperties.WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// ICommand associated with the dynamically generated restore Button.
        /// </summary>
        public ICommand RestoreWindowCommand {
            get;
            set;
        }
        void Restore() {
            AppProperties.WindowState = WindowState.Normal;
        }

        #endregion

        #region Setup and Teardown

        /// <summary>
        /// Performs model setup if enough data is there to execute the startup sequence for the application.
        /// </summary>
        public void SetupShell() {
            // Pushes READY_TO_START and STARTING, runs the startup sequence, then reports STARTED
            // whatever the outcome; STARTUPSUCEEDED, which makes the constructor's handler wire
            // services, follows only on success. Failure is treated as a cancelled login and the
            // shell closes with bForced true.
            _sessionService.SetState(ApplicationState.READY_TO_START);
            _sessionService.SetState(ApplicationState.STARTING);
            bool isStartupSucceeded = this.StartupSequence.Invoke();
            _sessionService.SetState(ApplicationState.STARTED);
            if (isStartupSucceeded) {
                _sessionService.SetState(ApplicationState.STARTUPSUCEEDED);
            }
            else {
                // CurrentItem names the step where the sequence stopped, logged for diagnosis.
                if (this.StartupSequence != null && this.StartupSequence.CurrentItem != null) {
                    _logger.Debug(MethodBase.GetCurrentMethod(), "Start sequence failed in - " + this.StartupSequence.CurrentItem.ToString());
                }
                _logger.Info(MethodBase.GetCurrentMethod(), "Login cancelled. Prepare to shutdown");
                _sessionService.ByPassBackupPrompt = true;
                // Forced closing still runs CanClose first but shuts down even if the shutdown
                // sequence fails.
                ShellClose(true);
            }
        }

        /// <summary>
        /// Determines whether this shell can close and invokes the application shutdown sequence.
        /// </summary>
        /// <returns>True if the shutdown sequence was successful, otherwise false.</returns>
        public bool CanClose() {
            var retVal = true;
            // STOPPINGSERVICES is raised on every call, which unhooks the configuration handler;
            // with no shutdown sequence the method returns true and STOPPING and STOPPED are
            // skipped.
            _sessionService.SetState(ApplicationState.STOPPINGSERVICES);
            if (this.ShutdownSequence != null) {
                _sessionService.SetState(ApplicationState.STOPPING);
                _logger.Debug(MethodBase.GetCurrentMethod(), "Begin shutdown sequence");
                retVal = this.ShutdownSequence.Invoke();
                _sessionService.SetState(ApplicationState.STOPPED);
            }

            return retVal;
        }

        /// <summary>
        /// Determines what state the shell should leave in (shutdown, restart, etc.).
        /// </summary>
        public void EndShell() {
            // Reads GeneralPreferences/ConfirmClose: only the value false, ignoring case, skips
            // confirmation; any other value, including empty, shows a Yes/No prompt defaulting to
            // No. Closing then goes through ShellClose without forcing, so a failed shutdown
            // sequence still cancels it.
            var newRequest = new Request<PreferenceRequest, string>(new PreferenceRequest { Key = CONFIRM_CLOSE_KEY, PreferenceName = GENERALPREF_NAME },
                resPref => {
                    var canClose = true;
                    if (!string.IsNullOrEmpty(resPref.Result) && resPref.Result.Equals("false", StringComparison.InvariantCultureIgnoreCase)) {
                        canClose = false;
                    }
                    if (canClose) {
                        canClose = (MessageBoxEx.Show("Are you sure you want to close Dratefen Active Trader Pro?", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes);
                    }
                    else {
                        canClose = true;
                    }
                    if (canClose) {
                        ShellClose();
                    }
                    else {
                        _logger.Info(MethodBase.GetCurrentMethod(), "User shutdown cancelled from prompt.");
                    }
                });
            newRequest.Invoke(_preferenceService);
        }
        /// <summary>
        /// CanClose is evaluated first even when bForced is true; bForced only decides whether a
        /// false result is ignored. On success the data engine logs out, the session is marked
        /// REBOOTING and the WPF application shuts down.
        /// </summary>
        private void ShellClose(bool bForced = false) {
            if (CanClose() || bForced) {
                _dataEngineServices.Value.Logout();
                this._sessionService.SetState(ApplicationState.REBOOTING);
                _logger.Debug(MethodBase.GetCurrentMethod(), "User shutdown process complete.");
                System.Windows.Application.Current.Shutdown();
            }
            else {
                _logger.Info(MethodBase.GetCurrentMethod(), "CanClose returned false. User shutdown cancelled.");
            }
        }
        #endregion

        #region Control Handling

        /// <summary>
        /// Add a ContentPane to this shell unless it already exists.
        /// </summary>
        /// <param name="name">the name of the ContentPane to activate</param>
        public void AddContentPane(string name) {
            // AddContentPane and ReuseContentPane differ only in the boolean handed to AddViewEx.
            ViewLocator.AddViewEx(name, null, true);
        }

        /// <summary>
        /// Add a ContentPane to this shell. If the recursive param is set to false, the view will be opened each time this method is called.
        /// </summary>
        /// <param name="name">the name of the ContentPane to activate</param>
        public void ReuseContentPane(string name) {
            ViewLocator.AddViewEx(name, null, false);
        }

        /// <summary>
        /// Invoke a Window as a Modal tool.
        /// </summary>
        /// <param name="name">the name of the Window to invoke</param>
        public void AddModalPane(string name) {
            // Uses AddView with the flag set, the same call ShowBackupView uses to open its view.
            ViewLocator.AddView(name, null, true);
        }

        /// <summary>
        /// Invoke a Window as a Modeless tool.
        /// </summary>
        /// <param name="name">the name of the Window to invoke</param>
        public void AddModalessPane(string name) {
            // Resolves a Window export by contract name from the composition container and shows
            // it without blocking, bypassing the view locator.
            var win = ClassFactory.Container.GetExportedValue<Window>(name);
            if (win != null) {
                win.Show();
            }
        }
        #endregion

        #region User Swap

        /// <summary>
        /// Logout with the current user and unload myself
        /// </summary>
        public void ChangeUser(string name) {
            // After confirmation, services stop and startup runs again on this same instance; if
            // CanClose returns false nothing else happens and the current session stays.
            if (MessageBoxEx.Show("You are about to logout from the current session. Are you sure you’d like to continue?",
                "Change User", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes) {
                if (CanClose()) {
                    _sessionService.SetState(ApplicationState.REBOOTING);
                    StartUser();
                }
            }
        }

        public void BackupRestorePreferences(string name) {
            // Both backup handlers confirm first, then ShowBackupView stops services, requests the
            // view named by the command parameter and restarts the session.
            if (MessageBoxEx.Show("To Backup / Restore the preferences, we have to log you out. Are you sure you’d like to continue?",
                "Backup / Restore Preferences", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes) {
                ShowBackupView(name);
            }
        }

        public void BackupRestoreData(string name) {
            if (MessageBoxEx.Show("To Backup / Restore the current session, we have to log you out. Are you sure you’d like to continue?",
                "Backup / Restore User", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes) {
                ShowBackupView(name);
            }
        }

        private void ShowBackupView(string compositionName) {
            // Set before CanClose so the shutdown sequence sees it; if CanClose returns false the
            // flag stays set and no view is requested.
            _sessionService.ByPassBackupPrompt = true;
            if (CanClose()) {
                // Requested after services stopped and before the REBOOTING state and restart.
                ViewLocator.AddView(compositionName, null, true);
                _sessionService.SetState(ApplicationState.REBOOTING);
                StartUser();
            }
        }

        private void StartUser() {
            // Two collections around WaitForPendingFinalizers reclaim objects from the ended
            // session, including those freed only after their finalizers run, before SetupShell
            // starts the next one.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            //Start back up.
            SetupShell();
        }

        #endregion

        #region Layout Services Methods
        /// <summary>
        /// Creates a new layout or edits the current layout.
        /// </summary>
        /// <param name="param">
        /// In case of editing current layout, layout name.
        /// In case of creating a new layout, empty string.
        /// </param>
        public void CustomizeLayout(string param) {
            try {
                // The same string is both the view contract passed to AddView and the
                // LayoutCustAction value in its context; any exception is logged and swallowed.
                var ctx = new Context();
                ctx["LayoutCustAction"] = param;
                ViewLocator.AddView(param, ctx, true);
            }
            catch (Exception ex) {
                _logger.Error(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Saves the current layout.
        /// </summary>
        public void SaveLayout() {
            try {
                // Save, delete and set-as-default act on CurrentLayout and do nothing when there
                // is none; exceptions are logged rather than propagated.
                if (_layoutService.Value != null) {
                    if (_layoutService.Value.CurrentLayout != null) {
                        _layoutService.Value.CurrentLayout.SaveLayout();
                    }
                }
            }
            catch (Exception ex) {
                _logger.Error(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Deletes the current layout.
        /// </summary>
        public void DeleteLayout() {
            try {
                if (_layoutService.Value != null) {
                    if (_layoutService.Value.CurrentLayout != null) {
                        // Deletes by the current layout's name.
                        _layoutService.Value.DeleteLayout(_layoutService.Value.CurrentLayout.Properties.Name);
                    }
                }
            }
            catch (Exception ex) {
                _logger.Error(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Sets as default.
        /// </summary>
        public void SetAsDefaultLayout() {
            try {
                if (_layoutService.Value != null) {
                    if (_layoutService.Value.CurrentLayout != null) {
                        // Each stored layout whose name matches the current one, ignoring case, is
                        // flagged default and every other is cleared; with Trading current,
                        // Trading becomes true and Research false. Both the list and the current
                        // layout are then saved and the make-default button is disabled.
                        for (int i = 0; i < _layoutService.Value.LayoutProperties.Count; i++) {
                            LayoutProperties lp = _layoutService.Value.LayoutProperties[i];
                            if (lp.Name.Equals(_layoutService.Value.CurrentLayout.Properties.Name, StringComparison.InvariantCultureIgnoreCase)) {
                                lp.IsDefault = true;
                                _layoutService.Value.CurrentLayout.Properties.IsDefault = true;
                            }
                            else {
                                lp.IsDefault = false;
                            }
                        }
                        _layoutService.Value.SaveLayouts();
                        _layoutService.Value.CurrentLayout.SaveLayout();
                        IsEnabledMakeDefaultLayout = false;
                    }
                }
            }
            catch (Exception ex) {
                _logger.Error(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Arranges those added tools in the current layout window.
        /// </summary>
        public void TileLayout() {
            // Resolves the layout service and tiles the current layout's components.
            _layoutService.Value.CurrentLayout.ArrangeUIComponents(LayoutOrientation.Tile);
        }
        #endregion

        #region Tools In Use Methods
        /// <summary>
        /// Gets or sets the command invoked when a tool in use is clicked.
        /// </summary>
        /// <value>
        /// The tools in use click command.
        /// </value>
        public ICommand ToolsInUseClickCommand { get; set; }

        /// <summary>
        /// Gets or sets the tools in use.
        /// </summary>
        /// <value>
        /// The tools in use.
        /// </value>
        public ObservableCollection<UserControl> ToolsInUse {
            get {
                return _toolsInUse;
            }
            set {
                // Detaching from the old collection before replacing it stops events from a
                // collection this view model no longer exposes.
                if (_toolsInUse != null) {
                    this._toolsInUse.CollectionChanged -= _toolsInUse_CollectionChanged;
                }
                this._toolsInUse = value;
                this.RaisePropertyChanged("ToolsInUse");
                if (_toolsInUse != null) {
                    this._toolsInUse.CollectionChanged += _toolsInUse_CollectionChanged;
                }
            }
        }

        /// <summary>
        /// Keeps title-change subscriptions in step with open views: a control that is an
        /// IToolWindow is hooked directly, otherwise its DataContext if that is one. Only Add and
        /// Remove actions change subscriptions.
        /// </summary>
        void _toolsInUse_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            if (e.Action == NotifyCollectionChangedAction.Add) {
                foreach (UserControl uc in e.NewItems) {
                    if (uc is IToolWindow) {
                        (uc as IToolWindow).PropertyChanged += ToolWindow_PropertyChanged;
                    }
                    else if (uc.DataContext != null && uc.DataContext is IToolWindow) {
                        (uc.DataContext as IToolWindow).PropertyChanged += ToolWindow_PropertyChanged;
                    }
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove) {
                foreach (UserControl uc in e.OldItems) {
                    if (uc is IToolWindow) {
                        (uc as IToolWindow).PropertyChanged -= ToolWindow_PropertyChanged;
                    }
                    else if (uc.DataContext != null && uc.DataContext is IToolWindow) {
                        (uc.DataContext as IToolWindow).PropertyChanged -= ToolWindow_PropertyChanged;
                    }
                }
            }
        }

        void ToolWindow_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            // Refreshing the default collection view makes the tools-in-use menu re-read titles,
            // since a title change does not alter the collection itself.
            if (e.PropertyName.Equals(ShortTitle)) {
                var view = CollectionViewSource.GetDefaultView(ToolsInUse);
                if (view != null) {
                    view.Refresh();
                }
            }
        }

        private void OnToolsInUseClicked(ItemClickedEventArgs item) {
            // The menu item header carries the UserControl itself; other headers are ignored.
            if (item.Item.Header != null && item.Item.Header is UserControl) {
                _layoutService.Value.ActivateUIComponent(item.Item.Header as UserControl);
            }
        }
        #endregion

        #region QUATEZO-Specific
        /// <summary>
        /// Whether the Ticker Bar should be visible or not.
        /// </summary>
        public bool IsTickerBarVisible {
            get {
                return _isTickerBarVisible;
            }
            set {
                // Set from preference callbacks with no change check, so each read of the
                // preference raises PropertyChanged.
                _isTickerBarVisible = value;
                this.RaisePropertyChanged("IsTickerBarVisible");
            }
        }

        /// <summary>
        /// Whether the Quick Balance Bar should be visible or not.
        /// </summary>
        public bool IsQuickBalanceBarVisible {
            get {
                return _isQuickBalanceBarVisible;
            }
            set {
                _isQuickBalanceBarVisible = value;
                this.RaisePropertyChanged("IsQuickBalanceBarVisible");
            }
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing) {
            if (!disposed) {
            }
            disposed = true;
        }  
      
        #endregion

        #region "Imports"

        /// <summary>
        /// Lazily imported layout service; it is created on first access of Value, which the
        /// startup handler triggers through LoadLayouts.
        /// </summary>
        [Import]
        private Lazy<ILayoutService> _layoutService { get; set; }

        /// <summary>
        /// Gets or sets the window config service.
        /// </summary>
        /// <value>
        /// The window config service.
        /// </value>
        public IWindowConfigService WindowConfigService {
            get {
                return _windowConfigService;
            }
            set {
                _windowConfigService = value;
                this.RaisePropertyChanged("WindowConfigService");
            }
        }

        [Import]
        private ILogger _logger { get; set; }

        #endregion

        #region Watchlist Services
        /// <summary>
        /// Gets or sets the CustomWatchList.
        /// </summary>
        /// <value>
        /// The CustomWatchList.
        /// </value>
        public ICommand CustomWatchListCommand {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the watch list service.
        /// </summary>
        /// <value>
        /// The Watch List service.
        /// </value>
        public IWatchListService WatchListService {
            get {
                return _watchListService;
            }
            set {
                _watchListService = value;
                this.RaisePropertyChanged("WatchListService");
            }
        }

        /// <summary>
        /// Opens a new watch list view, passing false to AddViewEx, seeded from the sender's Tag
        /// string; a missing or non-string Tag gives an empty code and nothing opens.
        /// </summary>
        private void LoadCustomWatchList(object watchlist) {
            string targetContract = "Dratefen.QUATEZO.Modules.Legacy.WatchList";
            string watchListCode = string.Empty;
            if (watchlist is ButtonTool) {
                ButtonTool b = watchlist as ButtonTool;
                watchListCode = b.Tag as string;
            }
            if (watchlist is ToolMenuItem) {
                ToolMenuItem m = watchlist as ToolMenuItem;
                watchListCode = m.Tag as string;
            }

            if (!string.IsNullOrEmpty(watchListCode)) {
                var context = new Context();
                // For a Tag of W1 the seed is ACCT_NUM=W1&REQUEST_TYPE=WL.
                context["ComSeedDict"] = "ACCT_NUM=" + watchListCode + "&REQUEST_TYPE=WL";
                ViewLocator.AddViewEx(targetContract, context, false);
            }
        }

        void ShellView_Closed(object sender, EventArgs e) {
            Dispose();
        }
        #endregion

        #region Positions
        /// <summary>
        /// Gets or sets the CustomAccount.
        /// </summary>
        /// <value>
        /// The CustomAccount.
        /// </value>
        public ICommand CustomAccountCommand {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the account service.
        /// </summary>
        /// <value>
        /// The Account List service.
        /// </value>
        public IAccountService AccountService {
            get {
                return _accountService;
            }
            set {
                _accountService = value;
                this.RaisePropertyChanged("AccountService");
            }
        }

        /// <summary>
        /// Gets or sets the portfolio service.
        /// </summary>
        /// <value>
        /// The portfolio service.
        /// </value>
        public IPortfolioService PortfolioService {
            get {
                return _portfolioService;
            }
            set {
                _portfolioService = value;
                this.RaisePropertyChanged("PortfolioService");
            }
        }

        /// <summary>
        /// Gets the list of accounts for positions.
        /// </summary>
        /// <value>
        /// The list of accounts.
        /// </value>
        public ObservableCollection<AccountBase> CustomAccounts {
            get {
                // Built fresh on every read: accounts first, then portfolios, each copied with
                // ToList; a null service or collection contributes nothing. Bindings re-read it
                // when the constructor's CollectionChanged handlers raise CustomAccounts.
                ObservableCollection<AccountBase> accounts = new ObservableCollection<AccountBase>();

                if(AccountService != null && AccountService.Accounts != null) {
                    foreach(AccountBase account in AccountService.Accounts.ToList()) {
                        accounts.Add(account);
                    }
                }
                if(PortfolioService != null && PortfolioService.Portfolios != null) {
                    foreach(AccountBase account in PortfolioService.Portfolios.ToList()) {
                        accounts.Add(account);
                    }
                }
                return accounts;
            }
        }

        /// <summary>
        /// Chooses the seed by account type: for account number A1, a PORTA account gives
        /// PORT_ID=A1&amp;ACCT_NUM=A1&amp;REQUEST_TYPE=PORTFOLIO and any other type gives
        /// ACCT_NUM=A1&amp;REQUEST_TYPE=ACCOUNT. A Tag that is not an AccountBase opens nothing.
        /// </summary>
        private void LoadCustomPositionsWatchlists(object watchlist) {
            string targetContract = "Dratefen.QUATEZO.Modules.Legacy.WatchList";
            AccountBase account = null;
            if(watchlist is ButtonTool) {
                ButtonTool b = watchlist as ButtonTool;
                account = b.Tag as AccountBase;
            }
            if(watchlist is ToolMenuItem) {
                ToolMenuItem m = watchlist as ToolMenuItem;
                account = m.Tag as AccountBase;
            }

            if(account != null) {
                string connectionString = string.Empty;
                if (account.AccountType != AccountType.PORTA) {
                    connectionString = string.Format(WATCHLISTS_ACCOUNTS_POSITIONS, account.AccountNumber);
                }
                else if (account.AccountType == AccountType.PORTA) {
                    connectionString = string.Format(WATCHLISTS_PORTFOLIO_POSITIONS, account.AccountNumber);
                }
                if(!string.IsNullOrEmpty(connectionString)) {
                    Context c = new Context();
                    c["ComSeedDict"] = connectionString;
                    ViewLocator.AddViewEx(targetContract, c, false);
                }
            }
        }
        #endregion

        #region Dynamic Research

        /// <summary>
        /// Gets or sets the dynamic research link command.
        /// </summary>
        /// <value>
        /// The DynamicLinkCommand.
        /// </value>
        public ICommand DynamicLinkCommand {
            get;
            set;
        }

        /// <summary>
        /// The sender's Tag text is used directly as the view contract name, with an empty context.
        /// </summary>
        private void ViewDynamicResearchLink(object research) {
            string researchKey = string.Empty;

            if (research is ButtonTool) {
                researchKey = (research as ButtonTool).Tag.ToString();
            }
            else if (research is ToolMenuItem) {
                researchKey = (research as ToolMenuItem).Tag.ToString();
            }
            if (!string.IsNullOrEmpty(researchKey)) {
                var context = new Context();
                ViewLocator.AddViewEx(researchKey, context, false);
            }
        }

        /// <summary>
        /// Gets the status of is research enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if enablned; otherwise, <c>false</c>.
        /// </value>
        public bool IsResearchEnabled {
            get {
                // True only when at least one symbol exists and the first symbol's ticker starts
                // with neither a period nor a hyphen; AB gives true and .AB false. The constructor
                // re-raises it on each Symbols change.
                bool status = false;
                if (GlobalContext.Symbols != null && GlobalContext.Symbols.Count > 0) {
                    status = !GlobalContext.Symbols[0].Ticker.StartsWith(".") && !GlobalContext.Symbols[0].Ticker.StartsWith("-");
                }
                return status;
            }
        }
        #endregion

        #region WealthLabPro

        [Import]
        private Lazy<IWealthLabProService> _wlpService { get; set; }
        /// <summary>
        /// Gets or sets the WLP Command.
        /// </summary>
        /// <value>
        /// The LaunchWlpCommand.
        /// </value>
        public ICommand LaunchWlpCommand {
            get;
            set;
        }
        public void LaunchWlp() {
            // Resolves the lazily imported service on first launch.
            _wlpService.Value.LaunchApplication();
        }
        #endregion

        #region Custom Layout

        /// <summary>
        /// Layout button enabability.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [enable make default layout]; otherwise, <c>false</c>.
        /// </value>
        public bool IsEnabledMakeDefaultLayout {
            get {
                return _isEnabledMakeDefaultLayout;
            }
            set {
                _isEnabledMakeDefaultLayout = value;
                this.RaisePropertyChanged("IsEnabledMakeDefaultLayout");
            }
        }

        /// <summary>
        /// Gets or sets the CustomLayout.
        /// </summary>
        /// <value>
        /// The CustomLayout.
        /// </value>
        public ICommand CustomLayoutCommand {
            get;
            set;
        }

        /// <summary>
        /// Notifies the create-layout limit and rebuilds the layout list; runs on layout collection
        /// changes and on DTOptedIn changes.
        /// </summary>
        void RefreshLayouts() {
            this.RaisePropertyChanged("IsCreatLayoutEnabled");
            UpdateLayoutProperties();
        }

        /// <summary>
        /// Loads the layout held in the sender's Tag on the UI dispatcher; separator entries built
        /// by UpdateLayoutProperties carry the name checked here and are skipped. The make-default
        /// button is enabled only if the chosen layout is not already default.
        /// </summary>
        private void LoadCustomLayout(object layout) {
            LayoutProperties lp = null;
            if (layout is ButtonTool) {
                ButtonTool b = layout as ButtonTool;
                lp = b.Tag as LayoutProperties;
            }
            if (layout is ToolMenuItem) {
                ToolMenuItem m = layout as ToolMenuItem;
                lp = m.Tag as LayoutProperties;
            }
            if (lp != null && lp.Name.CompareTo("_layoutSeperator") != 0) {
                DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() => {
                    _layoutService.Value.AddLayout(lp);
                    IsEnabledMakeDefaultLayout = !lp.IsDefault;
                }));
            }
        }

        /// <summary>
        /// Gets or sets the layout property collection.
        /// </summary>
        /// <value>
        /// The layout property collection.
        /// </value>
        public ObservableCollection<LayoutProperties> LayoutPropertiesCollection {
            get {
                return this._layoutPropertiesCollection;
            }
            set {
                this._layoutPropertiesCollection = value;
                this.RaisePropertyChanged("LayoutPropertiesCollection");
            }
        }
        
        /// <summary>
        /// Sorts layouts by Type descending and inserts a separator entry whenever the Type
        /// changes, so types B, B, A give B, B, separator, A. While DTOptedIn is false, layouts
        /// containing either directed-trading contract are left out. The whole collection is
        /// replaced rather than edited, raising one change.
        /// </summary>
        private void UpdateLayoutProperties() {
            var layoutPropertiesCollection = new ObservableCollection<LayoutProperties>();
            var previousLayoutType = string.Empty;
            foreach(var layout in _layoutService.Value.LayoutProperties.OrderByDescending(layout => layout.Type)) {
                if(!ApplicationConfigModel.DTOptedIn) {
                    var dtViewCount = layout.Contents.Where(
                        wp => wp.ContractName.Equals("Dratefen.QUATEZO.Modules.Legacy.DirectedTrading") || wp.ContractName.Equals("DIRECTTRADE")).Count();
                    if(dtViewCount > 0) {
                        continue;
                    }
                }
                // The first kept layout seeds the current type, so no separator precedes it.
                if (string.IsNullOrEmpty(previousLayoutType)) {
                    previousLayoutType = layout.Type;
                }
                if (!previousLayoutType.Equals(layout.Type)) {
                    LayoutProperties sep = new LayoutProperties();
                    sep.Name = "_layoutSeperator";
                    layoutPropertiesCollection.Add(sep);
                    previousLayoutType = layout.Type;
                }
                layoutPropertiesCollection.Add(layout);
            }
            LayoutPropertiesCollection = layoutPropertiesCollection;

            // Also re-syncs the make-default button with the shown layout.
            if (_layoutService.Value.CurrentLayout != null) {
                IsEnabledMakeDefaultLayout = !_layoutService.Value.CurrentLayout.Properties.IsDefault;
            }
        }
        #endregion

        #region Charts

        /// <summary>
        /// Gets or sets the list of custom charts.
        /// </summary>
        /// <value>
        /// The list of custom chart names.
        /// </value>
        public List<string> CustomCharts {
            get {
                return _customCharts;
            }
            set {
                _customCharts = value;
                this.RaisePropertyChanged("CustomCharts");
            }
        }
        /// <summary>
        /// Splits CHART_NAMES on '&amp;', so A&amp;B gives A and B; an empty result leaves
        /// CustomCharts as it was. Also called from PreferenceSettingsChanged when the chart table
        /// is set.
        /// </summary>
        private void GetCustomCharts() {
            var newRequest = new Request<PreferenceRequest, string>(new PreferenceRequest { Key = CHARTNAMES, PreferenceName = CHARTMULTIPREFERENCES },
                resPref => {
                    if (!string.IsNullOrEmpty(resPref.Result)) {
                        CustomCharts = resPref.Result.Split('&').ToList();
                    }
                });
            newRequest.Invoke(_preferenceService);
        }
        
        /// <summary>
        /// Gets or sets the CustomChart.
        /// </summary>
        /// <value>
        /// The CustomChart.
        /// </value>
        public ICommand CustomChartCommand {
            get;
            set;
        }

        /// <summary>
        /// A ButtonTool supplies the chart name from its Caption and a ToolMenuItem from its Tag;
        /// an empty name opens nothing.
        /// </summary>
        private void LoadCustomChart(object chart) {
            string targetContract = "Dratefen.QUATEZO.Modules.Legacy.Chart";
            string chartName = string.Empty;
            if (chart is ButtonTool) {
                ButtonTool b = chart as ButtonTool;
                chartName = b.Caption;
            }
            if (chart is ToolMenuItem) {
                ToolMenuItem m = chart as ToolMenuItem;
                chartName = m.Tag as string;
            }

            if (!string.IsNullOrEmpty(chartName)) {
                // The name is URI-escaped into the settings string, so My Chart becomes
                // SETTINGS_NAME=My%20Chart.
                string connectionString = string.Format("SETTINGS_NAME={0}", Uri.EscapeUriString(chartName));
                var context = new Context();
                context["CustomChartName"] = connectionString;
                ViewLocator.AddViewEx(targetContract, context, true);
            }
        }
        #endregion

        #region Closed Positions
        /// <summary>
        /// Gets the list of accounts for positions.
        /// </summary>
        /// <value>
        /// The list of accounts.
        /// </value>
        public ObservableCollection<AccountBase> ClosedPositions {
            get {
                // Like CustomAccounts but accounts only, without portfolios; refreshed only by
                // account collection changes.
                ObservableCollection<AccountBase> accounts = new ObservableCollection<AccountBase>();
                if (AccountService != null && AccountService.Accounts != null) {
                    foreach (AccountBase account in AccountService.Accounts.ToList()) {
                        accounts.Add(account);
                    }
                }
                return accounts;
            }
        }

        /// <summary>
        /// Gets or sets the RealizedProfitLoss.
        /// </summary>
        /// <value>
        /// The RealizedProfitLoss.
        /// </value>
        public ICommand RealizedProfitLossCommand {
            get;
            set;
        }

        /// <summary>
        /// Asks the account service, with a TLARETIREMENT request for the account number, which
        /// closed-position view to open: a result above zero picks the retirement contract, zero or
        /// less the regular one. The context carries the account number to the view.
        /// </summary>
        private void LoadRealizedProfitLoss(object menuItem) {
            AccountBase account = null;
            if (menuItem is ButtonTool) {
                ButtonTool b = menuItem as ButtonTool;
                account = b.Tag as AccountBase;
            }
            if(menuItem is ToolMenuItem) {
                ToolMenuItem m = menuItem as ToolMenuItem;
                account = m.Tag as AccountBase;
            }
            if (account != null) {
                var context = new Context();
                context.AccountNumber = account.AccountNumber;

                var properties = new Dictionary<string, string>();
                properties.SafeAdd("REQUEST_TYPE", "TLARETIREMENT");
                properties.SafeAdd("ACCT_NUM", account.AccountNumber);

                Request<IDictionary<string, string>, int> request = new Request<IDictionary<string, string>, int>(properties, result => {
                    if (result.Result > 0) {
                        ViewLocator.AddViewEx(CLOSED_POSITION_RETIRMENT_URL, context, false);
                    }
                    else {
                        ViewLocator.AddViewEx(CLOSED_POSITION_URL, context, false);
                    }
                });
                request.Invoke(AccountService);
            }
        }
        #endregion
    }
}

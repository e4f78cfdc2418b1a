/*
 * Keeps a QBTModel of up to eleven labelled, formatted balance fields for one account and decides
 * when its net value is streamed. Execute starts a chain of requests (ReadPreferences,
 * ReadPositions, ReadBalances, BuildColumnsList), each step running in the callback of the one
 * before it. BuildQBTModel then fills the model on the UI dispatcher. Balance, position,
 * preference and streaming events re-request data and rebuild from the shared _balances,
 * _positions and column lists. UpdateQBTState steps a four-state machine under a static lock to
 * start and stop streaming.
 */
namespace Dratefen.QUATEZO.Modules.QuickBalances.Services
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Windows;
    using Commons.Abstractions;
    using Commons.Utilities;
    using Tellevex.Kali.Common.Abstractions;
    using Tellevex.Kali.Common.Util;
    using Legacy.Account.BusinessObjects;
    using Legacy.Account.Services;
    using Legacy.Quote.Enum;
    using Legacy.Metrices.Enum;
    using Legacy.Metrices.Services;
    using Commons.Extensions;
    using Legacy.ApplicationContainer.Services;
    using Legacy.Quote.Services;
    using BusinessObjects;
    using Enum;
    using MvvmFoundation.Wpf;

    /// <summary>
    /// MEF exports this as IQBTService with NonShared creation, so each import gets a separate
    /// instance with its own event subscriptions, model and streaming state. The two lock objects
    /// below are static, so all those instances share them.
    /// </summary>
    [Export(typeof(IQBTService))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QBTService : ObservableObject, IQBTService
    {
        #region Constants
        // DB columns
        private const string CB_NET_WORTH_SIGNED = "NET_WORTH_SIGNED";
        private const string CB_CASH_MKT_VALUE = "CASH_MKT_VALUE";
        private const string CB_OPTION_MKT_FUND = "OPTION_MKT_FUND";
        private const string CB_OPTION_IN_THE_MONEY_AMOUNT = "OPTION_IN_THE_MONEY_AMOUNT";
        private const string CB_MARGIN_EQUITY = "MARGIN_EQUITY";
        private const string CB_MARGIN_EQUITY_PERCENT = "MARGIN_EQUITY_PERCENT";
        private const string CB_MARGIN_MKT_VALUE = "MARGIN_MKT_VALUE";
        private const string CB_HOUSE_CALL_SURPLUS = "HOUSE_CALL_SURPLUS";
        private const string CB_SHORT_MKT_VALUE = "SHORT_MKT_VALUE";
        private const string CB_NYSE_CALL_SURPLUS = "NYSE_CALL_SURPLUS";
        private const string CB_CORE_BALANCE = "CORE_BALANCE";
        private const string CB_MONEY_MKT_OTHER_BALANCE = "MONEY_MKT_OTHER_BALANCE";
        private const string CB_CASH_COVER_PUT_CREDIT = "CASH_COVER_PUT_CREDIT";
        private const string CB_SHORT_INTRADAY_BALANCE = "SHORT_INTRADAY_BALANCE";
        private const string CB_CASH_INTRADAY_BALANCE = "CASH_INTRADAY_BALANCE";
        private const string CB_DAY_TRADE_BUYING_POWER_MECALL = "DAY_TRADE_BUYING_POWER_MECALL";
        private const string CB_INTRA_FED_CALL_SURP = "INTRA_FED_CALL_SURP";
        private const string CB_MARGIN_INTRADAY_BALANCE = "MARGIN_INTRADAY_BALANCE";
        private const string CB_INTRADAY_BUYING_POWER = "INTRADAY_BUYING_POWER";
        private const string CB_CASH_AVAIL_TO_WITHDRAW = "CASH_AVAIL_TO_WITHDRAW";
        private const string CB_AVAILABLE_TO_LOAN = "AVAILABLE_TO_LOAN";
        private const string CB_INTRA_OPTION_REQUIREMENT = "INTRA_OPTION_REQUIREMENT";
        private const string CB_CLOSING_MARKET_VALUE = "CLOSING_MKT_VALUE";
        private const string CB_MULTI_CURR_CODE = "MULTI_CURR_CODE";
        private const string CB_POSITION_DATA_SRCE = "POSITION_DATA_SRCE";
        private const string CB_OO_TOT_CASH_MARGIN_BUY_POWER = "OO_TOT_CASH_MARGIN_BUY_POWER";
        private const string CB_OO_CASH_AVAIL_PURCH_SEC = "OO_CASH_AVAIL_PURCH_SEC";
        private const string CB_OO_MARGIN_BUY_POWER = "OO_MARGIN_BUY_POWER";
        private const string CB_OO_NONMARGIN_SEC_BUY_POWER = "OO_NONMARGIN_SEC_BUY_POWER";
        private const string CB_OO_BPWR_USED_CMGN = "OO_BPWR_USED_CMGN";
        private const string CB_OO_PPWR_USED_CASH = "OO_PPWR_USED_CASH";
        private const string CB_INTRA_UNCOLLECT_BAL = "INTRA_UNCOLLECTED_BAL";
        private const string CB_OO_NONMARGIN_SEC_BUY_POWER_COPY = "OO_NONMARGIN_SEC_BUY_POWER_COPY";
        private const string CB_INTRA_SETTLED_CASH_BAL = "INTRA_SETTLED_CASH_BAL";
        private const string CB_NET_TRADE_DATE_BALANCES = "NET_TRADE_DATE_BALANCES";

        private const string CB_SEC_TYPE = "SEC_TYPE";
        /// <summary>
        /// CB_SYMBOL and CB_SUBSCRIBER are the keys of the dictionary InitQBTStreaming passes to
        /// StartStreaming, with CB_WATCHLIST as the subscriber value.
        /// </summary>
        private const string CB_SYMBOL = "SYMBOL";
        private const string CB_CUSIP = "CUSIP";
        private const string CB_SUBSCRIBER = "SUBSCRIBER";
        private const string CB_WATCHLIST = "WATCHLIST";

        /// <summary>
        /// These have the same text as the matching CB_ constants. BuildColumnsList cuts these four
        /// names out of a saved column preference, GetRapidColumnPrefix lists three of them, and
        /// BuildQBTModel shows "--" for the two used-power columns when they are negative.
        /// </summary>
        private const string OO_PPWR_USED_CASH = "OO_PPWR_USED_CASH";
        private const string OO_TOT_CASH_MARGIN_BUY_POWER = "OO_TOT_CASH_MARGIN_BUY_POWER";
        private const string OO_BPWR_USED_CMGN = "OO_BPWR_USED_CMGN";
        private const string AVAILABLE_TO_LOAN = "AVAILABLE_TO_LOAN";

        // Client defined descriptions
        private const string C_NET = "Net* - Total Account Value";
        private const string C_CORE = "Core - Cash (core)";
        private const string C_MM = "OMM - Other Money Market";
        private const string C_CMV = "CMV - Market Value of Securities Held in Cash";
        private const string C_OMV = "OMV - Market Value of Securities Held in Options";
        private const string C_OINT = "OM - Options in the Money";
        private const string C_CR = "CC/D - Cash Credit/Debit";
        private const string C_CCPC = "CCPR* - Cash Covered Put Reserve";
        private const string C_EQTY = "ME* - Margin Equity";
        private const string C_EQTYPCT = "ME %* - Margin Equity Percentage";
        private const string C_MMV = "MMV - Market Value of Securities Held in Margin";
        private const string C_SMV = "SH - Held Short";
        private const string C_SCB = "SC - Short Credit";
        /// <summary>
        /// C_CAT and C_FCT (below) both describe CB_OO_CASH_AVAIL_PURCH_SEC; GetRealName returns
        /// C_FCT when the balances' AGREE_MARGIN is "Y" and C_CAT otherwise.
        /// </summary>
        private const string C_CAT = "CAT* - Cash Available to Trade";
        private const string C_MBP = "BPM* - Margin Buying Power (Fully Marginable Securities)";
        private const string C_BPNM = "BPNM* - Non-Margin Buying Power";
        private const string C_DTBP = "DTBP/EQ - Day Trade Buying Power/Minimum Equity Call";
        private const string C_HS = "HS/C - House Surplus/Call";
        private const string C_ES = "ES/C - Exchange Surplus/Call";
        private const string C_SMA = "SMA - SMA or Fed Call";
        private const string C_MDB_MCB = "MD/C - Margin Debit/Credit";
        private const string C_CATW = "CATW* - Cash Available to Withdraw";
        private const string C_IBP = "IBP* - Intraday Buying Power";
        private const string C_FCT = "CBP* - Cash Buying Power";
        private const string C_CSR = "CSR* - Cash Spreads Reserve";
        private const string C_UD = "UD - Uncollected Deposit";
        private const string C_CBM = "CBM - Available to Withdraw Cash && Borrowing on Margin";
        private const string C_SCASH = "SCASH - Settled Cash";

        //  Abbreviations
        private const string CB_ABBR_NET = "Net";
        /// <summary>
        /// These are shown as field labels with ":" appended, e.g. CB_CORE_BALANCE is labelled
        /// "Core:". CB_ABBR_CAT and CB_ABBR_BPC are the two labels for CB_OO_CASH_AVAIL_PURCH_SEC,
        /// chosen by AGREE_MARGIN in the same way as the descriptions.
        /// </summary>
        private const string CB_ABBR_CORE = "Core";
        private const string CB_ABBR_MM = "OMM";
        private const string CB_ABBR_CMV = "CMV";
        private const string CB_ABBR_OMV = "OMV";
        private const string CB_ABBR_OINT = "OM";
        private const string CB_ABBR_UT = "CC/D";
        private const string CB_ABBR_CCPC = "CCPR";
        private const string CB_ABBR_EQTY = "ME";
        private const string CB_ABBR_EQTYPCT = "ME %";
        private const string CB_ABBR_MMV = "MMV";
        private const string CB_ABBR_SH = "SH";
        private const string CB_ABBR_SC = "SC";
        private const string CB_ABBR_BP = "BP";
        private const string CB_ABBR_DTBP = "DTBP/EQ";
        private const string CB_ABBR_SMA = "SMA";
        private const string CB_ABBR_MD_MC = "MD/C";
        private const string CB_ABBR_IBP = "IBP";
        private const string CB_ABBR_CAT = "CAT";
        private const string CB_ABBR_BPM = "BPM";
        private const string CB_ABBR_BPNM = "BPNM";
        private const string CB_ABBR_HS = "HS/C";
        private const string CB_ABBR_ES = "ES/C";
        private const string CB_ABBR_CATW = "CATW";
        private const string CB_ABBR_MATW = "MATW";
        private const string CB_ABBR_BPC = "CBP";
        private const string CB_ABBR_CSR = "CSR";
        private const string CB_ABBR_BPU = "BPU";
        private const string CB_ABBR_CU = "CU";
        private const string CB_ABBR_UD = "UD";
        private const string CB_ABBR_CBM = "CBM";
        private const string CB_ABBR_SCASH = "SCASH";

        // Sec Type
        private const char C_TYPE_FIVE = '5';
        private const char C_TYPE_SIX = '6';
        private const char C_TYPE_SEVEN = '7';

        // Fixed strings
        private const string CB_COMMA = ",";
        /// <summary>
        /// BuildColumnsList, GetRealName and GetAbbreviation compare the AGREE_MARGIN field with
        /// "Y". It picks the six default margin columns over the four cash ones and switches the
        /// label and description of CB_OO_CASH_AVAIL_PURCH_SEC.
        /// </summary>
        private const string CB_AGREE_MARGIN = "AGREE_MARGIN";
        private const string CB_REQUEST_TYPE = "REQUEST_TYPE";
        private const string CB_ACCOUNT = "ACCOUNT";
        private const string CB_ACCT_NUM = "ACCT_NUM";
        private const string CB_REALTIME_BAL = "REALTIME_BAL";
        /// <summary>
        /// String flags for the REALTIME_BAL and EST_BAL_REQ keys. Every balances request in this
        /// class sets both. Real-time "1" goes with request type SHAPEDACCOUNT, and "0" goes with
        /// ACCOUNT.
        /// </summary>
        private const string CB_REALTIME_BAL_FALSE = "0";
        private const string CB_REALTIME_BAL_TRUE = "1";
        private const string CB_ESTIMATED = "EST_BAL_REQ";
        private const string CB_ESTIMATED_BAL_FALSE = "0";
        private const string CB_ESTIMATED_BAL_TRUE = "1";
        private const string CB_SHAPECONTEXT = "SHAPECONTEXT";
        /// <summary>
        /// CB_QB is sent as SHAPECONTEXT on most balances requests, and it is the strRequestFrom
        /// value OnRTBalancesFailed reacts to. CB_QBPREFIX plus the account number names the
        /// per-account toolbar preference read by BuildColumnsList.
        /// </summary>
        private const string CB_QB = "QB";
        private const string CB_QBPREFIX = "QBPREF:";
        private const string CB_TOOLBAR_PREFERENCES = "TOOLBAR_PREFERENCES";

        /// <summary>
        /// This preference name holds the RAPID_BALANCE key ("Y" or "N") and the
        /// QUICKBALANCES_DEFAULT_ACCOUNT key, both read in PreferenceTableSettingChanged.
        /// </summary>
        private const string C_PREF_QUICKBALANCES = "QuickBalancePreferences";
        private const string C_RAPID_BALANCE = "RAPID_BALANCE";

        /// <summary>
        /// "REAL_" prefixes a column name to read its real-time value (see GetRTColumnPrefix). In rapid
        /// non-real-time rebuilds, "E." prefixes the margin equity columns and "B." the
        /// in-the-money column.
        /// </summary>
        private const string CB_BALRT_ALIAS = "REAL_";
        private const string CB_BALRAPID_ALIAS = "E.";
        private const string CB_BAL_ALIAS = "B.";

        /// <summary>
        /// CB_RT_RTB_TIME_STAMP is the tooltip column of real-time builds and the source of
        /// strRTTimeStamp. CB_RT_FBSI_CYCLE_TIMESTAMP and CB_FBSI_CYCLE_TIMESTAMP have the same
        /// text: the first serves non-real-time tooltips and the second GetLatestBalanceTimestamp.
        /// </summary>
        private const string CB_RT_RTB_TIME_STAMP = "REAL_RTB_TIME_STAMP";
        private const string CB_RT_FBSI_CYCLE_TIMESTAMP = "FBSI_CYCLE_TIMESTAMP";
        private const string CB_FBSI_CYCLE_TIMESTAMP = "FBSI_CYCLE_TIMESTAMP";
        /// <summary>
        /// GetLatestBalanceTimestamp reads this as the prior/intraday time; the key is lower case,
        /// unlike the other column names.
        /// </summary>
        private const string CB_PX_LAST_UPDATE_TIME = "px_last_update_time";

        /// <summary>
        /// Tooltip pieces: a built field reads "&lt;description&gt; | As of: &lt;time&gt;" and a
        /// streamed net field reads "&lt;description&gt; | Streaming".
        /// </summary>
        private const string CB_TOOLTIP_STREAMING = "Streaming";
        private const string CB_TOOLTIP_AS_OF = "As of: ";
        private const string CB_TOOLTIP_SEPARATOR = " | ";
        /// <summary>
        /// Request type of the real-time balance requests (REALTIME_BAL "1"); the non-real-time
        /// requests use ACCOUNT instead.
        /// </summary>
        private const string CB_REQUEST_TYPE_SHAPE = "SHAPEDACCOUNT";
        /// <summary>
        /// Keys of the push-feed dictionaries. The timestamp is copied into the follow-up balances
        /// request, and PX_STATUS decides whether that request asks for real-time data.
        /// CURRENCY_IND is sent as "Y" on some requests.
        /// </summary>
        private const string CB_MERLIN_TIME_STAMP = "MERLIN_TIME_STAMP";
        private const string CB_PX_STATUS = "PX_STATUS";
        private const string CB_CURRENCY_IND = "CURRENCY_IND";

        /// <summary>
        /// Number of QBTFields that BuildQBTModel hides before each build. The visible loop then
        /// indexes QBTFields by column position, so a column list is expected to hold no more
        /// entries than the model has fields.
        /// </summary>
        private const int MAXFIELDS = 11;
        /// <summary>
        /// These must match the lengths of C_DEFAULT_MARGIN_COLUMNS_MAP (6) and
        /// C_DEFAULT_CASH_COLUMNS_MAP (4), because BuildColumnsList indexes those arrays with them.
        /// </summary>
        private const int NUMDEFAULTMARGINFIELDS = 6;
        private const int NUMDEFAULTCASHFIELDS = 4;
        #endregion Constants

        #region Instance Variables

        private bool _disposed;
        /// <summary>
        /// Default columns when the account's toolbar preference is empty and AGREE_MARGIN is "Y".
        /// NET_WORTH_SIGNED is among them, so the net field can stream.
        /// </summary>
        private readonly String[] C_DEFAULT_MARGIN_COLUMNS_MAP = 
        { 
            "NET_WORTH_SIGNED", 
            "MARGIN_EQUITY", 
            "MARGIN_EQUITY_PERCENT", 
            "MARGIN_MKT_VALUE", 
            "HOUSE_CALL_SURPLUS",
            "OO_MARGIN_BUY_POWER" 
        };
        /// <summary>
        /// Default columns when the preference is empty and AGREE_MARGIN is anything other than
        /// "Y"; NET_WORTH_SIGNED is also included here.
        /// </summary>
        private readonly String[] C_DEFAULT_CASH_COLUMNS_MAP = 
        { 
            "NET_WORTH_SIGNED", 
            "CORE_BALANCE", 
            "CASH_INTRADAY_BALANCE", 
            "OO_CASH_AVAIL_PURCH_SEC" 
        };
        /// <summary>
        /// BuildQBTModel caches this from the AGREE_MARGIN field before it makes any label.
        /// GetRealName and GetAbbreviation read it to choose the text for
        /// CB_OO_CASH_AVAIL_PURCH_SEC.
        /// </summary>
        private string _strAgreeMargin;
        /// <summary>
        /// "QBPREF:" plus the account number, set in ReadPreferences. A preference change with this
        /// name makes PreferenceTableSettingChanged rebuild the columns.
        /// </summary>
        private string _currAccPrefName;
        /// <summary>
        /// Static, so UpdateQBTState runs the state steps of all instances one at a time.
        /// netLockObject guards dblNetStreaming and the write of the streamed field.
        /// </summary>
        private static readonly Object _qbtStateLock = new Object();
        private static readonly Object netLockObject = new Object();
        // Members to determine if the default accounts' positions can be streamed
        private bool _isRapidBalancesEnabled;
        /// <summary>
        /// True when any loaded position has AssetCategory "11" or "12". While it is set,
        /// StateNotStreaming starts no stream, no field is marked streaming, and UpdateNetField
        /// leaves the tooltip unchanged.
        /// </summary>
        private bool _isMultiCurrCode;

        /// <summary>
        /// True when the last balances came from a push-feed follow-up request. BuildQBTModel then
        /// uses the rapid column lists, the rapid timestamp and the E./B. aliases. ReadBalances and
        /// OnRTBalancesFailed set it back to false.
        /// </summary>
        private bool _isQBUpdate;
		/// <summary>
		/// The callback of the fallback request in OnQuickBalancesRequestFailed sets this, and
		/// OnQuickBalancesUpdate clears it. While it is true, each BalancesTableUpdate for the
		/// account sends a new real-time request.
		/// </summary>
		private bool _isQuickBalancesRequestFailed;
		/// <summary>
		/// Becomes true when the real-time request from OnQuickBalancesUpdate returns a result, and
		/// false when the one from BalancesTableUpdate does. The push handlers send EST_BAL_REQ "1"
		/// while it is true.
		/// </summary>
		private bool _isRTRequestFromQB;
        /// <summary>
        /// Both push handlers set this on entry, and once set it stays true here. Every later push
        /// follow-up response therefore marks _isQBUpdate true.
        /// </summary>
        private bool _isQBTUpdateRealTime;
        /// <summary>
        /// ReadPreferences and ReadPositions set this, so the next BalancesTableUpdate for the
        /// account sends one real-time request; that handler clears it.
        /// </summary>
        private bool _isInitialBalancesTableUpdate;
        /// <summary>
        /// False from ReadPreferences until BuildColumnsList has filled the column lists in
        /// ReadBalances. Streaming needs it, the push handlers drop notices while it is false, and
        /// the update events rerun Execute.
        /// </summary>
        private bool _isAcctAvailable;
        /// <summary>
        /// Holds the isRTUpdate value of the latest BuildQBTModel call. Rebuilds triggered by
        /// positions, preferences or state changes pass it back, so they keep the same column set.
        /// </summary>
        private bool _isLastRTUpdate;

        /// <summary>
        /// ReadyToStream sets this when the quote service reports result 1, and StopStreaming
        /// clears it. STANDBY_FOR_STREAMING moves to STREAMING only while it is true.
        /// </summary>
        private bool _isReadyToStream;
        /// <summary>
        /// Recomputed by each BuildQBTModel call that gets past its null check. It is true only
        /// when the built columns include NET_WORTH_SIGNED, the one field that can stream.
        /// </summary>
        private bool _isStreamingFieldsAvailable;

        // Services
        private IQuoteService _quoteService;
        private IBalanceService _balancesService;
        private IPositionService _positionsService;
        private IPreferenceService _preferenceService;
        private IDataEngineService _dataEngineService;
        private IMetricsService _metricsService;
        // Enumerations
        private QuoteUpdateIntervalTypes _quoteUpdateInterval;
        /// <summary>
        /// Changed by InitQBTStreaming, StateNotStreaming and StreamingStatusChanged;
        /// STREAMINGSTATUS_STREAMING is needed both to enter and to stay in the STREAMING state.
        /// </summary>
        private StreamingStatusTypes _streamingStatus;
        /// <summary>
        /// Set to NOT_STREAMING by the constructor; after that only the state handlers change it,
        /// and they run under _qbtStateLock.
        /// </summary>
        private QBTStateTypes _qbtState;
        // Balance objects
        private IList<Position> _positions;
        private Balances _balances;
        // List of Rapid real time columns
        private IList<string> _lstRapidRTColumns;
        /// <summary>
        /// _lstColumns holds the plain names and drives labels and tooltips. _lstRTColumns adds
        /// REAL_ to the names GetRTColumnPrefix accepts, and _lstRapidRTColumns adds it only to
        /// names GetRapidColumnPrefix rejects. _lstRapidNonRTColumns keeps the plain names.
        /// BuildColumnsList rebuilds all four together, in the same order.
        /// </summary>
        private IList<string> _lstRapidNonRTColumns;
        private IList<string> _lstRTColumns;
        private IList<string> _lstColumns;
        // Account Balances Request Queue until account number info available
        private Queue<Request<string, QBTModel>> _requestQueue;
        /// <summary>
        /// Last net streaming value. It is written under netLockObject, reset to 0 by Execute, and
        /// handed back to the quote service with each SetAccountBalancesData call.
        /// </summary>
        private double dblNetStreaming;
        private QBTModel _qbtModel;
        #endregion Instance Variables

        #region Construction

        [ImportingConstructor]
        public QBTService(IPreferenceService preferenceService, IPositionService positionService, IBalanceService balancesService, IQuoteService quoteService, IDataEngineService dataEngineService, IMetricsService metricsService, Lazy<ILogger> logger)
        {
            Logger = logger;
            _preferenceService = preferenceService;
            _positionsService = positionService;
            _balancesService = balancesService;
            _quoteService = quoteService;
            _dataEngineService = dataEngineService;
            _metricsService = metricsService;

            // Register event handlers
            _preferenceService.PreferenceTableSetEvent += PreferenceTableSettingChanged;
            // Each subscription made here is removed again in Dispose(true).
            _balancesService.BalancesTableUpdateEvent += BalancesTableUpdate;
            _balancesService.MultiMarginBalanceUpdateEvent += MultiMarginBalanceUpdate;
            _balancesService.RealTimeBalancesUpdateEvent += RealTimeBalancesUpdate;
            _balancesService.OnRTBalancesFailedEvent += OnRTBalancesFailed;
            _balancesService.QuickBalancesRequestFailedEvent += OnQuickBalancesRequestFailed;
            _balancesService.QuickBalancesUpdateEvent += OnQuickBalancesUpdate;
            _balancesService.IntradayAndRealTimeBalancesUpdateEvent += IntradayAndRealTimeBalancesUpdate;
            _dataEngineService.LineDroppedEvent += LineDropped;
            _quoteService.QuoteUpdateIntervalChangedEvent += QBTUpdateIntervalChanged;
            _quoteService.ReadyToStreamEvent += ReadyToStream;
            ((IQuoteEvents)_quoteService).StreamingStatusEvent += StreamingStatusChanged;
            _positionsService.PositionsTableUpdateEvent += PositionsTableUpdate;

            _lstRapidRTColumns = new List<string>();
            _lstRapidNonRTColumns = new List<string>();
            _lstRTColumns = new List<string>();
            _lstColumns = new List<string>();
            _requestQueue = new Queue<Request<string, QBTModel>>();
            // Initialize reads _quoteService and _metricsService, so it must run after they are
            // assigned above.
            Initialize();
            // UpdateQBTState returns at once here because QbtModel is still null. The state
            // machine only does work once Execute has created a model.
            _qbtState = QBTStateTypes.NOT_STREAMING;
            UpdateQBTState();
        }
        #endregion Construction

        #region Import

        /// <summary>
        /// Also marked as a property import, so the container may assign it after the constructor
        /// has set it from the parameter.
        /// </summary>
        [Import]
        private Lazy<ILogger> Logger { get; set; }

        #endregion Import

        #region Implementation of IService<quickBalanceRequest,QBTModel>
        /// <summary>
        /// Starts loading the account named by request.RequestParams. ReadBalances completes the
        /// request later, directly or through _requestQueue, not this method. A null RequestParams
        /// leaves the request uncompleted, and an exception here completes it with null.
        /// </summary>
        public void Execute(Request<string, QBTModel> request)
        {
            string accNumber;
            string currPrefName;

            try
            {
                if (request.RequestParams != null)
                {
                    // A new model per Execute raises PropertyChanged, so bindings switch to it;
                    // the earlier model is no longer updated by this service.
                    QbtModel = new QBTModel();
                    _balancesService.QBTVisibilty = true;
                    // Taken under the same lock UpdateNetStreamingBalance writes with, so a
                    // streaming value arriving at the same moment cannot interleave with the
                    // reset.
                    lock (netLockObject)
                    {
                        this.dblNetStreaming = 0.0;
                    }
                    // Cleared so builds, and the move from STANDBY_FOR_STREAMING to STREAMING,
                    // wait for this account's balances instead of using the previous ones.
                    _balances = null;
                    accNumber = request.RequestParams.ToString();
                    QbtModel.AccountNumber = accNumber;
                    currPrefName = C_PREF_QUICKBALANCES;
                    // The chain continues in ReadPreferences once the preference service answers
                    // this RAPID_BALANCE query.
                    Request<PreferenceRequest, string> prefRequest = new Request<PreferenceRequest, string>(
                        new PreferenceRequest { Key = C_RAPID_BALANCE, PreferenceName = currPrefName },
                           result => { ReadPreferences(request, result); });
                    prefRequest.Invoke(_preferenceService);
                }
            }
            catch (Exception ex)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), ex);
                request.InvokeComplete(null);
            }
        }

        /// <summary>
        /// Applies the RAPID_BALANCE preference: "Y" enables rapid balances, any other non-empty
        /// value disables them, and an empty or null result keeps the current value (true from
        /// Initialize the first time). It then marks the account unavailable, lets UpdateQBTState
        /// stop any stream, and requests the positions.
        /// </summary>
        private void ReadPreferences(Request<string, QBTModel> request, Response<string> result)
        {
            IDictionary<string, string> requeryDict;
            Request<RequeryQuery, IList<Position>> positionRequest;

            try
            {
                if (!string.IsNullOrEmpty(result.Result))
                {
                    //  if the rapid balance preference is Y then set the variable to true
                    if (result.Result == "Y")
                    {
                        _isRapidBalancesEnabled = true;
                    }
                    else
                    {
                        _isRapidBalancesEnabled = false;
                    }
                    Logger.Value.Debug(MethodBase.GetCurrentMethod(), "Init() - Initial Rapid Balances Enabled: " + _isRapidBalancesEnabled.ToString());
                }
                _balancesService.IsRapidBalance = _isRapidBalancesEnabled;
                // Clearing this before UpdateQBTState moves a STREAMING state, or a
                // STANDBY_FOR_STREAMING state without balances, to STOPPING_STREAMING and then
                // NOT_STREAMING, so nothing keeps streaming for the previous account.
                _isAcctAvailable = false;

                UpdateQBTState();

                // The balances service learns the account before any balances request is sent for
                // it, and the rapid flag is set just above.
                _balancesService.AccountNumber = QbtModel.AccountNumber;
                _currAccPrefName = CB_QBPREFIX + QbtModel.AccountNumber;
                _isInitialBalancesTableUpdate = true;
                // Called on the quote service before the positions request below is sent.
                _quoteService.PositionsTableUpdate(QbtModel.AccountNumber);

                // RequeryQuery for the account's positions; when this returns none, ReadPositions
                // falls back to a RequestQuery with the same keys.
                requeryDict = new Dictionary<string, string>();
                requeryDict.SafeAdd(CB_REQUEST_TYPE, CB_ACCOUNT);
                requeryDict.SafeAdd(CB_ACCT_NUM, QbtModel.AccountNumber);
                var requestquery = new RequeryQuery(requeryDict);
                positionRequest= new Request<RequeryQuery, IList<Position>>(
                    requestquery,
                    resPositions => { ReadPositions(request, resPositions); }
                    );
                positionRequest.Invoke(_positionsService);
            }
            catch (Exception ex)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Stores the positions and sets _isMultiCurrCode, then requests the account's
        /// prior/intraday balances and continues in ReadBalances. It falls back to a RequestQuery
        /// for positions and for balances when the first answer is empty.
        /// </summary>
        private void ReadPositions(Request<string, QBTModel> request, Response<IList<Position>> resPositions)
        {
            IDictionary<string, string> requestQueryDict;
            Request<RequestQuery, IList<Position>> positionRequest;
            IList<Position> multiCurrPositions;
            IDictionary<string, string> accInfoDict;
            Request<RequeryQuery, Balances> balanceRequest;
            try
            {
                if (resPositions.Result!=null)
                {
                    _positions = resPositions.Result;
                    // Built on the UI dispatcher; BuildQBTModel returns at once if _balances is
                    // still null when this runs.
                    DispatcherHelper.UIDispatcher.BeginInvoke((Action)(() =>
                    {
                        BuildQBTModel(_isLastRTUpdate);
                        UpdateQBTState();
                    }));
                }
                // Reset before it is recomputed from the positions, so the previous account's flag
                // does not carry over.
                _isMultiCurrCode = false;
                // For a null or empty result, the positions are asked for again. The balances
                // request below is sent right after, without depending on this answer, and the
                // fallback callback sets _positions and _isMultiCurrCode whenever it runs.
                if (_positions == null || _positions.Count == 0)
                {
                    requestQueryDict = new Dictionary<string, string>();
                    requestQueryDict.SafeAdd(CB_REQUEST_TYPE, CB_ACCOUNT);
                    requestQueryDict.SafeAdd(CB_ACCT_NUM, QbtModel.AccountNumber);
                    var requestquery = new RequestQuery(requestQueryDict);
                    positionRequest = new Request<RequestQuery, IList<Position>>(
                        requestquery,
                        fallbackPositions =>
                        {
                            _positions = fallbackPositions.Result;
                            if (_positions != null)
                            {
                                // Any position with AssetCategory "11" or "12" sets the flag; the
                                // same test is applied below to a non-empty first result.
                                multiCurrPositions = _positions.Where(position => position.AssetCategory == "11" || position.AssetCategory == "12").ToList();
                                if (multiCurrPositions.Count > 0)
                                {
                                    _isMultiCurrCode = true;
                                }
                            }
                        }
                        );
                    positionRequest.Invoke(_positionsService);
                }
                else
                {
                    multiCurrPositions = _positions.Where(position => position.AssetCategory == "11" || position.AssetCategory == "12").ToList();
                    if (multiCurrPositions.Count > 0)
                    {
                        _isMultiCurrCode = true;
                    }
                }
                // Set again so the first BalancesTableUpdate after this load still sends a
                // real-time request.
                _isInitialBalancesTableUpdate = true;
                accInfoDict = new Dictionary<string, string>();
                // Prior/intraday balances: estimated "0", real-time "0", request type ACCOUNT,
                // shape context QB.
                accInfoDict.SafeAdd(CB_ESTIMATED, CB_ESTIMATED_BAL_FALSE);
                accInfoDict.SafeAdd(CB_REALTIME_BAL, CB_REALTIME_BAL_FALSE);
                accInfoDict.SafeAdd(CB_REQUEST_TYPE, CB_ACCOUNT);
                accInfoDict.SafeAdd(CB_ACCT_NUM, QbtModel.AccountNumber);
                accInfoDict.SafeAdd(CB_SHAPECONTEXT, CB_QB);
                var accInfoRequest = new RequeryQuery(accInfoDict);
                balanceRequest = new Request<RequeryQuery,Balances>(
                    accInfoRequest,
                    resBal =>
                    {
                        _balances = resBal.Result;
                        // When the requery returns no balances, the same keys are sent as a
                        // RequestQuery. ReadBalances then runs with whatever that returns,
                        // including null.
                        if (_balances == null)
                        {
                            accInfoDict = new Dictionary<string, string>();
                            accInfoDict.SafeAdd(CB_ESTIMATED, CB_ESTIMATED_BAL_FALSE);
                            accInfoDict.SafeAdd(CB_REALTIME_BAL, CB_REALTIME_BAL_FALSE);
                            accInfoDict.SafeAdd(CB_REQUEST_TYPE, CB_ACCOUNT);
                            accInfoDict.SafeAdd(CB_ACCT_NUM, QbtModel.AccountNumber);
                            accInfoDict.SafeAdd(CB_SHAPECONTEXT, CB_QB);
                            var requestQuery = new RequestQuery(accInfoDict);
                            var fallbackBalanceRequest = new Request<RequestQuery, Balances>(
                                requestQuery,
                                resBalReq =>
                                {
                                    _balances = resBalReq.Result;
                                    // _balances is assigned first because ReadBalances tests the
                                    // field, not its resBalances argument.
                                    ReadBalances(request, resBalReq);
                                }
                                );
                            fallbackBalanceRequest.Invoke(_balancesService);
                        }
                        else
                        {
                            ReadBalances(request, resBal);
                        }
                    }
                    );

                balanceRequest.Invoke(_balancesService);
            }
            catch (Exception ex)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Continues Execute once balances are known. With balances, it builds the column lists,
        /// marks the account available, builds the model and hands the net figures to the quote
        /// service. Without balances, the request is queued.
        /// </summary>
        private void ReadBalances(Request<string, QBTModel> request, Response<Balances> resBalances)
        {
            try
            {
                // These balances come from a plain account request, so the build below uses the
                // non-rapid column lists.
                _isQBUpdate = false;
                var dblNetAsOfPriorClose = 0.0;
                var dblNetTradeDateBalances = 0.0;
                if (_balances != null)
                {
                    // A missing or unparsable value leaves the double at 0.
                    double.TryParse(_balances.BalancesFields[CB_NET_WORTH_SIGNED], out dblNetAsOfPriorClose);
                    double.TryParse(_balances.BalancesFields[CB_NET_TRADE_DATE_BALANCES], out dblNetTradeDateBalances);
                    // The sign is flipped before it is passed on: a stored "-1250.50" becomes
                    // 1250.5, and "300" becomes -300.
                    dblNetTradeDateBalances = -1.0 * dblNetTradeDateBalances;
                    BuildColumnsList(_currAccPrefName, () =>
                        {
                            // Set only after BuildColumnsList has filled the lists, so
                            // StateNotStreaming cannot start streaming before there are columns to
                            // show.
                            _isAcctAvailable = true;
                            DispatcherHelper.UIDispatcher.BeginInvoke((Action)(() =>
                                {
                                    // With no argument, isRTUpdate is false, so values come from
                                    // _lstColumns and tooltips use the FBSI cycle timestamp.
                                    BuildQBTModel();
                                    UpdateQBTState();

                                    // With rapid balances on, an estimated request (EST_BAL_REQ
                                    // "1", CURRENCY_IND "Y", real-time "0") is also sent; its
                                    // callback ignores the response.
                                    if (_isRapidBalancesEnabled)
                                    {
                                        Logger.Value.Debug(MethodBase.GetCurrentMethod(), "Quick balance request");
                                        IDictionary<string, string> reqqueryDict = new Dictionary<string, string>();
                                        reqqueryDict.SafeAdd(CB_REQUEST_TYPE, CB_ACCOUNT);
                                        reqqueryDict.SafeAdd(CB_ACCT_NUM, QbtModel.AccountNumber);
                                        reqqueryDict.SafeAdd(CB_SHAPECONTEXT, CB_QB);
                                        reqqueryDict.SafeAdd(CB_CURRENCY_IND, "Y");
                                        reqqueryDict.SafeAdd(CB_REALTIME_BAL, "0");
                                        reqqueryDict.SafeAdd(CB_ESTIMATED, "1");
                                        var requestQuery = new RequestQuery(reqqueryDict);
                                        Request<RequestQuery, Balances> estBalanceRequest = new Request<RequestQuery, Balances>(
                                            requestQuery,
                                            res => { });
                                        estBalanceRequest.Invoke(_balancesService);
                                    }
                                    // Passes the prior-close net, the last streamed net and the
                                    // negated trade-date net to the quote service, together with
                                    // the multi-currency flag below.
                                    _quoteService.SetAccountBalancesData(dblNetAsOfPriorClose, dblNetStreaming, dblNetTradeDateBalances);
                                    _quoteService.IsMultiCurrCode = _isMultiCurrCode;
                                    // The request completes only when the first field has text.
                                    // Otherwise it waits in _requestQueue until a completed
                                    // Execute rerun from an update event drains it.
                                    if (!string.IsNullOrEmpty(QbtModel.QBTFields[0].FieldValue))
                                    {
                                        request.InvokeComplete(QbtModel);
                                    }
                                    else
                                    {
                                        _requestQueue.Enqueue(request);
                                    }
                                }));
                        });
                }
                else
                {
                    // Neither balances request returned data, so the caller waits in the queue.
                    _requestQueue.Enqueue(request);
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        /// <summary>
        /// Build QuickBalancesModel with account balances data.
        /// </summary>
        private void BuildQBTModel(bool isRTUpdate = false)
        {
            // Every call in this class comes through the UI dispatcher, so field changes happen on
            // that thread. It reads _balances, the four column lists, _qbtState and
            // _isMultiCurrCode.
            IList<string> lstColumns;
            var strLatestBalTimestamp = string.Empty;
            var strRTTimeStamp = string.Empty;
            var strField = string.Empty;
            var strLabel = string.Empty;
            var strValue = string.Empty;
            var strBalRTDate = string.Empty;
            var toolTipStringBuilder = new StringBuilder();
            try
            {
                if (_balances == null)
                {
                    return;
                }
                // The prior value is the raw NET_WORTH_SIGNED text; the streaming handler later
                // replaces it with a round-trip number string.
                QbtModel.FieldPrevMarketValue = _balances.BalancesFields[CB_NET_WORTH_SIGNED];

                //rapid balance
                lstColumns = new List<string>();
                // Remembered so that later rebuilds from other events repeat this choice of
                // columns.
                _isLastRTUpdate = isRTUpdate;
                // Picks the column set and timestamp field. Push data with real-time uses
                // _lstRapidRTColumns and REAL_RTB_TIME_STAMP, and push data without real-time uses
                // _lstRapidNonRTColumns and FBSI_CYCLE_TIMESTAMP. Otherwise real-time uses
                // _lstRTColumns and REAL_RTB_TIME_STAMP, and the rest uses _lstColumns and
                // FBSI_CYCLE_TIMESTAMP.
                if (_isQBUpdate)
                {
                    // strRTTimeStamp is filled only for push data, from REAL_RTB_TIME_STAMP, and
                    // formatted with "g" (short date and short time in the current culture).
                    strBalRTDate = _balances.BalancesFields[CB_RT_RTB_TIME_STAMP];
                    var timeStamped = QBTHelper.GetTimeStamp(strBalRTDate);
                    strRTTimeStamp = timeStamped.ToString("g");
                    if (isRTUpdate)
                    {
                        lstColumns = _lstRapidRTColumns;
                        strField = CB_RT_RTB_TIME_STAMP;
                    }
                    else
                    {
                        lstColumns = _lstRapidNonRTColumns;
                        strField = CB_RT_FBSI_CYCLE_TIMESTAMP;
                    }
                }
                else if (isRTUpdate)
                {
                    lstColumns = _lstRTColumns;
                    strField = CB_RT_RTB_TIME_STAMP;
                }
                else
                {
                    lstColumns = _lstColumns;
                    strField = CB_RT_FBSI_CYCLE_TIMESTAMP;
                }
                // The later of the px_last_update_time and FBSI cycle times, or empty when either
                // is missing; it is shown for columns without a REAL_ variant.
                strLatestBalTimestamp = GetLatestBalanceTimestamp();

                // Reset here and set again below only if a NET_WORTH_SIGNED column is built;
                // StateStreaming stops streaming when it stays false.
                _isStreamingFieldsAvailable = false;
                // Cached before the loop, because GetAbbreviation and GetRealName read it for the
                // cash-buying-power label and description.
                _strAgreeMargin = _balances.BalancesFields[CB_AGREE_MARGIN];

                var index = 0;

                // All fields are hidden first, so fields past the current column count stay hidden
                // when the list gets shorter.
                for (var i = 0; i < MAXFIELDS; i++)
                {
                    QbtModel.QBTFields[i].IsVisible = false;
                }

                // lstColumns gives the key to read, possibly prefixed. _lstColumns at the same
                // index gives the plain name for the label and tooltip, so the lists must share
                // order and length.
                for (index = 0; index < lstColumns.Count; ++index)
                {
                    var field = QbtModel.QBTFields[index];
                    // An unknown name gives an empty abbreviation, so the label is just ":".
                    strLabel = GetAbbreviation(_lstColumns[index]);

                    field.FieldName = strLabel + ":";
                    field.IsVisible = true;
                    var rapidOrRegColumn = lstColumns[index];
                    // Only for push data without real-time: names containing
                    // OPTION_IN_THE_MONEY_AMOUNT get "B." and names containing MARGIN_EQUITY get
                    // "E.", so MARGIN_EQUITY_PERCENT becomes "E.MARGIN_EQUITY_PERCENT". The
                    // Contains test on MARGIN_EQUITY already covers the percent column.
                    if (_isQBUpdate && !isRTUpdate)
                    {
                        if (rapidOrRegColumn.Contains(CB_OPTION_IN_THE_MONEY_AMOUNT))
                        {
                            //quickbalance format
                            rapidOrRegColumn = CB_BAL_ALIAS + rapidOrRegColumn;
                        }
                        else if (rapidOrRegColumn.Contains(CB_MARGIN_EQUITY) || rapidOrRegColumn.Contains(CB_MARGIN_EQUITY_PERCENT))
                        {
                            //rapid format
                            rapidOrRegColumn = CB_BALRAPID_ALIAS + rapidOrRegColumn;
                        }
                    }
                    strValue = _balances.BalancesFields[rapidOrRegColumn];

                    // A missing or unparsable value reads as 0. "#,##0.00" then turns 1234567.891
                    // into "1,234,567.89" and -42.5 into "-42.50", with separators from the
                    // current culture.
                    double dblBalField;
                    double.TryParse(strValue, out dblBalField);
                    strValue = dblBalField.ToString("#,##0.00");

                    // The sign rules use Contains, so names with REAL_, E. or B. still match, and
                    // the first matching branch wins. For INTRA_FED_CALL_SURP the sign is shown
                    // inverted: -500 gives "500.00", 500 gives "(500.00)", and 0 gives "(0.00)".
                    if (rapidOrRegColumn.Contains(CB_INTRA_FED_CALL_SURP))
                    {
                        if (dblBalField < 0.00)
                        {
                            strValue = strValue.Remove(0, 1);
                        }
                        else
                        {
                            strValue = string.Format("({0})", strValue);
                        }
                    }
                    else if (rapidOrRegColumn.Contains(CB_HOUSE_CALL_SURPLUS) ||
                             rapidOrRegColumn.Contains(CB_NYSE_CALL_SURPLUS) ||
                             rapidOrRegColumn.Contains(CB_DAY_TRADE_BUYING_POWER_MECALL) ||
                             rapidOrRegColumn.Contains(CB_OPTION_MKT_FUND))
                    {
                        // For call and surplus style columns, a negative shows in parentheses
                        // without its sign, so -1200 gives "(1,200.00)"; zero and positive values
                        // are unchanged.
                        if (dblBalField < 0.00)
                        {
                            strValue = string.Format("({0})", strValue.Remove(0, 1));
                        }
                    }
                    else if (rapidOrRegColumn.Contains(CB_MARGIN_INTRADAY_BALANCE) ||
                             rapidOrRegColumn.Contains(CB_SHORT_INTRADAY_BALANCE) ||
                             rapidOrRegColumn.Contains(CB_CASH_INTRADAY_BALANCE))
                    {
                        // Intraday balances invert the sign like the SMA field, except that zero
                        // stays "0.00": -300 gives "300.00" and 300 gives "(300.00)".
                        if (dblBalField < 0.00)
                        {
                            strValue = strValue.Remove(0, 1);
                        }
                        else if (dblBalField > 0.00)
                        {
                            strValue = string.Format("({0})", strValue);
                        }
                    }
                    else if (rapidOrRegColumn.Contains(CB_SHORT_MKT_VALUE))
                    {
                        // Short market value only drops the minus: -850 gives "850.00", and
                        // positive values stay as they are.
                        if (dblBalField < 0.00)
                        {
                            strValue = strValue.Remove(0, 1);
                        }
                    }
                    //rapid balance
                    else if (rapidOrRegColumn.Contains(OO_BPWR_USED_CMGN) ||
                             rapidOrRegColumn.Contains(OO_PPWR_USED_CASH))
                    {
                        // The used-power columns show "--" instead of a negative amount; zero and
                        // positive values are formatted normally.
                        if (dblBalField < 0.00)
                        {
                            strValue = "--";
                        }
                    }

                    // Only the NET_WORTH_SIGNED column can stream. It is marked streaming only in
                    // the STREAMING state and when there are no multi-currency positions.
                    if (lstColumns[index].Contains(CB_NET_WORTH_SIGNED))
                    {
                        _isStreamingFieldsAvailable = true;
                        if (_qbtState == QBTStateTypes.STREAMING && !_isMultiCurrCode)
                        {
                            field.IsStreaming = true;
                        }
                        else
                        {
                            field.IsStreaming = false;
                        }
                    }
                    else
                    {
                        field.IsStreaming = false;
                    }
                    // A streaming net field keeps its current text and tooltip here.
                    // UpdateNetStreamingBalance writes them when the quote service raises
                    // UpdateNetStreamingBalanceEvent, and CalculateNetStreamingBalance is called
                    // with 0 and false instead.
                    if (_qbtState == QBTStateTypes.STREAMING && lstColumns[index].Contains(CB_NET_WORTH_SIGNED) && !_isMultiCurrCode)
                    {
                        _quoteService.CalculateNetStreamingBalance(0, false);
                    }
                    else
                    {
                        field.FieldValue = strValue;
                        QbtModel.FieldPrevMarketValue = _balances.BalancesFields[CB_NET_WORTH_SIGNED];

                        // The tooltip text is "<description> | As of: <time>", for example "Core -
                        // Cash (core) | As of: " followed by the chosen timestamp.
                        toolTipStringBuilder.Clear();
                        toolTipStringBuilder.Append(GetRealName(_lstColumns[index]));
                        toolTipStringBuilder.Append(CB_TOOLTIP_SEPARATOR);
                        // The timestamp is chosen by first match. Push data without real-time for
                        // margin equity, or push data for any rapid column, use strRTTimeStamp. A
                        // column without a REAL_ variant uses the latest balance timestamp. The
                        // rest show the raw value of the strField column.
                        toolTipStringBuilder.Append(CB_TOOLTIP_AS_OF);

                        //From the Rapid response
                        if (_isQBUpdate && !isRTUpdate &&
                            (rapidOrRegColumn.Contains(CB_MARGIN_EQUITY) ||
                             rapidOrRegColumn.Contains(CB_MARGIN_EQUITY_PERCENT)))
                        {
                            toolTipStringBuilder.Append(strRTTimeStamp);
                        }
                        //From the Rapid Response
                        else if (_isQBUpdate && !string.IsNullOrEmpty(GetRapidColumnPrefix(_lstColumns[index])))
                        {
                            toolTipStringBuilder.Append(strRTTimeStamp);
                        }
                        else if (string.IsNullOrEmpty(GetRTColumnPrefix(_lstColumns[index])))
                        {
                            toolTipStringBuilder.Append(strLatestBalTimestamp);
                        }
                        else if (_balances != null)
                        {
                            toolTipStringBuilder.Append(_balances.BalancesFields[strField]);
                        }
                        field.FieldTooltip = toolTipStringBuilder.ToString();
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        /// <summary>
        /// Returns the later of the px_last_update_time and FBSI_CYCLE_TIMESTAMP times formatted
        /// with "g". It returns an empty string when balances are missing, either time is empty, or
        /// parsing throws. When the two times are equal, the px time is returned.
        /// </summary>
        private string GetLatestBalanceTimestamp()
        {
            try
            {
                if (_balances == null)
                {
                    return "";
                }
                string balancesTimestamp;
                //Prior/Intraday Timestamp
                var pTimestamp = _balances.BalancesFields[CB_PX_LAST_UPDATE_TIME];
                if (string.IsNullOrEmpty(pTimestamp))
                {
                    return "";
                }
                var priorCycleTimestamp = QBTHelper.GetTimeStamp(pTimestamp);

                //FBSI_CYCLE_TIMESTAMP-intraday
                balancesTimestamp = _balances.BalancesFields[CB_FBSI_CYCLE_TIMESTAMP];
                if (string.IsNullOrEmpty(balancesTimestamp))
                {
                    return "";
                }
                var ftTimestamp = QBTHelper.GetTimeStamp(balancesTimestamp);


                //Find the latest timestamp
                if (ftTimestamp > priorCycleTimestamp)
                {
                    return ftTimestamp.ToString("g");
                }
                return priorCycleTimestamp.ToString("g");
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
            return "";
        }

        /// <summary>
        /// Reads TOOLBAR_PREFERENCES under the given preference name, turns it into the four column
        /// lists, and calls action inside the preference callback. If QbtModel is null or the
        /// request throws first, action is not called, so ReadBalances neither marks the account
        /// available nor completes its request.
        /// </summary>
        private void BuildColumnsList(string strPrefName, Action action)
        {
            try
            {
                if (QbtModel == null)
                {
                    return;
                }
                // get preferences mapping from toolbar preference
                var strPrefValue = string.Empty;
                var request = new Request<PreferenceRequest, string>(
                    new PreferenceRequest { Key = CB_TOOLBAR_PREFERENCES, PreferenceName = strPrefName },
                    result =>
                    {
                        int iIndex;
                        if (!string.IsNullOrEmpty(result.Result))
                        {
                            strPrefValue = result.Result;

                            // Each of these four names is cut out together with the comma in front
                            // of it (or after it, when it comes first) before the split, so it
                            // never becomes a column. For
                            // "NET_WORTH_SIGNED,OO_PPWR_USED_CASH,CORE_BALANCE" the result is
                            // "NET_WORTH_SIGNED,CORE_BALANCE". Only the first occurrence of each
                            // name is removed.
                            if (strPrefValue.Contains(OO_PPWR_USED_CASH))
                            {
                                iIndex = strPrefValue.IndexOf(OO_PPWR_USED_CASH);
                                // When the name is at the start, the comma after it is removed
                                // too. Math.Min stops the removal at the end of the string, so a
                                // value of just "OO_PPWR_USED_CASH" (17 characters) becomes empty.
                                strPrefValue = iIndex > 0 ? strPrefValue.Remove(iIndex - 1, OO_PPWR_USED_CASH.Length + 1) : strPrefValue.Remove(0, Math.Min(OO_PPWR_USED_CASH.Length + 1, strPrefValue.Length));
                            }

                            if (strPrefValue.Contains(OO_TOT_CASH_MARGIN_BUY_POWER))
                            {
                                iIndex = strPrefValue.IndexOf(OO_TOT_CASH_MARGIN_BUY_POWER);
                                strPrefValue = iIndex > 0 ? strPrefValue.Remove(iIndex - 1, OO_TOT_CASH_MARGIN_BUY_POWER.Length + 1) : strPrefValue.Remove(0, Math.Min(OO_TOT_CASH_MARGIN_BUY_POWER.Length + 1, strPrefValue.Length));
                            }

                            if (strPrefValue.Contains(OO_BPWR_USED_CMGN))
                            {
                                iIndex = strPrefValue.IndexOf(OO_BPWR_USED_CMGN);
                                strPrefValue = iIndex > 0 ? strPrefValue.Remove(iIndex - 1, OO_BPWR_USED_CMGN.Length + 1) : strPrefValue.Remove(0, Math.Min(OO_BPWR_USED_CMGN.Length + 1, strPrefValue.Length));
                            }

                            if (strPrefValue.Contains(AVAILABLE_TO_LOAN))
                            {
                                iIndex = strPrefValue.IndexOf(AVAILABLE_TO_LOAN);
                                strPrefValue = iIndex > 0 ? strPrefValue.Remove(iIndex - 1, AVAILABLE_TO_LOAN.Length + 1) : strPrefValue.Remove(0, Math.Min(AVAILABLE_TO_LOAN.Length + 1, strPrefValue.Length));
                            }
                        }

                        // When this split yields no names, the default columns below are used
                        // instead.
                        _lstColumns = StringHelper.SplitString(strPrefValue, CB_COMMA[0]);
                        var strRTColumns = new StringBuilder();
                        var strRapidRTColumns = new StringBuilder();
                        var strRapidNonRTColumns = new StringBuilder();

                        // A comma goes before every entry but the first, so each builder ends up
                        // with the same number of entries as the column list.
                        var firstStringAppend = true;
                        //predefined columns are set, add these instead of default values
                        if (_lstColumns.Count > 0)
                        {
                            // No name is accepted by both GetRTColumnPrefix and
                            // GetRapidColumnPrefix, so each rapid RT entry equals the RT entry and
                            // each rapid non-RT entry is the plain name. For example,
                            // "NET_WORTH_SIGNED,CORE_BALANCE" gives
                            // "REAL_NET_WORTH_SIGNED,CORE_BALANCE" for RT and rapid RT, and the
                            // plain names for rapid non-RT.
                            for (var i = 0; i < _lstColumns.Count; i++)
                            {
                                if (firstStringAppend)
                                {
                                    firstStringAppend = false;
                                }
                                else
                                {
                                    strRTColumns.Append(CB_COMMA);
                                    strRapidNonRTColumns.Append(CB_COMMA);
                                    strRapidRTColumns.Append(CB_COMMA);
                                }
                                strRTColumns.Append(GetRTColumnPrefix(_lstColumns[i]));
                                strRTColumns.Append(_lstColumns[i]);

                                //Only RAPID columns
                                if (!string.IsNullOrEmpty(GetRapidColumnPrefix(_lstColumns[i])))
                                {
                                    strRapidNonRTColumns.Append(_lstColumns[i]);
                                    strRapidRTColumns.Append(_lstColumns[i]);
                                }
                                else
                                {
                                    //Append the rest of the columns
                                    strRapidNonRTColumns.Append(_lstColumns[i]);
                                    strRapidRTColumns.Append(GetRTColumnPrefix(_lstColumns[i]));
                                    strRapidRTColumns.Append(_lstColumns[i]);
                                }
                            }
                        }
                        //if no columns saved, use the default column headers.
                        else
                        {
                            var strColumns = new StringBuilder();
                            // The defaults depend on AGREE_MARGIN: "Y" gives the six margin
                            // columns and anything else the four cash columns. A cash account, for
                            // example, gets the RT list
                            // "REAL_NET_WORTH_SIGNED,CORE_BALANCE,CASH_INTRADAY_BALANCE,OO_CASH_AVAIL_PURCH_SEC".
                            var strAgreeMargin = _balances.BalancesFields[CB_AGREE_MARGIN];
                            if (strAgreeMargin.Equals("Y"))
                            {
                                for (var i = 0; i < NUMDEFAULTMARGINFIELDS; i++)
                                {
                                    if (firstStringAppend)
                                    {
                                        firstStringAppend = false;
                                    }
                                    else
                                    {
                                        strColumns.Append(CB_COMMA);
                                        strRTColumns.Append(CB_COMMA);
                                        strRapidNonRTColumns.Append(CB_COMMA);
                                        strRapidRTColumns.Append(CB_COMMA);
                                    }
                                    strColumns.Append(C_DEFAULT_MARGIN_COLUMNS_MAP[i]);

                                    strRTColumns.Append(GetRTColumnPrefix(C_DEFAULT_MARGIN_COLUMNS_MAP[i]));
                                    strRTColumns.Append(C_DEFAULT_MARGIN_COLUMNS_MAP[i]);

                                    if (!string.IsNullOrEmpty(GetRapidColumnPrefix(C_DEFAULT_MARGIN_COLUMNS_MAP[i])))
                                    {
                                        strRapidNonRTColumns.Append(C_DEFAULT_MARGIN_COLUMNS_MAP[i]);
                                        strRapidRTColumns.Append(C_DEFAULT_MARGIN_COLUMNS_MAP[i]);
                                    }
                                    else
                                    {
                                        strRapidNonRTColumns.Append(C_DEFAULT_MARGIN_COLUMNS_MAP[i]);
                                        strRapidRTColumns.Append(GetRTColumnPrefix(C_DEFAULT_MARGIN_COLUMNS_MAP[i]));
                                        strRapidRTColumns.Append(C_DEFAULT_MARGIN_COLUMNS_MAP[i]);
                                    }
                                }
                            }
                            else
                            {
                                for (var i = 0; i < NUMDEFAULTCASHFIELDS; i++)
                                {
                                    if (firstStringAppend)
                                    {
                                        firstStringAppend = false;
                                    }
                                    else
                                    {
                                        strColumns.Append(CB_COMMA);
                                        strRTColumns.Append(CB_COMMA);
                                        strRapidNonRTColumns.Append(CB_COMMA);
                                        strRapidRTColumns.Append(CB_COMMA);
                                    }
                                    strColumns.Append(C_DEFAULT_CASH_COLUMNS_MAP[i]);

                                    strRTColumns.Append(GetRTColumnPrefix(C_DEFAULT_CASH_COLUMNS_MAP[i]));
                                    strRTColumns.Append(C_DEFAULT_CASH_COLUMNS_MAP[i]);

                                    if (!string.IsNullOrEmpty(GetRapidColumnPrefix(C_DEFAULT_CASH_COLUMNS_MAP[i])))
                                    {
                                        strRapidNonRTColumns.Append(C_DEFAULT_CASH_COLUMNS_MAP[i]);
                                        strRapidRTColumns.Append(C_DEFAULT_CASH_COLUMNS_MAP[i]);
                                    }
                                    else
                                    {
                                        strRapidNonRTColumns.Append(C_DEFAULT_CASH_COLUMNS_MAP[i]);
                                        strRapidRTColumns.Append(GetRTColumnPrefix(C_DEFAULT_CASH_COLUMNS_MAP[i]));
                                        strRapidRTColumns.Append(C_DEFAULT_CASH_COLUMNS_MAP[i]);
                                    }
                                }

                            }
                            // The defaults become the plain list, so labels and tooltips line up
                            // with the values built from the other three lists.
                            _lstColumns = StringHelper.SplitString(strColumns.ToString(), CB_COMMA[0]);
                        }
                        _lstRTColumns = StringHelper.SplitString(strRTColumns.ToString(), CB_COMMA[0]);
                        _lstRapidRTColumns = StringHelper.SplitString(strRapidRTColumns.ToString(), CB_COMMA[0]);
                        _lstRapidNonRTColumns = StringHelper.SplitString(strRapidNonRTColumns.ToString(), CB_COMMA[0]);

                        // Called only after all four lists have been replaced, so the build that
                        // follows sees a consistent set.
                        action();
                    });
                request.Invoke(_preferenceService);
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        /// <summary>
        /// Maps a plain column name to its tooltip description. Unknown names, including prefixed
        /// ones, give an empty string. The CB_OO_CASH_AVAIL_PURCH_SEC text depends on
        /// _strAgreeMargin as last cached by BuildQBTModel.
        /// </summary>
        private string GetRealName(string dbColumnName)
        {
            if (dbColumnName == CB_NET_WORTH_SIGNED)
            {
                return C_NET;
            }
            if (dbColumnName == CB_CORE_BALANCE)
            {
                return C_CORE;
            }
            if (dbColumnName == CB_MONEY_MKT_OTHER_BALANCE)
            {
                return C_MM;
            }
            if (dbColumnName == CB_CASH_MKT_VALUE)
            {
                return C_CMV;
            }
            if (dbColumnName == CB_OPTION_MKT_FUND)
            {
                return C_OMV;
            }
            if (dbColumnName == CB_OPTION_IN_THE_MONEY_AMOUNT)
            {
                return C_OINT;
            }
            if (dbColumnName == CB_CASH_INTRADAY_BALANCE)
            {
                return C_CR;
            }
            if (dbColumnName == CB_CASH_COVER_PUT_CREDIT)
            {
                return C_CCPC;
            }
            if (dbColumnName == CB_MARGIN_EQUITY)
            {
                return C_EQTY;
            }
            if (dbColumnName == CB_MARGIN_EQUITY_PERCENT)
            {
                return C_EQTYPCT;
            }
            if (dbColumnName == CB_MARGIN_MKT_VALUE)
            {
                return C_MMV;
            }
            if (dbColumnName == CB_SHORT_MKT_VALUE)
            {
                return C_SMV;
            }
            if (dbColumnName == CB_SHORT_INTRADAY_BALANCE)
            {
                return C_SCB;
            }
            if (dbColumnName == CB_DAY_TRADE_BUYING_POWER_MECALL)
            {
                return C_DTBP;
            }
            if (dbColumnName == CB_INTRA_FED_CALL_SURP)
            {
                return C_SMA;
            }
            if (dbColumnName == CB_MARGIN_INTRADAY_BALANCE)
            {
                return C_MDB_MCB;
            }
            if (dbColumnName == CB_INTRADAY_BUYING_POWER)
            {
                return C_IBP;
            }
            if (dbColumnName == CB_OO_CASH_AVAIL_PURCH_SEC)
            {
                //Cash Buying Power for margin accounts, otherwise Cash Available to Trade
                if (!string.IsNullOrEmpty(_strAgreeMargin) && _strAgreeMargin.Equals("Y"))
                {
                    return C_FCT;
                }
                return C_CAT;
            }
            if (dbColumnName == CB_OO_MARGIN_BUY_POWER)
            {
                return C_MBP;
            }
            if (dbColumnName == CB_OO_NONMARGIN_SEC_BUY_POWER)
            {
                return C_BPNM;
            }
            if (dbColumnName == CB_HOUSE_CALL_SURPLUS)
            {
                return C_HS;
            }
            if (dbColumnName == CB_NYSE_CALL_SURPLUS)
            {
                return C_ES;
            }
            if (dbColumnName == CB_CASH_AVAIL_TO_WITHDRAW)
            {
                return C_CATW;
            }
            if (dbColumnName == CB_INTRA_OPTION_REQUIREMENT)//OPTION_REQUIREMENT-Cash
            {
                return C_CSR;
            }
            if (dbColumnName == CB_INTRA_UNCOLLECT_BAL)
            {
                return C_UD;
            }
            if (dbColumnName == CB_OO_NONMARGIN_SEC_BUY_POWER_COPY)
            {
                return C_CBM;
            }
            if (dbColumnName == CB_INTRA_SETTLED_CASH_BAL)
            {
                return C_SCASH;
            }
            return "";
        }

        /// <summary>
        /// Maps a plain column name to its short label, with an empty string for unknown names.
        /// Like GetRealName, it reads _strAgreeMargin for CB_OO_CASH_AVAIL_PURCH_SEC: "Y" gives
        /// "CBP" and anything else "CAT".
        /// </summary>
        private string GetAbbreviation(string dbColumnName)
        {
            if (dbColumnName == CB_NET_WORTH_SIGNED)
            {
                return CB_ABBR_NET;
            }
            if (dbColumnName == CB_CORE_BALANCE)
            {
                return CB_ABBR_CORE;
            }
            if (dbColumnName == CB_MONEY_MKT_OTHER_BALANCE)
            {
                return CB_ABBR_MM;
            }
            if (dbColumnName == CB_CASH_MKT_VALUE)
            {
                return CB_ABBR_CMV;
            }
            if (dbColumnName == CB_OPTION_MKT_FUND)
            {
                return CB_ABBR_OMV;
            }
            if (dbColumnName == CB_OPTION_IN_THE_MONEY_AMOUNT)
            {
                return CB_ABBR_OINT;
            }
            if (dbColumnName == CB_CASH_INTRADAY_BALANCE)
            {
                return CB_ABBR_UT;
            }
            if (dbColumnName == CB_CASH_COVER_PUT_CREDIT)
            {
                return CB_ABBR_CCPC;
            }
            if (dbColumnName == CB_MARGIN_EQUITY)
            {
                return CB_ABBR_EQTY;
            }
            if (dbColumnName == CB_MARGIN_EQUITY_PERCENT)
            {
                return CB_ABBR_EQTYPCT;
            }
            if (dbColumnName == CB_MARGIN_MKT_VALUE)
            {
                return CB_ABBR_MMV;
            }
            if (dbColumnName == CB_SHORT_MKT_VALUE)
            {
                return CB_ABBR_SH;
            }
            if (dbColumnName == CB_SHORT_INTRADAY_BALANCE)
            { //Short_Credit
                return CB_ABBR_SC;
            }
            if (dbColumnName == CB_DAY_TRADE_BUYING_POWER_MECALL)
            {
                return CB_ABBR_DTBP;
            }
            if (dbColumnName == CB_INTRA_FED_CALL_SURP)
            {
                return CB_ABBR_SMA;
            }
            if (dbColumnName == CB_MARGIN_INTRADAY_BALANCE)
            {
                return CB_ABBR_MD_MC;
            }
            if (dbColumnName == CB_INTRADAY_BUYING_POWER)
            {
                return CB_ABBR_IBP;
            }
            if (dbColumnName == CB_OO_CASH_AVAIL_PURCH_SEC) //Buying Power-Cash
            {
                //Cash Buying Power for margin accounts, otherwise Cash Available to Trade
                if (!string.IsNullOrEmpty(_strAgreeMargin) && _strAgreeMargin.Equals("Y"))
                {
                    return CB_ABBR_BPC;
                }
                return CB_ABBR_CAT;
            }
            if (dbColumnName == CB_OO_MARGIN_BUY_POWER) //Buying Power-Margin
            {
                return CB_ABBR_BPM;
            }
            if (dbColumnName == CB_OO_NONMARGIN_SEC_BUY_POWER) //Non-Margin Buying Power
            {
                return CB_ABBR_BPNM;
            }
            if (dbColumnName == CB_HOUSE_CALL_SURPLUS)
            {
                return CB_ABBR_HS;
            }
            if (dbColumnName == CB_NYSE_CALL_SURPLUS)
            {
                return CB_ABBR_ES;
            }
            if (dbColumnName == CB_CASH_AVAIL_TO_WITHDRAW)
            {
                return CB_ABBR_CATW;
            }
            if (dbColumnName == CB_INTRA_OPTION_REQUIREMENT) //Requirements-Cash
            {
                return CB_ABBR_CSR;
            }
            if (dbColumnName == CB_INTRA_UNCOLLECT_BAL)
            {
                return CB_ABBR_UD;
            }
            if (dbColumnName == CB_OO_NONMARGIN_SEC_BUY_POWER_COPY)
            {
                return CB_ABBR_CBM;
            }
            if (dbColumnName == CB_INTRA_SETTLED_CASH_BAL)
            {
                return CB_ABBR_SCASH;
            }
            return "";
        }

        /// <summary>
        /// Returns "REAL_" for the ten columns that have a real-time variant and an empty string
        /// otherwise. BuildColumnsList prepends it, and BuildQBTModel shows the latest balance
        /// timestamp when it is empty.
        /// </summary>
        private string GetRTColumnPrefix(string dbColumnName)
        {
            if (CB_NET_WORTH_SIGNED == dbColumnName ||
                CB_CASH_MKT_VALUE == dbColumnName ||
                CB_OPTION_MKT_FUND == dbColumnName ||
                CB_OPTION_IN_THE_MONEY_AMOUNT == dbColumnName ||
                CB_MARGIN_EQUITY == dbColumnName ||
                CB_MARGIN_EQUITY_PERCENT == dbColumnName ||
                CB_MARGIN_MKT_VALUE == dbColumnName ||
                CB_HOUSE_CALL_SURPLUS == dbColumnName ||
                CB_SHORT_MKT_VALUE == dbColumnName ||
                CB_NYSE_CALL_SURPLUS == dbColumnName)
            {
                return CB_BALRT_ALIAS;
            }
            return "";
        }

        /// <summary>
        /// Returns "E." for the fourteen rapid columns and an empty string otherwise.
        /// BuildColumnsList and BuildQBTModel only test whether the result is empty and do not
        /// prepend it.
        /// </summary>
        private string GetRapidColumnPrefix(string dbColumnName)
        {
            if (CB_CASH_COVER_PUT_CREDIT == dbColumnName ||
                CB_OO_CASH_AVAIL_PURCH_SEC == dbColumnName ||
                CB_OO_MARGIN_BUY_POWER == dbColumnName ||
                OO_TOT_CASH_MARGIN_BUY_POWER == dbColumnName ||
                CB_OO_NONMARGIN_SEC_BUY_POWER == dbColumnName ||
                CB_INTRADAY_BUYING_POWER == dbColumnName ||
                CB_CASH_AVAIL_TO_WITHDRAW == dbColumnName ||
                CB_INTRA_OPTION_REQUIREMENT == dbColumnName ||
                OO_BPWR_USED_CMGN == dbColumnName ||
                OO_PPWR_USED_CASH == dbColumnName ||
                CB_CASH_INTRADAY_BALANCE == dbColumnName ||
                CB_MARGIN_INTRADAY_BALANCE == dbColumnName ||
                CB_SHORT_INTRADAY_BALANCE == dbColumnName ||
                CB_INTRA_FED_CALL_SURP == dbColumnName)
            {
                return CB_BALRAPID_ALIAS;
            }
            return "";
        }
        #endregion Implementation of IService<quickBalanceRequest,QBTModel>

        #region State Implementation
        /// <summary>
        /// Proceed to next state based on current QBT state
        /// </summary>
        private void UpdateQBTState()
        {
            // Does nothing until Execute has created a model, so events that arrive before the
            // first load leave the state unchanged.
            if (QbtModel == null)
            {
                return;
            }
            // Static lock, so state steps of all instances run one at a time. Each call runs one
            // handler for the current state, so getting from NOT_STREAMING to STREAMING takes at
            // least two calls; the later one comes from any event that calls UpdateQBTState.
            Monitor.Enter(_qbtStateLock);  
            try
            {
                switch (_qbtState)
                {
                    case QBTStateTypes.NOT_STREAMING:
                        {
                            StateNotStreaming();
                        }
                        break;
                    case QBTStateTypes.STANDBY_FOR_STREAMING:
                        {
                            StateStandbyForStreaming();
                        }
                        break;
                    case QBTStateTypes.STREAMING:
                        {
                            StateStreaming();
                        }
                        break;
                    case QBTStateTypes.STOPPING_STREAMING:
                        {
                            StateStopStreaming();
                        }
                        break;
                }
            }
            finally
            {
                Monitor.Exit(_qbtStateLock);
            }
        }

        /// <summary>
        /// Start streaming when there is an account loaded and current update interval is 3 seconds
        /// </summary>
        /// <returns>bool true/false of successful execution</returns>
        private bool StateNotStreaming()
        {
            // Streaming needs a model, a three-second interval, an available account, a
            // NET_WORTH_SIGNED column and loaded positions. The state moves to
            // STANDBY_FOR_STREAMING before anything starts, and stays there if the quote service
            // is already streaming or positions are multi-currency. A failed InitQBTStreaming
            // returns the state to NOT_STREAMING.
            try
            {
                //  Do not start streaming unless the Quote Update Interval is exactly 3 seconds.
                if ((QbtModel != null) &&
                    (QBTStateTypes.NOT_STREAMING == _qbtState) &&
                    (QuoteUpdateIntervalTypes.THREESECS == _quoteUpdateInterval) &&
                    _isAcctAvailable && _isStreamingFieldsAvailable && _positions != null)
                {
                    var isStreamingActive = _quoteService.IsStreamingActive;
                    _qbtState = QBTStateTypes.STANDBY_FOR_STREAMING;
                    if (!isStreamingActive && !_isMultiCurrCode)
                    {
                        if (InitQBTStreaming())
                        {
                            // InitQBTStreaming may already have set STREAMING, so only a
                            // NOTSTREAMING status is moved to WAITFORSTREAMING.
                            if (StreamingStatusTypes.STREAMINGSTATUS_NOTSTREAMING == _streamingStatus)
                            {
                                _streamingStatus = StreamingStatusTypes.STREAMINGSTATUS_WAITFORSTREAMING;
                            }
                        }
                        else
                        {
                            _qbtState = QBTStateTypes.NOT_STREAMING;
                        }
                    }
                    else
                    {
                        Logger.Value.Debug(MethodBase.GetCurrentMethod(), "StateNotStreaming - Streaming not active");
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
            return true;
        }

        /// <summary>
        /// Wait for state change and move to streaming state when balance and streaming status available
        /// </summary>
        /// <returns>bool true/false of successful execution</returns>
        private bool StateStandbyForStreaming()
        {
            // Enters STREAMING once balances exist, the quote service has reported ready, and the
            // status is STREAMING. If the interval, model, net column, account or a NOTSTREAMING
            // status rules streaming out, it stops in the same call. Otherwise it stays in standby
            // until a later call.
            try
            {
                if (QBTStateTypes.STANDBY_FOR_STREAMING == _qbtState)
                {
                    if ((_balances != null) &&
                        _isReadyToStream &&
                        (StreamingStatusTypes.STREAMINGSTATUS_STREAMING == _streamingStatus))
                    {
                        // UpdateNetStreamingBalance is subscribed only on entering STREAMING and
                        // removed by StateStopStreaming and Dispose, so one subscription exists
                        // per streaming period.
                        _qbtState = QBTStateTypes.STREAMING;

                        // Register a second event for Streaming
                        _quoteService.UpdateNetStreamingBalanceEvent += UpdateNetStreamingBalance;
                        DispatcherHelper.UIDispatcher.BeginInvoke((Action)(() =>
                        {
                            // Rebuilt so the net field is marked streaming, now that the state is
                            // STREAMING.
                            BuildQBTModel(_isLastRTUpdate);
                        }));
                        return true; //current state indicates streaming in progress
                    }
                    else
                    {
                        // If conditions for continued streaming are not true, stop streaming
                        if ((QuoteUpdateIntervalTypes.THREESECS != _quoteUpdateInterval) ||
                            (QbtModel == null) ||
                            (!_isStreamingFieldsAvailable) ||
                            (!_isAcctAvailable) ||
                            (StreamingStatusTypes.STREAMINGSTATUS_NOTSTREAMING == _streamingStatus))
                        {
                            _qbtState = QBTStateTypes.STOPPING_STREAMING;
                            // Stops in the same call rather than waiting for the next
                            // UpdateQBTState.
                            return StateStopStreaming();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
            return true;
        }

        /// <summary>
        /// While in streaming state, check for any event that should end streaming 
        /// </summary>
        /// <returns>bool true/false of successful execution</returns>
        private bool StateStreaming()
        {
            // Leaves STREAMING when the interval changes, the account becomes unavailable, the net
            // column disappears, or the status is no longer STREAMING. It then returns the result
            // of StateStopStreaming, and returns false while streaming continues.
            var bNextStateProcessor = false;
            try
            {
                if ((QbtModel != null) &&
                    (QBTStateTypes.STREAMING == _qbtState) &&
                    ((QuoteUpdateIntervalTypes.THREESECS != _quoteUpdateInterval) ||
                    (!_isAcctAvailable) ||
                    (!_isStreamingFieldsAvailable) ||
                    (StreamingStatusTypes.STREAMINGSTATUS_STREAMING != _streamingStatus)))
                {
                    _qbtState = QBTStateTypes.STOPPING_STREAMING;
                    bNextStateProcessor = StateStopStreaming();
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
            return bNextStateProcessor;
        }

        /// <summary>
        /// End streaming and set state to NOT_STREAMING
        /// </summary>
        /// <returns>bool true/false of successful execution</returns>
        private bool StateStopStreaming()
        {
            // Acts only in STOPPING_STREAMING: it stops the quote stream, returns to
            // NOT_STREAMING, drops the streaming subscription and queues a rebuild. It returns
            // true then, and false in any other state or on an exception.
            try
            {
                if (QBTStateTypes.STOPPING_STREAMING == _qbtState)
                {
                    // Stop streaming
                    StopStreaming();

                    // The state is set before the rebuild is queued, so the rebuild sees
                    // NOT_STREAMING.
                    _qbtState = QBTStateTypes.NOT_STREAMING;

                    // Unregister the second event for Streaming
                    _quoteService.UpdateNetStreamingBalanceEvent -= UpdateNetStreamingBalance;

                    // Rebuild fields to show non-streamed data and timestamp
                    DispatcherHelper.UIDispatcher.BeginInvoke((Action)(() =>
                    {
                        // With the state back at NOT_STREAMING, the net field gets its balance
                        // text and timestamp tooltip again.
                        BuildQBTModel(_isLastRTUpdate);
                    }));
                    return true;
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
            return false;
        }

        /// <summary>
        /// if requirements are not met to stream, stop streaming
        /// </summary>
        private void StopStreaming()
        {
            // Clearing _isReadyToStream means a new ReadyToStream with result 1 is needed before
            // the next STREAMING state.
            try
            {
                var isStreamingActive = _quoteService.IsStreamingActive;
                if (isStreamingActive)
                {
                    _quoteService.StopStreaming();
                }
                _isReadyToStream = false;
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        /// <summary>
        /// if there is a line drop, reset state
        /// </summary>
        private void LineDropped()
        {
            // Changes no flag itself; it only reruns the checks of the current state.
            if (QbtModel != null)
            {
                UpdateQBTState();
            }
        }

        /// <summary>
        /// initial configuration to start streaming
        /// </summary>
        /// <returns>bool true/false of successful execution</returns>
        private bool InitQBTStreaming()
        {
            // Builds a comma-separated symbol list from the positions and restarts quote streaming
            // with it. It returns false only when positions are null or an exception occurs. An
            // empty list or a failed stop or start still returns true, which leaves the state in
            // STANDBY_FOR_STREAMING.
            try
            {
                if (_positions == null)
                {
                    Logger.Value.Error(MethodBase.GetCurrentMethod(), "InitQBTStreaming - Positions empty");
                    return false;
                }
                var sb = new StringBuilder();
                var symbol = string.Empty;
                var cusip = string.Empty;
                var secType = string.Empty;
                var secTypeFirstChar = ' ';
                // Append the symbol of each position to make the request
                for (int i = 0; i < _positions.Count; i++)
                {
                    secType = _positions[i].SecType;
                    // An empty SecType throws here, and the catch returns false.
                    secTypeFirstChar = secType[0];
                    // For example, positions ABC with SecType "1", XYZ with "6", and one whose
                    // Symbol contains its Cusip give the list "ABC".
                    if ((secTypeFirstChar == C_TYPE_FIVE) || (secTypeFirstChar == C_TYPE_SIX) || (secTypeFirstChar == C_TYPE_SEVEN))
                    {
                        Logger.Value.Error(MethodBase.GetCurrentMethod(), "InitQBTStreaming - Ignoring Sec Type: " + secTypeFirstChar);
                    }
                    else
                    {
                        symbol = _positions[i].Symbol;
                        cusip = _positions[i].Cusip;
                        // An empty Cusip is contained in any symbol, so such a position is skipped
                        // as well.
                        if (symbol.Contains(cusip))
                        {
                            Logger.Value.Error(MethodBase.GetCurrentMethod(), "InitQBTStreaming - - Ignoring Symbol: " + symbol);
                        }
                        else
                        {
                            if (sb.Length != 0)
                            {
                                sb.Append(",");
                            }
                            sb.Append(symbol);
                        }
                    }
                }
                //if sb empty then not streaming symbols found
                if (sb.Length != 0)
                {
                    IDictionary<string, string> symbolsDict = new Dictionary<string, string>();
                    symbolsDict.SafeAdd(CB_SYMBOL, sb.ToString());
                    symbolsDict.SafeAdd(CB_SUBSCRIBER, CB_WATCHLIST);

                    // The current stream must stop successfully before StartStreaming is tried.
                    // When the start succeeds, SetQBTStreaming(1) is called and the status becomes
                    // STREAMING.
                    if (_quoteService.StopStreaming())
                    {
                        var streamingStarted = _quoteService.StartStreaming(symbolsDict);
                        if(streamingStarted)
                        {
                            _quoteService.SetQBTStreaming(1);
                            _streamingStatus = StreamingStatusTypes.STREAMINGSTATUS_STREAMING;
                        }
                    }
                }
                else
                {
                    Logger.Value.Error(MethodBase.GetCurrentMethod(), "InitQBTStreaming - Empty Symbol list");
                }
            }
            catch (Exception)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), "InitQBTStreaming  - General Catch ");
                return false;
            }
            return true;
        }
        #endregion State Implementation

        #region Public Members
        /// <summary>
        /// Raises PropertyChanged on every assignment; Execute assigns a new model once per load.
        /// </summary>
        public QBTModel QbtModel
        {
            get { return _qbtModel; }
            set { _qbtModel = value; RaisePropertyChanged("QbtModel"); }
        }
        /// <summary>
        /// Raised with the preference value when QUICKBALANCES_DEFAULT_ACCOUNT is non-empty and
        /// does not contain the current account number.
        /// </summary>
        public event Action<string> DefaultAccountChangedEvent;

        /// <summary>
        /// Sends a balances request for the current account with REALTIME_BAL "0", request type
        /// ACCOUNT, CURRENCY_IND "Y" and shape context QB. Its callback ignores the response.
        /// Without an account number, the request carries no ACCT_NUM.
        /// </summary>
        public void Refresh()
        {
            try
            {
                if (QbtModel == null)
                {
                    return;
                }
                IDictionary<string, string> accInfoDict = new Dictionary<string, string>();
                if (!string.IsNullOrEmpty(QbtModel.AccountNumber))
                {
                    accInfoDict.SafeAdd(CB_ACCT_NUM, QbtModel.AccountNumber);
                }
                if (_isRapidBalancesEnabled)
                {
                    Logger.Value.Debug(MethodBase.GetCurrentMethod(), "Rapid balance request");
                    accInfoDict.SafeAdd(CB_ESTIMATED, CB_ESTIMATED_BAL_TRUE);
                }
                else
                {
                    Logger.Value.Debug(MethodBase.GetCurrentMethod(), "Prior/Intraday balance request");
                    accInfoDict.SafeAdd(CB_ESTIMATED, CB_ESTIMATED_BAL_FALSE);
                }
                accInfoDict.SafeAdd(CB_REALTIME_BAL, CB_REALTIME_BAL_FALSE);
                accInfoDict.SafeAdd(CB_REQUEST_TYPE, CB_ACCOUNT);
                accInfoDict.SafeAdd(CB_CURRENCY_IND, "Y");
                accInfoDict.SafeAdd(CB_SHAPECONTEXT, CB_QB);

                accInfoDict.SafeAdd(CB_ESTIMATED, CB_ESTIMATED_BAL_TRUE);
                var accInfoRequest = new RequestQuery(accInfoDict);
                Request<RequestQuery, Balances> balanceRequest = new Request<RequestQuery, Balances>(
                    accInfoRequest,
                    result =>
                    {
                    }
                    );
                balanceRequest.Invoke(_balancesService);
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        #endregion Public Members

        #region Release
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Removes every handler the constructor registered, plus the streaming subscription, then
        /// drops services, model, queue and column lists. _disposed is set at the end, so a second
        /// call skips all of it. Handlers that check QbtModel return early afterwards.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    //Unregister Event
                    if (_quoteService != null)
                    {
                        _quoteService.UpdateNetStreamingBalanceEvent -= UpdateNetStreamingBalance;
                        _quoteService.QuoteUpdateIntervalChangedEvent -= QBTUpdateIntervalChanged;
                        _quoteService.ReadyToStreamEvent -= ReadyToStream;
                        ((IQuoteEvents)_quoteService).StreamingStatusEvent -= StreamingStatusChanged;
                    }
                    if (_preferenceService != null)
                    {
                        _preferenceService.PreferenceTableSetEvent -= PreferenceTableSettingChanged;
                    }
                    if (_balancesService != null)
                    {
                        _balancesService.BalancesTableUpdateEvent -= BalancesTableUpdate;
                        _balancesService.MultiMarginBalanceUpdateEvent -= MultiMarginBalanceUpdate;
                        _balancesService.RealTimeBalancesUpdateEvent -= RealTimeBalancesUpdate;
                        _balancesService.OnRTBalancesFailedEvent -= OnRTBalancesFailed;
                        _balancesService.QuickBalancesRequestFailedEvent -= OnQuickBalancesRequestFailed;
                        _balancesService.QuickBalancesUpdateEvent -= OnQuickBalancesUpdate;
                        _balancesService.IntradayAndRealTimeBalancesUpdateEvent -= IntradayAndRealTimeBalancesUpdate;
                    }
                    if (_dataEngineService != null)
                    {
                        _dataEngineService.LineDroppedEvent -= LineDropped;
                    }
                    if (_positionsService != null)
                    {
                        _positionsService.PositionsTableUpdateEvent -= PositionsTableUpdate;
                    }

                    _quoteService = null;
                    _preferenceService = null;
                    _balancesService = null;
                    _positionsService = null;
                    _dataEngineService = null;
                    _qbtModel = null;
                    _requestQueue = null;
                    if (_lstColumns != null)
                    {
                        _lstColumns.Clear();
                        _lstColumns = null;
                    }
                    if (_lstRapidNonRTColumns != null)
                    {
                        _lstRapidNonRTColumns.Clear();
                        _lstRapidNonRTColumns = null;
                    }
                    if (_lstRapidRTColumns != null)
                    {
                        _lstRapidRTColumns.Clear();
                        _lstRapidRTColumns = null;
                    }
                    if (_lstRTColumns != null)
                    {
                        _lstRTColumns.Clear();
                        _lstRTColumns = null;
                    }
                }
            }
            _disposed = true;
        }
        #endregion Release

        #region EventRegions

        /// <summary>
        /// Event to receive streaming net balance from the quote service
        /// </summary>
        /// <param name="dblNetAsOfPriorClose">Double net total</param>
        /// <param name="dblNetStreamingBal">Double net streaming balance</param>
        /// <param name="dblNetTradeDateBalances">Double Net trade date balances</param>
        private void UpdateNetStreamingBalance(double dblNetAsOfPriorClose, double dblNetStreamingBal, double dblNetTradeDateBalances)
        {
            // Stores the new net under netLockObject and writes it to the first field marked
            // streaming. i counts the fields before that one, so the tooltip can use _lstColumns
            // at the same index.
            var i = 0;
            try
            {
                lock (netLockObject)
                {
                    this.dblNetStreaming = dblNetStreamingBal;
                    if (QbtModel != null)
                    {
                        foreach (var field in QbtModel.QBTFields)
                        {
                            if (field.IsStreaming)
                            {
                                // "R" round-trip formatting keeps the prior-close net as a string
                                // that parses back to the same double.
                                QbtModel.FieldPrevMarketValue = dblNetAsOfPriorClose.ToString("R");
                                UpdateNetField(field, i);
                                break;
                            }
                            i++;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        /// <summary>
        /// Event to update the fields with the streaming value
        /// </summary>
        /// <param name="field">QBTField</param> 
        /// <param name="index">Int index of the QBTField to update</param>          
        private void UpdateNetField(QBTField field, int index)
        {
            // Formats the streamed net, e.g. 98765.4 gives "98,765.40". For a NET_WORTH_SIGNED
            // column the tooltip becomes "Net* - Total Account Value | Streaming". With
            // multi-currency positions the old tooltip stays. The caller holds netLockObject.
            try
            {
                field.FieldValue = dblNetStreaming.ToString("#,##0.00");
                if (!_isMultiCurrCode)
                {
                    var strTooltip = GetRealName(_lstColumns[index]);
                    strTooltip += " | " + CB_TOOLTIP_STREAMING;
                    field.FieldTooltip = strTooltip;
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }
        /// <summary>
        /// Event to handle whenever a preference table gets updated
        /// </summary>
        /// <param name="preferenceName"></param>
        private void PreferenceTableSettingChanged(string preferenceName)
        {
            // Handles two preference names. QuickBalancePreferences rereads the default-account
            // and RAPID_BALANCE keys. This account's QBPREF name rebuilds the columns and model
            // once balances exist. Any other name is ignored.
            Request<PreferenceRequest, string> defaultAccPrefRequest, rapidPrefRequest;
            try
            {
                if (preferenceName == C_PREF_QUICKBALANCES)
                {
                    //Get the default account preference
                    defaultAccPrefRequest = new Request<PreferenceRequest, string>(
                        new PreferenceRequest { Key = "QUICKBALANCES_DEFAULT_ACCOUNT", PreferenceName = C_PREF_QUICKBALANCES },
                           resPref =>
                           {
                               // The test is Contains, not equality, so a preference value that
                               // includes the current account number raises nothing.
                               if (!string.IsNullOrEmpty(resPref.Result) && !resPref.Result.Contains(QbtModel.AccountNumber))
                               {
                                   if (this.DefaultAccountChangedEvent != null)
                                       this.DefaultAccountChangedEvent(resPref.Result);
                               }
                           });
                    defaultAccPrefRequest.Invoke(_preferenceService);
                    rapidPrefRequest = new Request<PreferenceRequest, string>(
                        new PreferenceRequest { Key = C_RAPID_BALANCE, PreferenceName = C_PREF_QUICKBALANCES },
                        result =>
                        {
                            if (!string.IsNullOrEmpty(result.Result))
                            {
                                // Only a real change acts. "Y" while disabled enables rapid
                                // balances, rebuilds and refreshes; "N" while enabled disables
                                // them and only rebuilds. Repeated or other values do nothing.
                                if (!_isRapidBalancesEnabled && result.Result == "Y")
                                {
                                    _isRapidBalancesEnabled = true;
                                    // The balances service gets the new setting right away, before
                                    // the queued rebuild and the refresh request.
                                    _balancesService.IsRapidBalance = _isRapidBalancesEnabled;
                                    Logger.Value.Debug(MethodBase.GetCurrentMethod(), "Rapid Balances Enabled: " + _isRapidBalancesEnabled);

                                    DispatcherHelper.UIDispatcher.BeginInvoke((Action)(() =>
                                    {
                                        BuildQBTModel(_isLastRTUpdate);
                                    }));
                                    if ((QbtModel != null))
                                    {
                                        Refresh();
                                    }
                                }
                                else if (_isRapidBalancesEnabled && result.Result == "N")
                                {
                                    _isRapidBalancesEnabled = false;
                                    _balancesService.IsRapidBalance = _isRapidBalancesEnabled;
                                    Logger.Value.Debug(MethodBase.GetCurrentMethod(), "Rapid Balances Enabled: " + _isRapidBalancesEnabled);
                                    DispatcherHelper.UIDispatcher.BeginInvoke((Action)(() =>
                                    {
                                        BuildQBTModel(_isLastRTUpdate);
                                    }));
                                }
                            }
                            else
                            {
                                Logger.Value.Debug(MethodBase.GetCurrentMethod(), "Error getting the Rapid Balances preferences");
                            }
                        });
                    rapidPrefRequest.Invoke(_preferenceService);
                }
                else if (_currAccPrefName == preferenceName && _balances!=null)
                {
                    Logger.Value.Debug(MethodBase.GetCurrentMethod(), _currAccPrefName);
                    // The columns are rebuilt first, and the model and state are updated in the
                    // callback, after the new lists are in place.
                    BuildColumnsList(_currAccPrefName, () =>
                    {
                        DispatcherHelper.UIDispatcher.BeginInvoke((Action)(() =>
                        {
                            BuildQBTModel(_isLastRTUpdate);
                            UpdateQBTState();
                        }));
                    });
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        /// <summary>
        /// Event to determine if the Quick Balances request failed, and make a prior/intraday balance request.
        /// </summary>
        /// <param name="strAccNum">string Account Number</param>
        private void OnQuickBalancesRequestFailed(string strAccNum)
        {
            // Falls back to a prior/intraday request (real-time "0", estimated "0") for QbtModel's
            // account. Its callback sets _isQuickBalancesRequestFailed whatever the result, so the
            // next BalancesTableUpdate for the account sends a real-time request again. With no
            // model, the account lookup throws and is logged.
            IDictionary<string, string> accInfoDict;
            Request<RequestQuery, Balances> balanceRequest;
            try
            {
                Logger.Value.Debug(MethodBase.GetCurrentMethod(), "OnQuickBalancesRequestFailed( ) - Prior/Intraday balance request\r\n");
                accInfoDict = new Dictionary<string, string>();
                accInfoDict.SafeAdd(CB_REALTIME_BAL, CB_REALTIME_BAL_FALSE);
                accInfoDict.SafeAdd(CB_ESTIMATED, CB_ESTIMATED_BAL_FALSE);
                accInfoDict.SafeAdd(CB_REQUEST_TYPE, CB_ACCOUNT);
                accInfoDict.SafeAdd(CB_ACCT_NUM, QbtModel.AccountNumber);
                accInfoDict.SafeAdd(CB_SHAPECONTEXT, CB_QB);
                var requestQuery = new RequestQuery(accInfoDict);
                balanceRequest = new Request<RequestQuery, Balances>(
                    requestQuery,
                    result =>
                    {
                        //Set isQuickBalancesRequestFailed
                        _isQuickBalancesRequestFailed = true;
                    });
                balanceRequest.Invoke(_balancesService);
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        /// <summary>
        /// Event for when request to the balance service has failed
        /// </summary>
        /// <param name="strAccNum"></param>
        private void OnRTBalancesFailed(string strAccNum, string strRequestFrom)
        {
            // Reacts only to failures of QB requests for the loaded account. It clears _balances
            // and requests non-real-time, non-estimated balances. On a result, it passes the net
            // figures to the quote service and rebuilds with the non-rapid lists.
            IDictionary<string, string> accInfoDict;
            Request<RequeryQuery, Balances> balanceRequest;
            try
            {
                if (strRequestFrom == CB_QB)
                {
                    if (QbtModel != null && QbtModel.AccountNumber == strAccNum)
                    {
                        accInfoDict = new Dictionary<string, string>();
                        accInfoDict.SafeAdd(CB_REALTIME_BAL, CB_REALTIME_BAL_FALSE);
                        accInfoDict.SafeAdd(CB_REQUEST_TYPE, CB_ACCOUNT);
                        accInfoDict.SafeAdd(CB_ACCT_NUM, QbtModel.AccountNumber);
                        accInfoDict.SafeAdd(CB_ESTIMATED, CB_ESTIMATED_BAL_FALSE);
                        // While _balances is null, builds return early and STANDBY_FOR_STREAMING
                        // cannot move to STREAMING.
                        _balances = null;
                        var requestQuery = new RequeryQuery(accInfoDict);
                        balanceRequest = new Request<RequeryQuery, Balances>(
                            requestQuery,
                            result =>
                            {
                                string strBalance;
                                double oldNet, oldNetTDBalances;
                                if (result.Result != null)
                                {
                                    _balances = result.Result;
                                    _isQBUpdate = false;
                                    strBalance = _balances.BalancesFields[CB_NET_WORTH_SIGNED];
                                    double.TryParse(strBalance, out oldNet);
                                    strBalance = _balances.BalancesFields[CB_NET_TRADE_DATE_BALANCES];
                                    double.TryParse(strBalance, out oldNetTDBalances);
                                    oldNetTDBalances = -1.0 * oldNetTDBalances;
                                    _quoteService.SetAccountBalancesData(oldNet, dblNetStreaming, oldNetTDBalances);
                                    DispatcherHelper.UIDispatcher.BeginInvoke((Action)(() =>
                                    {
                                        BuildQBTModel();
                                        UpdateQBTState();
                                    }));
                                }
                                else
                                {
                                    Logger.Value.Debug(MethodBase.GetCurrentMethod(), "OnRTBalancesFailed( ) - Empty balances\r\n");
                                }
                            });
                        balanceRequest.Invoke(_balancesService);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        /// <summary>
        /// Event to make a real time balances request
        /// </summary>
        /// <param name="acctNum">string Account Number</param>
        private void OnQuickBalancesUpdate(string acctNum)
        {
            // If the account is not yet available, reruns Execute first. It then sends a real-time
            // shaped request; a non-null answer sets _isRTRequestFromQB, so later push follow-ups
            // ask for estimated data.
            Request<string, QBTModel> quickBalanceRequest;
            IDictionary<string, string> accInfoDict;
            Request<RequestQuery, Balances> balanceRequest;
            try
            {
                if (QbtModel == null)
                {
                    return;
                }
                if (!_isAcctAvailable)
                {
                    // QbtModel is read when the callback runs, so queued requests receive the
                    // model created by this Execute rerun, not the one present when they were
                    // queued.
                    quickBalanceRequest = new Request<string, QBTModel>(
                        QbtModel.AccountNumber,
                        result =>
                        {
                            if (result.Result != null && _requestQueue != null)
                            {
                                while (_requestQueue.Count > 0)
                                {
                                    _requestQueue.Dequeue().InvokeComplete(QbtModel);
                                }
                            }
                        });
                    Execute(quickBalanceRequest);
                }
                // Cleared because a new real-time attempt is being made; a later failure sets it
                // again.
                _isQuickBalancesRequestFailed = false;
                Logger.Value.Debug(MethodBase.GetCurrentMethod(), "QuickBalancesUpdate( ) - Realtime balance request\r\n");
                accInfoDict = new Dictionary<string, string>();
                accInfoDict.SafeAdd(CB_REALTIME_BAL, CB_REALTIME_BAL_TRUE);
                accInfoDict.SafeAdd(CB_REQUEST_TYPE, CB_REQUEST_TYPE_SHAPE);
                accInfoDict.SafeAdd(CB_SHAPECONTEXT, CB_QB);
                accInfoDict.SafeAdd(CB_ACCT_NUM, QbtModel.AccountNumber);
                accInfoDict.SafeAdd(CB_ESTIMATED, CB_ESTIMATED_BAL_FALSE);
                var requestQuery = new RequestQuery(accInfoDict);
                balanceRequest = new Request<RequestQuery, Balances>(
                    requestQuery,
                    result =>
                    {
                        if (result.Result != null)
                        {
                            _isRTRequestFromQB = true;
                        }
                    });
                balanceRequest.Invoke(_balancesService);
            }
            catch (Exception ex)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Event to handle when the balances table gets updated
        /// </summary>
        /// <param name="acctNum">string Account Number</param>
        private void BalancesTableUpdate(string acctNum, string updateSrc, int isDayTrader)
        {
            // Acts only for the loaded account, and only on the first update after a load, after a
            // quick-balances failure, or when updateSrc is "OOBAL"; other updates are ignored.
            Request<string, QBTModel> quickBalanceRequest;
            IDictionary<string, string> accInfoDict;
            Request<RequestQuery, Balances> balanceRequest;
            try
            {
                if (QbtModel == null)
                {
                    return;
                }
                if (QbtModel.AccountNumber == acctNum)
                {
                    if (_isInitialBalancesTableUpdate || _isQuickBalancesRequestFailed || updateSrc.Equals("OOBAL"))
                    {
                        Logger.Value.Debug(MethodBase.GetCurrentMethod(), string.Empty);
                        // Cleared so later ordinary updates do not trigger more real-time
                        // requests.
                        _isInitialBalancesTableUpdate = false;
                        if (!_isAcctAvailable)
                        {
                            quickBalanceRequest = new Request<string, QBTModel>(
                                QbtModel.AccountNumber,
                                result =>
                                {
                                    if (result.Result != null && _requestQueue != null)
                                    {
                                        while (_requestQueue.Count > 0)
                                        {
                                            _requestQueue.Dequeue().InvokeComplete(QbtModel);
                                        }
                                    }
                                });
                            Execute(quickBalanceRequest);
                        }
                        Logger.Value.Debug(MethodBase.GetCurrentMethod(), "Realtime balance request");
                        accInfoDict = new Dictionary<string, string>();
                        accInfoDict.SafeAdd(CB_REALTIME_BAL, CB_REALTIME_BAL_TRUE);
                        accInfoDict.SafeAdd(CB_REQUEST_TYPE, CB_REQUEST_TYPE_SHAPE);
                        accInfoDict.SafeAdd(CB_CURRENCY_IND, "Y");
                        accInfoDict.SafeAdd(CB_SHAPECONTEXT, CB_QB);
                        accInfoDict.SafeAdd(CB_ACCT_NUM, QbtModel.AccountNumber);
                        accInfoDict.SafeAdd(CB_ESTIMATED, CB_ESTIMATED_BAL_FALSE);
                        var requestQuery = new RequestQuery(accInfoDict);
                        balanceRequest = new Request<RequestQuery, Balances>(
                            requestQuery,
                            res =>
                            {
                                // A non-null answer clears _isRTRequestFromQB, so push follow-ups
                                // then ask for non-estimated data.
                                if (res.Result != null)
                                {
                                    _isRTRequestFromQB = false;
                                }
                            });
                        balanceRequest.Invoke(_balancesService);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        /// <summary>
        /// Event to handle updates to the balances when in combination.
        /// </summary>
        /// <param name="inputDict">Dictionary with data from the web service</param>
        private void IntradayAndRealTimeBalancesUpdate(Dictionary<string, string> inputDict)
        {
            // Handles a push notice carrying account, timestamp and PX_STATUS. For the loaded,
            // available account it requeries the balances, real-time or not depending on the
            // status, and rebuilds the model. Notices for other accounts, or without ACCT_NUM, are
            // ignored.
            string acctNum, merlinTimeStamp, pxStatus;
            Dictionary<string, string> accInfoDict;
            Request<RequeryQuery, Balances> balanceRequest;
            if (QbtModel == null)
            {
                return;
            }
            try
            {
                acctNum = string.Empty;
                merlinTimeStamp = string.Empty;
                pxStatus = string.Empty;
                // Set before the account check, so even an ignored notice makes later follow-up
                // responses count as push data.
                _isQBTUpdateRealTime = true;
                if (inputDict.ContainsKey(CB_ACCT_NUM))
                {
                    acctNum = inputDict[CB_ACCT_NUM];
                }

                // Check if the account number is the one matching the QBT Model
                // Throw out any responses that are not for this QBT
                var isRTFailed = false;
                // The account must match, be non-empty and be available; an empty or missing
                // ACCT_NUM never matches a loaded account.
                if (QbtModel.AccountNumber == acctNum && (!String.IsNullOrEmpty(QbtModel.AccountNumber)) && _isAcctAvailable)
                {
                    Logger.Value.Debug(MethodBase.GetCurrentMethod(), "IntradayAndRealTimeBalancesUpdate()\r\n");
                    if (inputDict.ContainsKey(CB_MERLIN_TIME_STAMP))
                    {
                        merlinTimeStamp = inputDict[CB_MERLIN_TIME_STAMP];
                    }
                    accInfoDict = new Dictionary<string, string>();
                    // Unlike RealTimeBalancesUpdate, this handler sends the timestamp even when it
                    // is empty.
                    accInfoDict.SafeAdd(CB_MERLIN_TIME_STAMP, merlinTimeStamp);
                    if (inputDict.ContainsKey(CB_PX_STATUS))
                    {
                        pxStatus = inputDict[CB_PX_STATUS];
                    }
                    long status;
                    // A missing or empty PX_STATUS, "2" or "3" counts as failed and requests plain
                    // ACCOUNT data. Any other value, including text that does not parse and so
                    // reads as 0, requests SHAPEDACCOUNT real-time data.
                    if (!String.IsNullOrEmpty(pxStatus))
                    {
                        long.TryParse(pxStatus, out status);
                        if (status == 2 || status == 3)
                        {
                            isRTFailed = true;
                        }
                    }
                    else
                    {
                        isRTFailed = true;
                    }
                    if (isRTFailed)
                    {
                        accInfoDict.SafeAdd(CB_REALTIME_BAL, CB_REALTIME_BAL_FALSE);
                        accInfoDict.SafeAdd(CB_REQUEST_TYPE, CB_ACCOUNT);
                        accInfoDict.SafeAdd(CB_ACCT_NUM, QbtModel.AccountNumber);
                    }
                    else
                    {
                        accInfoDict.SafeAdd(CB_REALTIME_BAL, CB_REALTIME_BAL_TRUE);
                        accInfoDict.SafeAdd(CB_REQUEST_TYPE, CB_REQUEST_TYPE_SHAPE);
                        accInfoDict.SafeAdd(CB_SHAPECONTEXT, CB_QB);
                        accInfoDict.SafeAdd(CB_ACCT_NUM, QbtModel.AccountNumber);
                    }
                    // EST_BAL_REQ follows _isRTRequestFromQB: "1" after the real-time request from
                    // OnQuickBalancesUpdate has answered, and "0" after the one from
                    // BalancesTableUpdate.
                    if (_isRTRequestFromQB)
                    {
                        accInfoDict.SafeAdd(CB_ESTIMATED, CB_ESTIMATED_BAL_TRUE);
                    }
                    else
                    {
                        accInfoDict.SafeAdd(CB_ESTIMATED, CB_ESTIMATED_BAL_FALSE);
                    }
                    var requestQuery = new RequeryQuery(accInfoDict);
                    balanceRequest = new Request<RequeryQuery, Balances>(
                        requestQuery,
                        result =>
                        {
                            string strBalance;
                            double oldNet, oldNetDTBalances;
                            if (result.Result != null)
                            {
                                _balances = result.Result;
                                // _isQBTUpdateRealTime was set on entry, so this makes _isQBUpdate
                                // true and the build uses the rapid lists.
                                if (_isRTRequestFromQB || _isQBTUpdateRealTime)
                                {
                                    _isQBUpdate = true;
                                }
                                else
                                {
                                    _isQBUpdate = false;
                                }
                                strBalance = _balances.BalancesFields[CB_NET_WORTH_SIGNED];
                                double.TryParse(strBalance, out oldNet);
                                strBalance = _balances.BalancesFields[CB_NET_TRADE_DATE_BALANCES];
                                double.TryParse(strBalance, out oldNetDTBalances);
                                oldNetDTBalances = -1.0 * oldNetDTBalances;
                                _quoteService.SetAccountBalancesData(oldNet, dblNetStreaming, oldNetDTBalances);
                                // Both branches rebuild with isRTUpdate set to !isRTFailed. A good
                                // status gives the rapid RT list; a failed one gives the rapid
                                // non-RT list with the E./B. aliases.
                                if (isRTFailed)
                                {
                                    DispatcherHelper.UIDispatcher.BeginInvoke((Action)(() =>
                                    {
                                        BuildQBTModel(!isRTFailed);
                                        UpdateQBTState();
                                    }));
                                }
                                else
                                {
                                    DispatcherHelper.UIDispatcher.BeginInvoke((Action)(() =>
                                    {
                                        BuildQBTModel(!isRTFailed);
                                        UpdateQBTState();
                                    }));
                                }
                            }
                        });
                    balanceRequest.Invoke(_balancesService);
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }


        /// <summary>
        /// Event to handle updates to the real time balances
        /// </summary>
        /// <param name="inputDict">Dictionary with data from the Push feeds</param>
        private void RealTimeBalancesUpdate(Dictionary<string, string> inputDict)
        {
            // Same flow as IntradayAndRealTimeBalancesUpdate, for real-time push data. This one
            // logs a missing account number or timestamp, and sends the timestamp only when it is
            // present.
            string acctNum, merlinTimeStamp, pxStatus;
            Dictionary<string, string> accInfoDict;
            Request<RequeryQuery, Balances> balanceRequest;
            try
            {
                if (QbtModel == null)
                {
                    return;
                }
                // Set before the account test, as in the intraday handler, so every later
                // follow-up response counts as push data.
                _isQBTUpdateRealTime = true;

                acctNum = string.Empty;
                merlinTimeStamp = string.Empty;
                pxStatus = string.Empty;
                accInfoDict = new Dictionary<string, string>();
                if (inputDict.ContainsKey(CB_ACCT_NUM))
                {
                    acctNum = inputDict[CB_ACCT_NUM];
                }
                // Check if the account number is the one matching the QBT Model
                // Throw out any responses that are not for this QBT
                if (string.IsNullOrEmpty(acctNum))
                {
                    Logger.Value.Debug(MethodBase.GetCurrentMethod(), "Failed to get account number.");
                }

                var isRTFailed = false;
                if (QbtModel.AccountNumber == acctNum && (!String.IsNullOrEmpty(QbtModel.AccountNumber)) && _isAcctAvailable)
                {
                    Logger.Value.Debug(MethodBase.GetCurrentMethod(), string.Empty);
                    if (inputDict.ContainsKey(CB_MERLIN_TIME_STAMP))
                    {
                        merlinTimeStamp = inputDict[CB_MERLIN_TIME_STAMP];
                    }
                    if (string.IsNullOrEmpty(merlinTimeStamp))
                    {
                        Logger.Value.Debug(MethodBase.GetCurrentMethod(), "Failed to get time stamp.");
                    }
                    else
                    {
                        accInfoDict.SafeAdd(CB_MERLIN_TIME_STAMP, merlinTimeStamp);
                    }
                    if (inputDict.ContainsKey(CB_PX_STATUS))
                    {
                        pxStatus = inputDict[CB_PX_STATUS];
                    }
                    long status;
                    // Same status rule: missing, "2" or "3" falls back to ACCOUNT data, and
                    // anything else asks for SHAPEDACCOUNT real-time data.
                    if (!String.IsNullOrEmpty(pxStatus))
                    {
                        long.TryParse(pxStatus, out status);
                        if (status == 2 || status == 3)
                        {
                            isRTFailed = true;
                        }
                    }
                    else
                    {
                        isRTFailed = true;
                    }
                    if (isRTFailed)
                    {
                        accInfoDict.SafeAdd(CB_REALTIME_BAL, CB_REALTIME_BAL_FALSE);
                        accInfoDict.SafeAdd(CB_REQUEST_TYPE, CB_ACCOUNT);
                        accInfoDict.SafeAdd(CB_ACCT_NUM, QbtModel.AccountNumber);
                    }
                    else
                    {
                        accInfoDict.SafeAdd(CB_REALTIME_BAL, CB_REALTIME_BAL_TRUE);
                        accInfoDict.SafeAdd(CB_REQUEST_TYPE, CB_REQUEST_TYPE_SHAPE);
                        accInfoDict.SafeAdd(CB_SHAPECONTEXT, CB_QB);
                        accInfoDict.SafeAdd(CB_ACCT_NUM, QbtModel.AccountNumber);
                    }
                    if (_isRTRequestFromQB)
                    {
                        accInfoDict.SafeAdd(CB_ESTIMATED, CB_ESTIMATED_BAL_TRUE);
                    }
                    else
                    {
                        accInfoDict.SafeAdd(CB_ESTIMATED, CB_ESTIMATED_BAL_FALSE);
                    }
                    var requestQuery = new RequeryQuery(accInfoDict);
                    balanceRequest = new Request<RequeryQuery, Balances>(
                        requestQuery,
                        result =>
                        {
                            string strBalance;
                            double oldNet, oldNetDTBalances;
                            if (result.Result != null)
                            {
                                _balances = result.Result;
                                // True here because _isQBTUpdateRealTime was set on entry, so the
                                // build uses the rapid lists.
                                if (_isRTRequestFromQB || _isQBTUpdateRealTime)
                                {
                                    _isQBUpdate = true;
                                }
                                else
                                {
                                    _isQBUpdate = false;
                                }
                                strBalance = string.Empty;
                                strBalance = _balances.BalancesFields[CB_NET_WORTH_SIGNED];
                                double.TryParse(strBalance, out oldNet);
                                strBalance = _balances.BalancesFields[CB_NET_TRADE_DATE_BALANCES];
                                double.TryParse(strBalance, out oldNetDTBalances);
                                oldNetDTBalances = -1.0 * oldNetDTBalances;
                                _quoteService.SetAccountBalancesData(oldNet, dblNetStreaming, oldNetDTBalances);
                                // The lambda captures isRTFailed, so the rebuild reflects the
                                // status of this notice even if another notice arrives first.
                                if (isRTFailed)
                                {
                                    DispatcherHelper.UIDispatcher.BeginInvoke((Action)(() =>
                                    {
                                        BuildQBTModel(!isRTFailed);
                                        UpdateQBTState();
                                    }));
                                }
                                else
                                {
                                    DispatcherHelper.UIDispatcher.BeginInvoke((Action)(() =>
                                    {
                                        BuildQBTModel(!isRTFailed);
                                        UpdateQBTState();
                                    }));
                                }
                            }
                        });
                    balanceRequest.Invoke(_balancesService);
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        /// <summary>
        /// Event to handle updates to the positions table
        /// </summary>
        /// <param name="acctNum">String of the account number</param>
        /// <param name="symbol">String of the symbol to update</param>
        /// <param name="extraInfo">String extraInfo</param>
        private void PositionsTableUpdate(string acctNum, string symbol, string extraInfo)
        {
            // For the loaded account, calls PositionsTableUpdate on the quote service and
            // requeries the positions. On a result, it stores them and rebuilds with the last
            // real-time choice; a null result keeps the old positions.
            IDictionary<string, string> accInfoDict;
            Request<RequeryQuery, IList<Position>> positionRequest;
            try
            {
                if (QbtModel == null)
                {
                    return;
                }
                if (!(String.IsNullOrEmpty(QbtModel.AccountNumber)))
                {
                    if (QbtModel.AccountNumber == acctNum)
                    {
                        _quoteService.PositionsTableUpdate(acctNum);
                        accInfoDict = new Dictionary<string, string>();
                        accInfoDict.SafeAdd(CB_REQUEST_TYPE, CB_ACCOUNT);
                        accInfoDict.SafeAdd(CB_ACCT_NUM, acctNum);
                        var requestquery = new RequeryQuery(accInfoDict);
                        positionRequest = new Request<RequeryQuery, IList<Position>>(
                            requestquery,
                            resPos =>
                            {
                                if (resPos.Result != null)
                                {
                                    _positions = resPos.Result;
                                    DispatcherHelper.UIDispatcher.BeginInvoke((Action)(() =>
                                    {
                                        BuildQBTModel(_isLastRTUpdate);
                                        UpdateQBTState();
                                    }));
                                }
                            }
                            );
                        positionRequest.Invoke(_positionsService);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        /// <summary>
        /// Handle for when a new multi-currency position is added.
        /// </summary>
        /// <param name="acctNum">Account number of the account to query.</param>
        private void MultiMarginBalanceUpdate(string acctNum)
        {
            // Forwards to BalancesTableUpdate with source "MM" only when there are multi-currency
            // positions. Because "MM" is not "OOBAL", that sends requests only after a load or a
            // failure. With no model the flag is cleared first, so nothing is forwarded.
            try
            {
                if (QbtModel == null)
                {
                    _isMultiCurrCode = false;
                }
                if (_isMultiCurrCode)
                {
                    BalancesTableUpdate(acctNum, "MM", 0);
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        /// <summary>
        /// Event to handle changes to the quote update interval
        /// </summary>
        /// <param name="newInterval">QuoteUpdateIntervalTypes new time interval</param>   
        private void QBTUpdateIntervalChanged(QuoteUpdateIntervalTypes newInterval)
        {
            // A repeated value is ignored. A change reruns the state checks, where only THREESECS
            // lets streaming start or continue.
            try
            {
                if (_quoteUpdateInterval != newInterval)
                {
                    Logger.Value.Debug(MethodBase.GetCurrentMethod(), "QBTUpdateIntervalChanged() From: << (GetQuoteUpdateIntervalName(quoteUpdateInterval)) To:  (GetQuoteUpdateIntervalName(newInterval))");
                    _quoteUpdateInterval = newInterval;
                    UpdateQBTState();
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        /// <summary>
        /// Event to handle updates to the streaming status
        /// </summary>
        /// <param name="statusCode">StreamingStatusCodeTypes status code from result</param>         
        private void StreamingStatusChanged(StreamingStatusCodeTypes statusCode)
        {
            // OK, NODATA, NEWDATA and ACCESSDENIED set STREAMING, while NOMOREDATA, NODATALIMIT
            // and OLDDATA set NOTSTREAMING. Other codes, or a code that would not change the
            // status, are ignored, so the state machine runs only on a change.
            try
            {
                if ((StreamingStatusTypes.STREAMINGSTATUS_STREAMING != _streamingStatus) &&
                    (StreamingStatusCodeTypes.STREAMINGSTATUSCODE_OK == statusCode ||
                     StreamingStatusCodeTypes.STREAMINGSTATUSCODE_NODATA == statusCode ||
                     StreamingStatusCodeTypes.STREAMINGSTATUSCODE_NEWDATA == statusCode ||
                     StreamingStatusCodeTypes.STREAMINGSTATUSCODE_ACCESSDENIED == statusCode)
                    )
                {
                    _streamingStatus = StreamingStatusTypes.STREAMINGSTATUS_STREAMING;
                    UpdateQBTState();
                }
                else if ((StreamingStatusTypes.STREAMINGSTATUS_NOTSTREAMING != _streamingStatus) &&
                         (StreamingStatusCodeTypes.STREAMINGSTATUSCODE_NOMOREDATA == statusCode || 
                          StreamingStatusCodeTypes.STREAMINGSTATUSCODE_NODATALIMIT == statusCode || 
                          StreamingStatusCodeTypes.STREAMINGSTATUSCODE_OLDDATA == statusCode))
                {
                    _streamingStatus = StreamingStatusTypes.STREAMINGSTATUS_NOTSTREAMING;
                    UpdateQBTState();
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        /// <summary>
        /// Event to handle if streaming begins
        /// </summary>
        /// <param name="cookie">Int of the cookie value for streaming</param>
        /// <param name="result">Int of the the result for streaming</param>
        private void ReadyToStream(int cookie, int result)
        {
            // Only result 1 counts, and only once until StopStreaming clears the flag again.
            try
            {
                //  Quote service has indicated ready to stream
                if (!_isReadyToStream && result == 1)
                {
                    _isReadyToStream = true;
                    UpdateQBTState();
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        #endregion EventRegions

        #region Aux
        /// <summary>
        /// Initializes variables and QBT related settings
        /// </summary>
        private void Initialize()
        {
            // Runs once from the constructor. Rapid balances default to on until ReadPreferences
            // reads the preference, the interval is copied from the quote service, streaming
            // options are set, and a metrics counter is incremented for each instance.
            try
            {
                _isRapidBalancesEnabled = true;
                _quoteUpdateInterval = _quoteService.QuoteUpdateInterval;
                _quoteService.SetStreamingOptions(QuoteIntervalizationOptions.INTERVALIZE_TRQNOPERSIST, 1000, 0);
                _metricsService.IncrementCounter(MetricsSessionIDTypes.ENTITLEMENTS, "RAPIDBALENABLECOUNT");
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        #endregion Aux
    }
}

// Enumerations of the type library that no other file of this folder declares.
using System;
using System.Runtime.InteropServices;

namespace Interop.DataEngine
{
    /// <summary>
    /// Names the integer codes of the data engine's type library: login, streaming and news
    /// statuses, service identifiers, watchlist results, metrics sections, update intervals and
    /// debug mask bits. The number of each member, not its name, is what crosses to COM, so
    /// renumbering or reordering members changes what a received value means.
    /// </summary>
    public enum CustomerContactType
    {
        CONTACT_IM = 0,
        CONTACT_VOIP = 1,
    }

    public enum CustomerContactReason
    {
        REASON_TRADING_ACCOUNTS = 0,
        REASON_TECHNICAL = 1,
    }

    /// <summary>
    /// Success is 3, not 0, so an unset variable, which defaults to 0, reads as INVALID_SSN_OR_PIN;
    /// test against LOGIN_SUCCEEDED.
    /// </summary>
    public enum LoginStatusCodes
    {
        INVALID_SSN_OR_PIN = 0,
        INVALID_APP_VERSION = 1,
        LOGIN_FAILED = 2,
        LOGIN_SUCCEEDED = 3,
        NO_CONNECTION = 4,
        PIN_LOCKED = 5,
        CERTIFICATE_INVALID = 6,
    }

    /// <summary>
    /// Apart from DISABLEMASK, each member is a distinct power of two, so members combine with |:
    /// DEBUGMSG | ERRORMSG is 2 + 4 = 6. With no Flags attribute, ToString on that value prints
    /// "6", and a bit is tested with (value &amp; MaskFlags.SQDBG) != 0.
    /// </summary>
    public enum MaskFlags
    {
        DISABLEMASK = 0,
        ENABLEMASK = 1,
        DEBUGMSG = 2,
        ERRORMSG = 4,
        RDETAIL = 8,
        RDUMP = 0x10,
        REFCOUNT = 0x20,
        REQRETRY = 0x40,
        SQCONFIG = 0x80,
        SQDBG = 0x100,
        EMSDBG = 0x200,
        SQLDUMP = 0x400,
        DEBUGGRID = 0x800,
        SPY = 0x1000,
        PERFORMANCE = 0x2000,
        PRODTRACK = 0x4000,
        CHARTDBG = 0x8000,
        QBTDEBUG = 0x10000,
        AMDEBUG = 0x20000,
    }

    public enum MetricsNotify
    {
        METRICS_LASTCHANCE = 0,
    }

    public enum MetricsSectionID
    {
        PC_DATA = 0,
        ETIC = 1,
        ITIC = 2,
        STREAMING = 3,
        QUATEZO_FAULTS = 4,
        FAILED_TXNS = 5,
        FAILED_COM = 6,
        DISCONNECTS = 7,
        ENTITLEMENTS = 8,
        LAYOUTS = 9,
        QUATEZO_USAGE = 10,
    }

    public enum NewsStatusCodes
    {
        NEWS_STREAMING_ERROR = 0,
        NEWS_STREAMING_CONNECTED = 1,
        NEWS_STREAMING_CONNECTION_DELAYED = 2,
        NEWS_STREAMING_CONNECTION_FAILURE = 3,
        NEWS_FMDNEWSADAPTER_CONNECTED = 4,
        QUATEZO_LOGOUT = 5,
    }

    public enum PortfolioNotify
    {
        PORTFOLIO_NAME_UPDATED = 0,
        PORTFOLIO_NAME_DELETED = 1,
        PORTFOLIO_POSITIONS_UPDATED = 2,
    }

    public enum QuoteUpdateInterval
    {
        MANUAL_UPDATE = 0,
        TWO_MINUTE_UPDATE = 1,
        FIVE_MINUTE_UPDATE = 2,
        STREAMING_UPDATE = 3,
    }

    /// <summary>
    /// Values run 0 to 40 without gaps although part is written in hex: SVC_BALANCES is 15,
    /// SVC_PREFERENCE (0x10) 16, SVC_TAX_LOTS (0x13) 19 and SVC_CONFIGURATION 20.
    /// </summary>
    public enum Services
    {
        SVC_ACCOUNTS = 0,
        SVC_ORDERS = 1,
        SVC_QUOTES = 2,
        SVC_ALERTS = 3,
        SVC_SYMBOL_LOOKUP = 4,
        SVC_NASDAQ_L2 = 5,
        SVC_NASDAQ_UA = 6,
        SVC_TRADE_EO = 7,
        SVC_TRADE_MF = 8,
        SVC_TRADE_CO = 9,
        SVC_TRADE_CT = 10,
        SVC_TRADE_X = 11,
        SVC_WATCHLISTS = 12,
        SVC_HISTORY = 13,
        SVC_POSITIONS = 14,
        SVC_BALANCES = 15,
        SVC_PREFERENCE = 0x10,
        SVC_NEWS = 0x11,
        SVC_TIME_SALES = 0x12,
        SVC_TAX_LOTS = 0x13,
        SVC_CONFIGURATION = 20,
        SVC_OPTION_CHAIN = 0x15,
        SVC_LAYOUT_MANAGER = 0x16,
        SVC_DIRECTTRADE = 0x17,
        SVC_DIRECT_TRADE_ORDER = 0x18,
        SVC_CHARTFILTER = 0x19,
        SVC_MARGIN = 0x1a,
        SVC_MARGINCALC = 0x1b,
        SVC_PROFIT_AND_LOSS = 0x1c,
        SVC_PORTFOLIO = 0x1d,
        SVC_POSITIONTAXLOTS = 30,
        SVC_ASSETTRACKERACCOUNT = 0x1f,
        SVC_TRADE_DT = 0x20,
        SVC_FILE_TRANSFER = 0x21,
        SVC_MULTILEGQUOTE = 0x22,
        SVC_METRICSSERVICE = 0x23,
        SVC_INSTANT_MESSAGE = 0x24,
        SVC_STREAMING_NEWS = 0x25,
        SVC_ACTIVATETOOL = 0x26,
        SVC_ETF_SYMBOL = 0x27,
        SVC_TAXLOTCHARTSERVICE = 40,
    }

    public enum StreamingStatusCodes
    {
        STREAMING_ERROR = 0,
        STREAMING_RECONNECTED = 1,
        STREAMING_CONNECTION_GREEN = 2,
        STREAMING_CONNECTION_YELLOW = 3,
        STREAMING_CONNECTION_RED = 4,
        STREAMING_CONNECTION_FAILURE = 5,
        STREAMING_INITIAL_REC_TIMEOUT = 6,
    }

    public enum TibcoConnection
    {
        NO_EMS_CONNECTION = 0,
        EMS_STREAM = 1,
        EMS_POLL = 2,
    }

    /// <summary>
    /// TRACK_END, 5, equals the number of keys before it, so it can bound a loop over DT to RB.
    /// </summary>
    public enum TrackingKey
    {
        DT = 0,
        MDT = 1,
        L2 = 2,
        TXL = 3,
        RB = 4,
        TRACK_END = 5,
    }

    /// <summary>
    /// Failures mirror receipts with negative values (WL_ADD_FAILED -3, WL_ADD_RECEIVED 3), but
    /// WL_UNKNOWN_FAILURE is positive 7, so a sign test alone misses it.
    /// </summary>
    public enum WLActionIndicator
    {
        WL_IDX_CHANGED_FAILED = -5,
        WL_GET_FAILED = -4,
        WL_ADD_FAILED = -3,
        WL_EDIT_FAILED = -2,
        WL_DELETE_FAILED = -1,
        WL_DELETE_RECEIVED = 1,
        WL_EDIT_RECEIVED = 2,
        WL_ADD_RECEIVED = 3,
        WL_GET_RECEIVED = 4,
        WL_IDX_CHANGED_RECEIVED = 5,
        WL_MKTBRDTH_CHANGED_RECEIVED = 6,
        WL_UNKNOWN_FAILURE = 7,
    }

    /// <summary>
    /// Implicit values 0, 1, 2 make NEWS_STREAMING_UPDATE 2, while
    /// QuoteUpdateInterval.STREAMING_UPDATE is 3; a cast from this enum to that one turns streaming
    /// into FIVE_MINUTE_UPDATE.
    /// </summary>
    public enum tagNewsUpdateInterval
    {
        NEWS_MANUAL_UPDATE,
        NEWS_TWO_MINUTE_UPDATE,
        NEWS_STREAMING_UPDATE,
    }

    public enum tagQuoteIntervalizationOptions
    {
        NON_INTERVALIZED,
        BID_ASK_SIZE_SUPRESSION,
        INTERVALIZED,
    }
}

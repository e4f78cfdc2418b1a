/*
 * Declares the managed view of COM services for streaming, trades and watchlists, plus the integer
 * codes that these services and their callers exchange. The three service interfaces are imported
 * COM types. The runtime supplies each method's body and marshals strings as BSTRs. Lookup methods
 * return untyped IUnknown objects, which callers must cast to the interface they expect. Requests
 * carry their arguments in an IPxComDictionary. Watchlist outcomes come back through
 * IPxWatchlistServiceEvents as a list id paired with a WLActionIndicator.
 */
namespace NETDataEngine
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID must match the one the COM server registers. A dual interface is called through its
    /// vtable, so the members must stay in this order: inserting or reordering a method shifts the
    /// slots and invokes the wrong native method.
    /// </summary>
    [ComImport, Guid("53570CB1-E4C2-11D5-816C-00B0D03B1F64"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPxStreamingService
    {
        /// <summary>
        /// InternalCall with the Runtime code type means there is no managed body; the runtime
        /// forwards the call to the underlying COM object, and every member in these interfaces
        /// works the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Activate();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Deactivate();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SubscribeForFpsFields([In, MarshalAs(UnmanagedType.BStr)] string fields);
    }

    /// <summary>
    /// The delegate is hidden from COM and takes no arguments, so a handler learns only that the
    /// event fired and must query for any data itself.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPxTaxLotsServiceEvents_onNewDataEventHandler();

    [ComImport, Guid("4F8C10D0-9638-11D5-A3D1-005004DA5602"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPxTradeService
    {
        /// <summary>
        /// Connection, engine and data-engine objects pass as raw IUnknown pointers, so any COM
        /// object compiles here. TradeSvcCode crosses as the enum's 32-bit integer; for example,
        /// SVC_TRADE_EO is sent as 7.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [MarshalAs(UnmanagedType.Interface), In] IPxCTrace pIPxCTrace, [In, ComAliasName("NETDataEngine.Services")] Services TradeSvcCode, [In, MarshalAs(UnmanagedType.IUnknown)] object pIDataEngine);
        /// <summary>
        /// The returned BSTR becomes a managed string. Under default COM marshaling, bExecute
        /// travels as a VARIANT_BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string EnterTrade([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict, [In] bool bExecute);
        /// <summary>
        /// The result arrives as a plain object wrapping an IUnknown, and the caller must cast it
        /// to the interface it needs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object GetSelectedTaxLot([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object GetRecentSymbols([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EnterPreTrade([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }

    [ComImport, Guid("0F9516A0-9BDE-11D5-960C-0050DAB76BC5"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPxWatchlistService
    {
        /// <summary>
        /// This Init takes only connection, engine and trace, with no Services code or data-engine
        /// object, unlike IPxTradeService.Init.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [MarshalAs(UnmanagedType.IUnknown), In] object pIJetEngine, [MarshalAs(UnmanagedType.Interface), In] IPxCTrace pIPxCTrace);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetListOfWatchlists([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        /// <summary>
        /// This is the only lookup on this interface that takes no dictionary argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object GetListOfIndexSymbols();
        /// <summary>
        /// The whole index list is passed as one BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PutListOfIndexSymbols([MarshalAs(UnmanagedType.BStr), In] string index_list);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PutListOfMktBrdthSymbols([MarshalAs(UnmanagedType.BStr), In] string sMktBrdth_List);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object GetWatchlist([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddWatchlist([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EditWatchlist([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DeleteWatchlist([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        /// <summary>
        /// The record set is passed as an untyped IUnknown, so the compiler does not check its
        /// type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Refresh([MarshalAs(UnmanagedType.IUnknown), In] object pIRs);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OperationOnWLDatabase([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }

    /// <summary>
    /// FDispatchable marks the interface as callable through IDispatch, which lets the service
    /// deliver callbacks to a sink by dispatch as well as through the vtable.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("0F9516A1-9BDE-11D5-960C-0050DAB76BC5"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IPxWatchlistServiceEvents
    {
        /// <summary>
        /// Each update pairs a watchlist id with a WLActionIndicator, whose sign and magnitude
        /// encode the operation and its outcome.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void WatchlistUpdate([MarshalAs(UnmanagedType.BStr), In] string sListId, [In, ComAliasName("NETDataEngine.WLActionIndicator")] WLActionIndicator Indicator);
    }

    /// <summary>
    /// Zero is INVALID_SSN_OR_PIN, so an uninitialized LoginStatusCodes field reads as that failure
    /// rather than as success.
    /// </summary>
    public enum LoginStatusCodes
    {
        INVALID_SSN_OR_PIN = 0,
        INVALID_APP_VERSION = 1,
        LOGIN_FAILED = 2,
        LOGIN_SUCCEEDED = 3,
        NO_CONNECTION = 4,
        PIN_LOCKED = 5,
        CERTIFICATE_INVALID = 6
    }

    /// <summary>
    /// Apart from the zero entries, each value is a distinct power of two, so values combine with
    /// bitwise OR after a cast; for example, DEBUGMSG | ERRORMSG gives 6.
    /// </summary>
    public enum MaskFlags
    {
        DISABLEMASK = 0,
        /// <summary>
        /// This member aliases DISABLEMASK: both are 0, so converting 0 to a name may return either
        /// one.
        /// </summary>
        femfNone = 0,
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
        AMDEBUG = 0x20000
    }

    public enum MetricsNotify
    {
        /// <summary>
        /// This is the only member and it is 0, so default(MetricsNotify) equals
        /// METRICS_LASTCHANCE.
        /// </summary>
        METRICS_LASTCHANCE = 0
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
        QUATEZO_USAGE = 10
    }

    public enum NewsStatusCodes
    {
        NEWS_STREAMING_ERROR = 0,
        NEWS_STREAMING_CONNECTED = 1,
        NEWS_STREAMING_CONNECTION_DELAYED = 2,
        NEWS_STREAMING_CONNECTION_FAILURE = 3,
        NEWS_FMDNEWSADAPTER_CONNECTED = 4,
        QUATEZO_LOGOUT = 5
    }

    public enum PortActions
    {
        ALL_FIDACCTS = 0,
        ALL_ASSTACCTS = 1,
        CREATE_PORTFOLIO = 2,
        RENAME_PORTFOLIO = 3,
        DELETE_PORTFOLIO = 4,
        UPDATE_PORTFOLIO = 5
    }

    public enum PortfolioNotify
    {
        PORTFOLIO_NAME_UPDATED = 0,
        PORTFOLIO_NAME_DELETED = 1,
        PORTFOLIO_POSITIONS_UPDATED = 2
    }

    /// <summary>
    /// The values are ordinal codes, not minutes: TWO_MINUTE_UPDATE is 1 and FIVE_MINUTE_UPDATE is
    /// 2.
    /// </summary>
    public enum QuoteUpdateInterval
    {
        MANUAL_UPDATE = 0,
        TWO_MINUTE_UPDATE = 1,
        FIVE_MINUTE_UPDATE = 2,
        STREAMING_UPDATE = 3
    }

    /// <summary>
    /// Values run contiguously from 0 to 40 even though the literals switch between decimal and
    /// hex; for example, 0x10 is 16 and 0x15 is 21. Any new code must keep the numbers the COM side
    /// expects.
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
        SVC_TAXLOTCHARTSERVICE = 40
    }

    public enum StreamingStatusCodes
    {
        STREAMING_ERROR = 0,
        STREAMING_RECONNECTED = 1,
        STREAMING_CONNECTION_GREEN = 2,
        STREAMING_CONNECTION_YELLOW = 3,
        STREAMING_CONNECTION_RED = 4,
        STREAMING_CONNECTION_FAILURE = 5,
        STREAMING_INITIAL_REC_TIMEOUT = 6
    }

    public enum TableMasks
    {
        NONE = 0,
        DETAIL = 1,
        BIGDETAIL = 2
    }

    public enum TibcoConnection
    {
        NO_EMS_CONNECTION = 0,
        EMS_STREAM = 1,
        EMS_POLL = 2
    }

    public enum TrackingKey
    {
        DT = 0,
        MDT = 1,
        L2 = 2,
        TXL = 3,
        RB = 4,
        /// <summary>
        /// TRACK_END equals the count of keys before it (5), so it can size an array indexed by the
        /// other members.
        /// </summary>
        TRACK_END = 5
    }

    /// <summary>
    /// Each failure is the negated value of its matching success, so DELETE is ±1, EDIT ±2, ADD ±3,
    /// GET ±4 and IDX_CHANGED ±5. MKTBRDTH_CHANGED_RECEIVED (6) has no negative counterpart.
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
        /// <summary>
        /// WL_UNKNOWN_FAILURE is positive, so a sign test alone does not separate it from the
        /// received values.
        /// </summary>
        WL_UNKNOWN_FAILURE = 7
    }

    public enum tagBulkMasks
    {
        MULTINAMES = 0,
        MULTIKEYS = 1,
        MULTIVALUES = 2,
        /// <summary>
        /// MULTIALL (3) equals MULTIKEYS | MULTIVALUES. MULTINAMES is 0 and contributes no bit.
        /// </summary>
        MULTIALL = 3
    }

    public enum tagCustomerContactReason
    {
        REASON_TRADING_ACCOUNTS = 0,
        REASON_TECHNICAL = 1
    }

    public enum tagCustomerContactType
    {
        CONTACT_IM = 0,
        CONTACT_VOIP = 1
    }

    public enum tagFileTransferStatus
    {
        FT_FILE_DOWNLOAD_FAILED = 0,
        FT_FILE_DOWNLOAD_SUCCESS = 1,
        FT_FILE_UPLOAD_FAILED = 2,
        FT_FILE_UPLOAD_SUCCESS = 3
    }

    /// <summary>
    /// Members and values match LoginStatusCodes one for one, so casting through int maps each name
    /// to its same-named counterpart.
    /// </summary>
    public enum tagLoginStatusCodes
    {
        INVALID_SSN_OR_PIN = 0,
        INVALID_APP_VERSION = 1,
        LOGIN_FAILED = 2,
        LOGIN_SUCCEEDED = 3,
        NO_CONNECTION = 4,
        PIN_LOCKED = 5,
        CERTIFICATE_INVALID = 6
    }
}

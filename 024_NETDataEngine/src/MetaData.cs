namespace NETDataEngine
{
    /// <summary>
    /// tagTableMasks
    /// Indicates the value for the masks that should be used with the 
    /// particular table on the home page
    /// </summary>
    public enum tagTableMasks
    {
        NONE,
        DETAIL,
        BIGDETAIL
    }

    /// <summary>
    /// tagQuoteUpdateInterval
    /// The available quote update interval options.
    /// These are present to provide a common mapping to
    /// to the realtime update services while also supporting
    /// the delta updates.
    /// </summary>
    public enum tagQuoteUpdateInterval
    {
        MANUAL_UPDATE,
        TWO_MINUTE_UPDATE,
        FIVE_MINUTE_UPDATE,
        STREAMING_UPDATE
    }
    /// <summary>
    /// tagQuoteIntervalizationOptions
    /// The available quote intervalization options.
    /// </summary>
    public enum tagQuoteIntervalizationOptions
    {
        NON_INTERVALIZED,
        BID_ASK_SIZE_SUPRESSION,
        INTERVALIZED
    }
    
    /// <summary>
    /// Members number implicitly from 0 in this order. Any code that compares or stores these as
    /// numbers depends on that order.
    /// </summary>
    public enum tagStreamingStatusCodes
    {
        STREAMING_ERROR,
        STREAMING_RECONNECTED,
        STREAMING_CONNECTION_GREEN,
        STREAMING_CONNECTION_YELLOW,
        STREAMING_CONNECTION_RED,
        STREAMING_CONNECTION_FAILURE,
        STREAMING_INITIAL_REC_TIMEOUT
    }

    ///
    /// NewsStatusCodes
    ///
    public enum tagNewsStatusCodes
    {
        NEWS_STREAMING_ERROR,
        NEWS_STREAMING_CONNECTED,
        NEWS_STREAMING_CONNECTION_DELAYED,
        NEWS_STREAMING_CONNECTION_FAILURE,
        NEWS_FMDNEWSADAPTER_CONNECTED,
        QUATEZO_LOGOUT
    }
    public enum tagNewsUpdateInterval
    {
        NEWS_MANUAL_UPDATE,
        NEWS_TWO_MINUTE_UPDATE,
        NEWS_STREAMING_UPDATE
    }

    /**
     * These are the messages the WL Svc may send us.
     */
    public enum tagWLIndicator  {
        WL_IDX_CHANGED_FAILED = -5,
        WL_GET_FAILED = -4,
        WL_ADD_FAILED = -3,
        WL_EDIT_FAILED = -2,
        WL_DELETE_FAILED = -1,
        /// <summary>
        /// Failures are negative and receipts positive, so the sign of a reply gives its outcome.
        /// Receipts count up from 1, so WL_EDIT_RECEIVED is 2 and WL_IDX_CHANGED_RECEIVED is 5, and
        /// no member is 0.
        /// </summary>
        WL_DELETE_RECEIVED = 1,
        WL_EDIT_RECEIVED,
        WL_ADD_RECEIVED,
        WL_GET_RECEIVED,
        WL_IDX_CHANGED_RECEIVED,
        WL_MKTBRDTH_CHANGED_RECEIVED,
        /// <summary>
        /// This follows WL_MKTBRDTH_CHANGED_RECEIVED (6) and so takes the value 7, which is
        /// positive even though the name marks a failure.
        /// </summary>
        WL_UNKNOWN_FAILURE
    }

    public enum tagPortActions
    {
	    ALL_FIDACCTS,
	    ALL_ASSTACCTS,
	    CREATE_PORTFOLIO,
	    RENAME_PORTFOLIO,
	    DELETE_PORTFOLIO,
	    UPDATE_PORTFOLIO
    }

    public enum tagPortfolioNotify
    {
	    PORTFOLIO_NAME_UPDATED,
	    PORTFOLIO_NAME_DELETED,
	    PORTFOLIO_POSITIONS_UPDATED
    }

    /// <summary>
    /// Indicates the Tibco Connection types
    /// </summary>
    public enum tagTibcoConnection
    {
        NO_EMS_CONNECTION,
        EMS_STREAM,
        EMS_POLL
    }

    /// <summary>
    /// TableSection
    /// This specifies the sections of a metrics report and their ordering.
    /// </summary>
    public enum tagMetricsSection
    {
        /// <summary>
        /// Members are numbered in declaration order, and that order is the section order of the
        /// report. Inserting or reordering members changes both the ordering and any value stored
        /// as a number.
        /// </summary>
        PC_DATA,
        ETIC,
        ITIC,
        STREAMING,
        QUATEZO_FAULTS,
        FAILED_TXNS,
        FAILED_COM,
        DISCONNECTS,
        ENTITLEMENTS,
        LAYOUTS,
        QUATEZO_USAGE
    }

    /// <summary>
    /// Indicates what notification event happened
    /// </summary>
    public enum tagMetricsNotify
    {
        METRICS_LASTCHANCE
    }

    /// <summary>
    /// tagTrackingKey
    /// The various tracking services that can be called.
    /// </summary>
    public enum tagTrackingKey
    {
        DT,
        MDT,
        L2,
        TXL,
        RB,
        /// <summary>
        /// TRACK_END comes after the real keys, so its value (5) equals the number of tracking
        /// services and can bound a loop or size an array. New keys must be added before it.
        /// </summary>
        TRACK_END
    }

    public enum tagServices
    {
        /// <summary>
        /// Members take implicit values from 0 in declaration order. Adding a service anywhere but
        /// the end shifts the number of every service after it.
        /// </summary>
        SVC_ACCOUNTS,
        SVC_ORDERS,
        SVC_QUOTES,
        SVC_ALERTS,
        SVC_SYMBOL_LOOKUP,
        SVC_NASDAQ_L2,
        SVC_NASDAQ_UA,
        SVC_TRADE_EO,   // QUATEZO PPA order for equity
        SVC_TRADE_MF,   // QUATEZO PPA order for mutual fund
        SVC_TRADE_CO,   // QUATEZO PPA order for option chain
        SVC_TRADE_CT,   // QUATEZO PPA order for combination
        SVC_TRADE_X,    // QUATEZO PPA single order
        SVC_WATCHLISTS,
        SVC_HISTORY,
        SVC_POSITIONS,
        SVC_BALANCES,
        SVC_PREFERENCE,
        SVC_NEWS,
        SVC_TIME_SALES,
        SVC_TAX_LOTS,
        SVC_CONFIGURATION,
        SVC_OPTION_CHAIN,
        SVC_LAYOUT_MANAGER,
        SVC_DIRECTTRADE,
        SVC_DIRECT_TRADE_ORDER,
        SVC_CHARTFILTER,
        SVC_MARGIN,
        SVC_MARGINCALC,
        SVC_PROFIT_AND_LOSS,
        SVC_PORTFOLIO,
        SVC_POSITIONTAXLOTS,
        SVC_ASSETTRACKERACCOUNT,
        SVC_TRADE_DT,    // QUATEZO PPA order for advanced trading
        SVC_FILE_TRANSFER,  //url services for file transfer
        SVC_MULTILEGQUOTE,
        SVC_METRICSSERVICE, //Metrics service
        SVC_INSTANT_MESSAGE, //Instant Messaging
        SVC_STREAMING_NEWS, //Streaming news service
        SVC_ACTIVATETOOL, //Activate Tool Service
        SVC_ETF_SYMBOL,
        SVC_TAXLOTCHARTSERVICE,
    }

    public enum tagMaskFlags
    {
	    /// <summary>
	    /// These values are single bits, so flags combine with bitwise OR. For example, DEBUGMSG |
	    /// ERRORMSG is 0x06. The enum has no [Flags] attribute, so a combined value prints as a
	    /// number rather than as names.
	    /// </summary>
	    DISABLEMASK	    = 0X00,
	    ENABLEMASK	    = 0X01,
	    DEBUGMSG	    = 0X02,
	    ERRORMSG	    = 0X04,
	    RDETAIL	        = 0X08,
	    RDUMP	        = 0X10,
	    REFCOUNT	    = 0X20,
        REQRETRY	    = 0X40,
        SQCONFIG	    = 0X80,
        SQDBG	        = 0X100,
        EMSDBG	        = 0X200,
        SQLDUMP	        = 0X400,
        DEBUGGRID	    = 0X800,
        SPY	            = 0X1000,
        PERFORMANCE	    = 0X2000,
        PRODTRACK	    = 0X4000,
        CHARTDBG	    = 0X8000,
        QBTDEBUG	    = 0X10000,
	    AMDEBUG         = 0X20000
    };
}

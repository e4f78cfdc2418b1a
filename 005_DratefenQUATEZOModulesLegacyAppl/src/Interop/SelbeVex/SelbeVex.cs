namespace Interop.SelbeVex {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// IPxDataEngineEvents Definition
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("F3372E60-927A-11d5-8B5C-0050DA0BF2AE")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface IPxDataEngineEvents {
        /// <summary>
        /// The interface is IUnknown-based rather than a dispinterface, so the order of these
        /// methods defines the vtable layout the native engine calls through. Reordering, inserting
        /// or removing a member shifts every later slot and sends callbacks to the wrong method.
        /// </summary>
        void LoginComplete([System.Runtime.InteropServices.InAttribute()] Interop.SelbeVex.LoginStatusCodes loginStatusCode);
        /// <summary>
        /// These callbacks carry no arguments, so any state about which session or connection they
        /// refer to must be kept by the listener.
        /// </summary>
        void LineDropped();
        void CredentialsTimedout();
        /// <summary>
        /// The request text is marshaled as a BSTR into a managed string, and a handler can read it
        /// only during the call.
        /// </summary>
        void RequestStarted(
                    [System.Runtime.InteropServices.InAttribute()] int lPriority, 
                    [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.InAttribute()] string bszRequest);
        /// <summary>
        /// The outstanding count lets a listener tell when the queue has drained, which happens
        /// when it reaches zero. The priority is the same kind of value passed to the start
        /// callback.
        /// </summary>
        void RequestComplete(
                    [System.Runtime.InteropServices.InAttribute()] int lPriority, 
                    [System.Runtime.InteropServices.InAttribute()] int lOutstandingRequests);
        /// <summary>
        /// The flag arrives as a 32-bit integer, not a managed bool; treat any nonzero value as
        /// true rather than comparing against 1.
        /// </summary>
        void LogoutComplete([System.Runtime.InteropServices.InAttribute()] int bDisconnected);
        /// <summary>
        /// This is an integer flag like the logout flag, so test it against zero instead of mapping
        /// it straight to a bool.
        /// </summary>
        void ConfigurationReceived([System.Runtime.InteropServices.InAttribute()] int lConfigReceived);
        
        /// <summary>
        /// This member sits last in the vtable, so a new callback can only be appended after it
        /// without breaking the native caller.
        /// </summary>
        void LoginRequired();
    }
    
    #region Enumerator LoginStatusCodes
    /// <summary>
    /// Login Status Enumerator
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute("B6F84BF7-FC09-4A07-A1B9-2D10BFC0F400", "Interop.SelbeVex.LoginStatusCodes")]
    public enum LoginStatusCodes {
        
        /// <summary>
        /// Enumerator LoginStatusCodes.INVALID_SSN_OR_PIN (0).
        /// </summary>
        INVALID_SSN_OR_PIN = 0,
        
        /// <summary>
        /// Enumerator LoginStatusCodes.INVALID_APP_VERSION (1).
        /// </summary>
        INVALID_APP_VERSION = 1,
        
        /// <summary>
        /// Enumerator LoginStatusCodes.LOGIN_FAILED (2).
        /// </summary>
        LOGIN_FAILED = 2,
        
        /// <summary>
        /// Enumerator LoginStatusCodes.LOGIN_SUCCEEDED (3).
        /// </summary>
        LOGIN_SUCCEEDED = 3,
        
        /// <summary>
        /// Enumerator LoginStatusCodes.NO_CONNECTION (4).
        /// </summary>
        NO_CONNECTION = 4,
        
        /// <summary>
        /// Enumerator LoginStatusCodes.PIN_LOCKED (5).
        /// </summary>
        PIN_LOCKED = 5,
        
        /// <summary>
        /// Enumerator LoginStatusCodes.CERTIFICATE_INVALID (6).
        /// </summary>
        CERTIFICATE_INVALID = 6,
    }
    #endregion
    
    #region Enumerator Services
    /// <summary>
    /// Service Enumerator
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute("B6F84BF7-FC09-4A07-A1B9-2D10BFC0F400", "Interop.SelbeVex.Services")]
    public enum Services {
        
        /// <summary>
        /// Enumerator Services.SVC_ACCOUNTS (0).
        /// </summary>
        SVC_ACCOUNTS = 0,
        
        /// <summary>
        /// Enumerator Services.SVC_ORDERS (1).
        /// </summary>
        SVC_ORDERS = 1,
        
        /// <summary>
        /// Enumerator Services.SVC_QUOTES (2).
        /// </summary>
        SVC_QUOTES = 2,
        
        /// <summary>
        /// Enumerator Services.SVC_ALERTS (3).
        /// </summary>
        SVC_ALERTS = 3,
        
        /// <summary>
        /// Enumerator Services.SVC_SYMBOL_LOOKUP (4).
        /// </summary>
        SVC_SYMBOL_LOOKUP = 4,
        
        /// <summary>
        /// Enumerator Services.SVC_NASDAQ_L2 (5).
        /// </summary>
        SVC_NASDAQ_L2 = 5,
        
        /// <summary>
        /// Enumerator Services.SVC_NASDAQ_UA (6).
        /// </summary>
        SVC_NASDAQ_UA = 6,
        
        /// <summary>
        /// Enumerator Services.SVC_TRADE_EO (7).
        /// </summary>
        SVC_TRADE_EO = 7,
        
        /// <summary>
        /// Enumerator Services.SVC_TRADE_MF (8).
        /// </summary>
        SVC_TRADE_MF = 8,
        
        /// <summary>
        /// Enumerator Services.SVC_TRADE_CO (9).
        /// </summary>
        SVC_TRADE_CO = 9,
        
        /// <summary>
        /// Enumerator Services.SVC_TRADE_CT (10).
        /// </summary>
        SVC_TRADE_CT = 10,
        
        /// <summary>
        /// Enumerator Services.SVC_TRADE_X (11).
        /// </summary>
        SVC_TRADE_X = 11,
        
        /// <summary>
        /// Enumerator Services.SVC_WATCHLISTS (12).
        /// </summary>
        SVC_WATCHLISTS = 12,
        
        /// <summary>
        /// Enumerator Services.SVC_HISTORY (13).
        /// </summary>
        SVC_HISTORY = 13,
        
        /// <summary>
        /// Enumerator Services.SVC_POSITIONS (14).
        /// </summary>
        SVC_POSITIONS = 14,
        
        /// <summary>
        /// Enumerator Services.SVC_BALANCES (15).
        /// </summary>
        SVC_BALANCES = 15,
        
        /// <summary>
        /// Enumerator Services.SVC_PREFERENCE (16).
        /// </summary>
        SVC_PREFERENCE = 16,
        
        /// <summary>
        /// Enumerator Services.SVC_NEWS (17).
        /// </summary>
        SVC_NEWS = 17,
        
        /// <summary>
        /// Enumerator Services.SVC_TIME_SALES (18).
        /// </summary>
        SVC_TIME_SALES = 18,
        
        /// <summary>
        /// Enumerator Services.SVC_TAX_LOTS (19).
        /// </summary>
        SVC_TAX_LOTS = 19,
        
        /// <summary>
        /// Enumerator Services.SVC_CONFIGURATION (20).
        /// </summary>
        SVC_CONFIGURATION = 20,
        
        /// <summary>
        /// Enumerator Services.SVC_OPTION_CHAIN (21).
        /// </summary>
        SVC_OPTION_CHAIN = 21,
        
        /// <summary>
        /// Enumerator Services.SVC_LAYOUT_MANAGER (22).
        /// </summary>
        SVC_LAYOUT_MANAGER = 22,
        
        /// <summary>
        /// Enumerator Services.SVC_DIRECTTRADE (23).
        /// </summary>
        SVC_DIRECTTRADE = 23,
        
        /// <summary>
        /// Enumerator Services.SVC_DIRECT_TRADE_ORDER (24).
        /// </summary>
        SVC_DIRECT_TRADE_ORDER = 24,
        
        /// <summary>
        /// Enumerator Services.SVC_CHARTFILTER (25).
        /// </summary>
        SVC_CHARTFILTER = 25,
        
        /// <summary>
        /// Enumerator Services.SVC_MARGIN (26).
        /// </summary>
        SVC_MARGIN = 26,
        
        /// <summary>
        /// Enumerator Services.SVC_MARGINCALC (27).
        /// </summary>
        SVC_MARGINCALC = 27,
        
        /// <summary>
        /// Enumerator Services.SVC_PROFIT_AND_LOSS (28).
        /// </summary>
        SVC_PROFIT_AND_LOSS = 28,
        
        /// <summary>
        /// Enumerator Services.SVC_PORTFOLIO (29)
        /// </summary>
        SVC_PORTFOLIO = 29,
        
        /// <summary>
        /// Enumerator Services.SVC_POSITIONTAXLOTS (30)
        /// </summary>
        SVC_POSITIONTAXLOTS = 30,
        
        /// <summary>
        /// Enumerator Services.SVC_ASSETTRACKERACCOUNT (31)
        /// </summary>
        SVC_ASSETTRACKERACCOUNT = 31,
        
        /// <summary>
        /// Enumerator Services.SVC_TRADE_DT (32)
        /// </summary>
        SVC_TRADE_DT = 32,
        
        /// <summary>
        /// Enumerator Services.SVC_FILE_TRANSFER (33)
        /// </summary>
        SVC_FILE_TRANSFER = 33,
        
        /// <summary>
        /// Enumerator Services.SVC_MULTILEGQUOTE (34)
        /// </summary>
        SVC_MULTILEGQUOTE = 34,
        
        /// <summary>
        /// Enumerator Services.SVC_METRICSSERVICE (35)
        /// </summary>
        SVC_METRICSSERVICE = 35,
        
        /// <summary>
        /// Enumerator Services.SVC_INSTANT_MESSAGE (36)
        /// </summary>
        SVC_INSTANT_MESSAGE = 36,

        /// <summary>
        /// Enumerator Services.SVC_STREAMING_NEWS (37)
        /// </summary>
        SVC_STREAMING_NEWS = 37,
        
        /// <summary>
        /// Enumerator Services.SVC_ACTIVATETOOL (38)
        /// </summary>
        SVC_ACTIVATETOOL = 38,
        
        /// <summary>
        /// Enumerator Services.SVC_ETF_SYMBOL (39)
        /// </summary>
        SVC_ETF_SYMBOL = 39,
        
        /// <summary>
        /// Enumerator Services.SVC_TAXLOTCHARTSERVICE (40)
        /// </summary>
        SVC_TAXLOTCHARTSERVICE = 40
    }
    #endregion
}

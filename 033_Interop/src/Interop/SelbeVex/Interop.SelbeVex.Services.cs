namespace Interop.SelbeVex {
  /// <summary>
  /// Enum Services
  /// </summary>
  [System.Runtime.InteropServices.TypeIdentifier("B6F84BF7-FC09-4A07-A1B9-2D10BFC0F400", "Interop.SelbeVex.Services")]
  public enum Services {
    
    /// <summary>
    /// Constant SVC_ACCOUNTS = 0
    /// </summary>
    SVC_ACCOUNTS = 0,
    
    /// <summary>
    /// Constant SVC_ORDERS = 1
    /// </summary>
    SVC_ORDERS = 1,
    
    /// <summary>
    /// Constant SVC_QUOTES = 2
    /// </summary>
    SVC_QUOTES = 2,
    
    /// <summary>
    /// Constant SVC_ALERTS = 3
    /// </summary>
    SVC_ALERTS = 3,
    
    /// <summary>
    /// Constant SVC_SYMBOL_LOOKUP = 4
    /// </summary>
    SVC_SYMBOL_LOOKUP = 4,
    
    /// <summary>
    /// Constant SVC_NASDAQ_L2 = 5
    /// </summary>
    SVC_NASDAQ_L2 = 5,
    
    /// <summary>
    /// Constant SVC_NASDAQ_UA = 6
    /// </summary>
    SVC_NASDAQ_UA = 6,
    
    /// <summary>
    /// Constant SVC_TRADE_EO = 7
    /// </summary>
    SVC_TRADE_EO = 7,
    
    /// <summary>
    /// Constant SVC_TRADE_MF = 8
    /// </summary>
    SVC_TRADE_MF = 8,
    
    /// <summary>
    /// Constant SVC_TRADE_CO = 9
    /// </summary>
    SVC_TRADE_CO = 9,
    
    /// <summary>
    /// Constant SVC_TRADE_CT = 10
    /// </summary>
    SVC_TRADE_CT = 10,
    
    /// <summary>
    /// Constant SVC_TRADE_X = 11
    /// </summary>
    SVC_TRADE_X = 11,
    
    /// <summary>
    /// Constant SVC_WATCHLISTS = 12
    /// </summary>
    SVC_WATCHLISTS = 12,
    
    /// <summary>
    /// Constant SVC_HISTORY = 13
    /// </summary>
    SVC_HISTORY = 13,
    
    /// <summary>
    /// Constant SVC_POSITIONS = 14
    /// </summary>
    SVC_POSITIONS = 14,
    
    /// <summary>
    /// Constant SVC_BALANCES = 15
    /// </summary>
    SVC_BALANCES = 15,
    
    /// <summary>
    /// Constant SVC_PREFERENCE = 16
    /// </summary>
    SVC_PREFERENCE = 16,
    
    /// <summary>
    /// Constant SVC_NEWS = 17
    /// </summary>
    SVC_NEWS = 17,
    
    /// <summary>
    /// Constant SVC_TIME_SALES = 18
    /// </summary>
    SVC_TIME_SALES = 18,
    
    /// <summary>
    /// Constant SVC_TAX_LOTS = 19
    /// </summary>
    SVC_TAX_LOTS = 19,
    
    /// <summary>
    /// Constant SVC_CONFIGURATION = 20
    /// </summary>
    SVC_CONFIGURATION = 20,
    
    /// <summary>
    /// Constant SVC_OPTION_CHAIN = 21
    /// </summary>
    SVC_OPTION_CHAIN = 21,
    
    /// <summary>
    /// Constant SVC_LAYOUT_MANAGER = 22
    /// </summary>
    SVC_LAYOUT_MANAGER = 22,
    
    /// <summary>
    /// Constant SVC_DIRECTTRADE = 23
    /// </summary>
    SVC_DIRECTTRADE = 23,
    
    /// <summary>
    /// Constant SVC_DIRECT_TRADE_ORDER = 24
    /// </summary>
    SVC_DIRECT_TRADE_ORDER = 24,
    
    /// <summary>
    /// Constant SVC_CHARTFILTER = 25
    /// </summary>
    SVC_CHARTFILTER = 25,
    
    /// <summary>
    /// Constant SVC_MARGIN = 26
    /// </summary>
    SVC_MARGIN = 26,
    
    /// <summary>
    /// Constant SVC_MARGINCALC = 27
    /// </summary>
    SVC_MARGINCALC = 27,
    
    /// <summary>
    /// Constant SVC_PROFIT_AND_LOSS = 28
    /// </summary>
    SVC_PROFIT_AND_LOSS = 28,
    
    /// <summary>
    /// Constant SVC_PORTFOLIO = 29
    /// </summary>
    SVC_PORTFOLIO = 29,
    
    /// <summary>
    /// Constant SVC_POSITIONTAXLOTS = 30
    /// </summary>
    SVC_POSITIONTAXLOTS = 30,
    
    /// <summary>
    /// Constant SVC_ASSETTRACKERACCOUNT = 31
    /// </summary>
    SVC_ASSETTRACKERACCOUNT = 31,
    
    /// <summary>
    /// Constant SVC_TRADE_DT = 32
    /// </summary>
    SVC_TRADE_DT = 32,
    
    /// <summary>
    /// Constant SVC_FILE_TRANSFER = 33
    /// </summary>
    SVC_FILE_TRANSFER = 33,
    
    /// <summary>
    /// Constant SVC_MULTILEGQUOTE = 34
    /// </summary>
    SVC_MULTILEGQUOTE = 34,
    
    /// <summary>
    /// Constant SVC_METRICSSERVICE = 35
    /// </summary>
    SVC_METRICSSERVICE = 35,
    
    /// <summary>
    /// Constant SVC_INSTANT_MESSAGE = 36
    /// </summary>
    SVC_INSTANT_MESSAGE = 36,
    
    /// <summary>
    /// Constant SVC_STREAMING_NEWS = 37
    /// </summary>
    SVC_STREAMING_NEWS = 37,
    
    /// <summary>
    /// Constant SVC_ACTIVATETOOL = 38
    /// </summary>
    SVC_ACTIVATETOOL = 38,
    
    /// <summary>
    /// Constant SVC_ETF_SYMBOL = 39
    /// </summary>
    SVC_ETF_SYMBOL = 39,
    
    /// <summary>
    /// Constant SVC_TAXLOTCHARTSERVICE = 40
    /// </summary>
    SVC_TAXLOTCHARTSERVICE = 40,
  }
}

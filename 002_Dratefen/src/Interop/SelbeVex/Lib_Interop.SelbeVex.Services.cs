/*
 * Defines service kinds numbered 0 to 40 without gaps, marked as an embedded COM interop type.
 */
namespace Interop.SelbeVex {

    /// <summary>
    /// The runtime matches this GUID and name pair to treat this enum as the same type as other
    /// embedded copies, so changing either string breaks that match.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier("B6F84BF7-FC09-4A07-A1B9-2D10BFC0F400", "Interop.SelbeVex.Services")]
    public enum Services {
        /// <summary>
        /// These integers are what crosses the interop boundary, so renumbering a member changes
        /// what the other side receives, and a new member should take 41.
        /// </summary>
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
        SVC_PREFERENCE = 16,
        SVC_NEWS = 17,
        SVC_TIME_SALES = 18,
        SVC_TAX_LOTS = 19,
        SVC_CONFIGURATION = 20,
        SVC_OPTION_CHAIN = 21,
        SVC_LAYOUT_MANAGER = 22,
        SVC_DIRECTTRADE = 23,
        SVC_DIRECT_TRADE_ORDER = 24,
        SVC_CHARTFILTER = 25,
        SVC_MARGIN = 26,
        SVC_MARGINCALC = 27,
        SVC_PROFIT_AND_LOSS = 28,
        SVC_PORTFOLIO = 29,
        SVC_POSITIONTAXLOTS = 30,
        SVC_ASSETTRACKERACCOUNT = 31,
        SVC_TRADE_DT = 32,
        SVC_FILE_TRANSFER = 33,
        SVC_MULTILEGQUOTE = 34,
        SVC_METRICSSERVICE = 35,
        SVC_INSTANT_MESSAGE = 36,
        SVC_STREAMING_NEWS = 37,
        SVC_ACTIVATETOOL = 38,
        SVC_ETF_SYMBOL = 39,
        SVC_TAXLOTCHARTSERVICE = 40,
    }
}

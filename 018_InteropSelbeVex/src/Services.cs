/*
 * Service identifiers whose 41 members each take one of the values 0 through 40 exactly once,
 * listed out of numeric order. SVC_ACCOUNTS has no initializer and is therefore zero. Every other
 * member carries an explicit value, so reordering members, or adding members with their own
 * values, leaves the existing numbers unchanged.
 */
namespace Interop.SelbeVex
{
    using System.Runtime.CompilerServices;

    public enum Services
    {
        SVC_ACCOUNTS,
        SVC_ACTIVATETOOL = 0x26,
        SVC_ALERTS = 3,
        SVC_ASSETTRACKERACCOUNT = 0x1f,
        SVC_BALANCES = 15,
        SVC_CHARTFILTER = 0x19,
        SVC_CONFIGURATION = 20,
        SVC_DIRECT_TRADE_ORDER = 0x18,
        SVC_DIRECTTRADE = 0x17,
        SVC_ETF_SYMBOL = 0x27,
        SVC_FILE_TRANSFER = 0x21,
        SVC_HISTORY = 13,
        SVC_INSTANT_MESSAGE = 0x24,
        SVC_LAYOUT_MANAGER = 0x16,
        SVC_MARGIN = 0x1a,
        SVC_MARGINCALC = 0x1b,
        SVC_METRICSSERVICE = 0x23,
        SVC_MULTILEGQUOTE = 0x22,
        SVC_NASDAQ_L2 = 5,
        SVC_NASDAQ_UA = 6,
        SVC_NEWS = 0x11,
        SVC_OPTION_CHAIN = 0x15,
        SVC_ORDERS = 1,
        SVC_PORTFOLIO = 0x1d,
        SVC_POSITIONS = 14,
        SVC_POSITIONTAXLOTS = 30,
        SVC_PREFERENCE = 0x10,
        SVC_PROFIT_AND_LOSS = 0x1c,
        SVC_QUOTES = 2,
        SVC_STREAMING_NEWS = 0x25,
        SVC_SYMBOL_LOOKUP = 4,
        SVC_TAX_LOTS = 0x13,
        SVC_TAXLOTCHARTSERVICE = 40,
        SVC_TIME_SALES = 0x12,
        SVC_TRADE_CO = 9,
        SVC_TRADE_CT = 10,
        SVC_TRADE_DT = 0x20,
        SVC_TRADE_EO = 7,
        SVC_TRADE_MF = 8,
        SVC_TRADE_X = 11,
        SVC_WATCHLISTS = 12
    }
}

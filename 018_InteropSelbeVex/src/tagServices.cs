/*
 * Names a set of services as an int enum whose members take implicit values in declaration order,
 * from 0 for SVC_ACCOUNTS to 40 for SVC_TAXLOTCHARTSERVICE.
 */
namespace Interop.SelbeVex
{
	public enum tagServices
	{
		/// <summary>
		/// No member has an explicit value, so inserting, removing or reordering one shifts every
		/// later number, and a stored number would then name another service.
		/// </summary>
		SVC_ACCOUNTS,
		SVC_ORDERS,
		SVC_QUOTES,
		SVC_ALERTS,
		SVC_SYMBOL_LOOKUP,
		SVC_NASDAQ_L2,
		SVC_NASDAQ_UA,
		SVC_TRADE_EO,
		SVC_TRADE_MF,
		SVC_TRADE_CO,
		SVC_TRADE_CT,
		SVC_TRADE_X,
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
		SVC_TRADE_DT,
		SVC_FILE_TRANSFER,
		SVC_MULTILEGQUOTE,
		SVC_METRICSSERVICE,
		SVC_INSTANT_MESSAGE,
		SVC_STREAMING_NEWS,
		SVC_ACTIVATETOOL,
		SVC_ETF_SYMBOL,
		SVC_TAXLOTCHARTSERVICE
	}
}

/*
 * Declares the delegate types that managed code attaches to the events of the COM event
 * interfaces. Each is named after a source interface and one of its methods, followed by
 * EventHandler. The parameter list mirrors that method's arguments in the same order and with the
 * same types, so a handler receives the values the COM server passed. The events in the _Event
 * interfaces are typed by these delegates, so changing a signature here means changing the event
 * that uses it. Every delegate is marked not COM-visible, which keeps it out of any exported type
 * library: only managed subscribers use them.
 */
namespace NETDataEngine
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The int comes before the string, as in IPxAccountServiceEvents.AccountListUpdated. Swapping
    /// them would make this delegate disagree with the sink method whose arguments it carries.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPxAccountServiceEvents_AccountListUpdatedEventHandler(int a, string b);
    [ComVisible(false)]
    public delegate void IPxAccountServiceEvents_NewAccountReceivedEventHandler(string a);
    /// <summary>
    /// IPxAccountServiceEvents.RequestFailed has the same int-then-string shape. It is still a
    /// separate delegate type, so one handler variable cannot be added to both events without a
    /// conversion.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPxAccountServiceEvents_RequestFailedEventHandler(int a, string b);
    [ComVisible(false)]
    public delegate void IPxAccountServiceEvents_AccountDisplayColumnNameChangedEventHandler(string a);
    /// <summary>
    /// The third argument is a COM object typed as IPxComDictionary, not a string. The short stays
    /// a 16-bit integer, so widening it to int would change what every subscriber's handler must
    /// accept.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPxActivateToolServiceEvents_InvokeHelperEventHandler(string a, short b, IPxComDictionary c, bool d);
    [ComVisible(false)]
    public delegate void IPxAlertServiceEvents_AlertsTableUpdateEventHandler(string a);
    /// <summary>
    /// Six unnamed strings arrive positionally, so argument order is the only contract between the
    /// server and handlers.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPxAlertServiceEvents_AlertReceivedEventHandler(string a, string b, string c, string d, string e, string f);
    /// <summary>
    /// Unlike most delegates here, the asset tracker delegates carry descriptive parameter names.
    /// Only the position and type of each parameter must match the source method; the names need
    /// not.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPxAssetTrackerAccountServiceEvents_ATAccountAddedEventHandler(string accountInfo);
    [ComVisible(false)]
    public delegate void IPxAssetTrackerAccountServiceEvents_ATAccountDeletedEventHandler(string accountName);
    [ComVisible(false)]
    public delegate void IPxAssetTrackerAccountServiceEvents_ATAccountUpdatedEventHandler(string accountInfo);
    [ComVisible(false)]
    public delegate void IPxAssetTrackerAccountServiceEvents_PxAccountUpdatedEventHandler(string accountInfo);
    [ComVisible(false)]
    public delegate void IPxAssetTrackerAccountServiceEvents_ATAccountUpdateFailedEventHandler(string accountName, string reason);
    [ComVisible(false)]
    public delegate void IPxAssetTrackerAccountServiceEvents_TransactionAddedEventHandler(string accountName, string message, string custom);
    [ComVisible(false)]
    public delegate void IPxAssetTrackerAccountServiceEvents_TransactionAddFailedEventHandler(string accountName, string message, string custom);
    [ComVisible(false)]
    public delegate void IPxChartFilterServiceEvents_ChartDataReceivedEventHandler(string a, int b);
    [ComVisible(false)]
    public delegate void IPxChartFilterServiceEvents_FilterDataReceivedEventHandler(string a);
    [ComVisible(false)]
    public delegate void IPxChartFilterServiceEvents_ChartObservationDataUpdatedEventHandler(string a, string b);
    /// <summary>
    /// ChartRequestFailed carries int, string, string, int. FilterRequestFailed below drops the
    /// trailing int, so the two failures need different handler signatures.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPxChartFilterServiceEvents_ChartRequestFailedEventHandler(int a, string b, string c, int d);
    [ComVisible(false)]
    public delegate void IPxChartFilterServiceEvents_FilterRequestFailedEventHandler(int a, string b, string c);
    /// <summary>
    /// String is the same type as the string alias used elsewhere, so this signature is an int
    /// followed by a string.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPxDataEngineEvents_RequestStartedEventHandler(int RequestID, String Request);
    [ComVisible(false)]
    public delegate void IPxDirectTradeServiceEvents_AvailableMarketsDataEventHandler(string a);
    [ComVisible(false)]
    public delegate void IPxDirectTradeServiceEvents_RequestFailedEventHandler(int a, string b, string c);
    /// <summary>
    /// The first argument is the FileTransferStatus enum. Downloads and uploads share the same
    /// two-argument shape but use distinct delegate types.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPxFileTransferServiceEvents_DownloadFileCompleteEventHandler(NETDataEngine.FileTransferStatus a, string b);
    [ComVisible(false)]
    public delegate void IPxFileTransferServiceEvents_UploadFileCompleteEventHandler(NETDataEngine.FileTransferStatus a, string b);
    [ComVisible(false)]
    public delegate void IPxInstantMessageServiceEvents_VoipPhoneNumberEventHandler(string a);
    /// <summary>
    /// The object parameter mirrors the object argument of
    /// IPxMarginCalcServiceEvents.MarginCalcServiceUpdate. A handler must test its runtime type
    /// before casting it.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPxMarginCalcServiceEvents_MarginCalcServiceUpdateEventHandler(string a, string b, object c);
    [ComVisible(false)]
    public delegate void IPxMarginServiceEvents_MarginCallHistoryUpdateEventHandler(string a);
    [ComVisible(false)]
    public delegate void IPxMarginServiceEvents_MarginDebitInterestUpdateEventHandler(string a);
    /// <summary>
    /// The margin delegates take one, one, two and three strings, matching the argument counts of
    /// the four IPxMarginServiceEvents methods.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPxMarginServiceEvents_MarginRequirementAccountUpdateEventHandler(string a, string b);
    [ComVisible(false)]
    public delegate void IPxMarginServiceEvents_MarginRequirementAdHocUpdateEventHandler(string a, string b, string c);
    [ComVisible(false)]
    public delegate void IPxMultiLegQuoteServiceEvents_MultiLegQuoteUpdateEventHandler(string parameters);
    [ComVisible(false)]
    public delegate void IPxNasdaqL2ServiceEvents_DataReceivedEventHandler(string a, string b);
    [ComVisible(false)]
    public delegate void IPxNasdaqL2ServiceEvents_RequestFailedEventHandler(int a, string b, string c);
    [ComVisible(false)]
    public delegate void IPxOrderServiceEvents_OrdersTableUpdateEventHandler(string strDateStamp);
    [ComVisible(false)]
    public delegate void IPxOrderServiceEvents_OrdersExecutionTableUpdateEventHandler(string strDateStamp);
    [ComVisible(false)]
    public delegate void IPxPortfolioServiceEvents_PortfolioServiceUpdateEventHandler(NETDataEngine.PortfolioNotify a, string b);
    /// <summary>
    /// The explicit BStr marshalling repeats the attributes on the matching
    /// IPxPositionTaxLotsServiceEvents methods, keeping the delegate and the sink method declared
    /// alike.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPxPositionTaxLotsServiceEvents_PositionTaxLotsTableUpdateEventHandler([MarshalAs(UnmanagedType.BStr)] string a, [MarshalAs(UnmanagedType.BStr)] string b);
    /// <summary>
    /// The failure form puts an int first and then three strings. The cost-basis form below takes
    /// four strings and no int.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPxPositionTaxLotsServiceEvents_PositionTaxLotsTableUpdateFailedEventHandler(int a, [MarshalAs(UnmanagedType.BStr)] string b, [MarshalAs(UnmanagedType.BStr)] string c, [MarshalAs(UnmanagedType.BStr)] string d);
    [ComVisible(false)]
    public delegate void IPxPositionTaxLotsServiceEvents_TaxLotsTableUpdateCostBasisEventHandler([MarshalAs(UnmanagedType.BStr)] string a, [MarshalAs(UnmanagedType.BStr)] string b, [MarshalAs(UnmanagedType.BStr)] string c, [MarshalAs(UnmanagedType.BStr)] string d);
    [ComVisible(false)]
    public delegate void IPxPositionsServiceEvents_PositionsTableUpdateEventHandler(string a, string b, string c);
    [ComVisible(false)]
    public delegate void IPxPositionsServiceEvents_PositionsTableUpdateFailedEventHandler(int a, string b, string c);
    [ComVisible(false)]
    public delegate void IPxPreferenceServiceEvents_PreferenceTableSetEventHandler(string a);
    [ComVisible(false)]
    public delegate void IPxPreferenceServiceEvents_PreferenceSetExceptionEventHandler(string a);
    [ComVisible(false)]
    public delegate void IPxServiceEvents_onNewDataEventHandler(string a);
    /// <summary>
    /// Ten strings in a fixed order. NewsHeadlinePopup below uses the identical list, so any change
    /// to one should be made to both.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPxStreamingNewsServiceEvents_NewsHeadlineUpdateEventHandler(string sHeadLine, string sSource, string sKey, string sCategory, string sDate, string sTime, string sSymbol, string sURL, string sTransactionID, string sStoryType);
    [ComVisible(false)]
    public delegate void IPxStreamingNewsServiceEvents_NewsHeadlinePopupEventHandler(string sHeadLine, string sSource, string sKey, string sCategory, string sDate, string sTime, string sSymbol, string sURL, string sTransactionID, string sStoryType);
    /// <summary>
    /// The history headline carries nine strings. It has no counterpart to sTransactionID, so a
    /// handler written for NewsHeadlineUpdate cannot be reused here.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPxStreamingNewsServiceEvents_NewsHistoryHeadlineUpdateEventHandler(string bstrHeadline, string bstrSource, string bstrStoryKey, string bstrCategory, string bstrDate, string bstrTime, string bstrStorySymbol, string bstrStoryURLs, string bstrStoryType);
    /// <summary>
    /// Story text arrives twice, as sUnformattedStoryText and sFormattedStoryHTML, after the
    /// sDateStamp string and before the source and key strings.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPxStreamingNewsServiceEvents_NewsStoryUpdateEventHandler(string sDateStamp, string sUnformattedStoryText, string sFormattedStoryHTML, string sSource, string sKey, string sCategory, string sDate, string sTime);
    [ComVisible(false)]
    public delegate void IPxStreamingNewsServiceEvents_NewsStoryFailedEventHandler(string sDateStamp, string sSource, string sKey);
    [ComVisible(false)]
    public delegate void IPxStreamingNewsServiceEvents_SymbolTranslationSuccessEventHandler(string pstrTicker, string pstrSource);
    [ComVisible(false)]
    public delegate void IPxStreamingNewsServiceEvents_SymbolTranslationFailedEventHandler(string DateStamp, string pstrTicker, string pstrSource);
    [ComVisible(false)]
    public delegate void IPxStreamingNewsServiceEvents_NewsHeadlineUpdateCompleteEventHandler(string DateStamp);
    [ComVisible(false)]
    public delegate void IPxStreamingNewsServiceEvents_NewsCodeListUpdateEventHandler(string DateStamp);
    [ComVisible(false)]
    public delegate void IPxTaxLotChartsServiceEvents_TLAChartDataReceivedEventHandler(String chartLabel, int requestId);
    [ComVisible(false)]
    public delegate void IPxTaxLotChartsServiceEvents_TLAChartRequestFailedEventHandler(int requestId, String requestType, String errorString);
    [ComVisible(false)]
    public delegate void IPxTaxLotsServiceEvents_TaxLotsTableUpdateTraderEventHandler(String UpdateTicker, String VariableChanged, String NewValue);
    [ComVisible(false)]
    public delegate void IPxTimeSalesServiceEvents_QuoteReceivedEventHandler(String chartLabel, String gaps);
    [ComVisible(false)]
    public delegate void IPxTimeSalesServiceEvents_RequestFailedEventHandler(int requestId, String requestType, String errorString);
    [ComVisible(false)]
    public delegate void IPxTimeSalesServiceEvents_HistoricalTimeandSalesReceivedEventHandler(String chartLabel, int requestId);
    [ComVisible(false)]
    public delegate void IPxTimeSalesServiceEvents_HistoricalTimeandSalesFailedEventHandler(String ticker);
    /// <summary>
    /// The second argument is the Services enum. TradeUpdateException below has the same
    /// four-argument shape but is a separate delegate type.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPxTradeServiceEvents_TradeTableUpdateEventHandler(string a, NETDataEngine.Services b, string c, string d);
    [ComVisible(false)]
    public delegate void IPxTradeServiceEvents_TradeUpdateExceptionEventHandler(string a, NETDataEngine.Services b, string c, string d);
    /// <summary>
    /// The watchlist update pairs a string with a WLActionIndicator value.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPxWatchlistServiceEvents_WatchlistUpdateEventHandler(string a, WLActionIndicator b);
}

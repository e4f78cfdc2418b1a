// Event delegates and the _Event interfaces of the event interfaces, one delegate per event method.
using System;
using System.Runtime.InteropServices;

namespace Interop.DataEngine
{
    /// <summary>
    /// Declares the delegate types and managed event interfaces through which .NET code subscribes
    /// to callbacks from the COM data-engine services. Each delegate fixes the argument list of one
    /// event, and its MarshalAs attributes say how each argument crosses from COM: strings as
    /// BSTRs, interface arguments as COM pointers, and value types passed as they are. Each _Event
    /// interface groups those delegates as C# events for one service. On most of these interfaces a
    /// ComEventInterface attribute pairs the interface with a COM source interface and an event
    /// provider class, so that adding or removing a handler on a COM object cast to the interface
    /// is routed through that provider. Nothing here holds state or runs logic: the COM side
    /// decides when each event fires and with which values, and handlers receive them strictly in
    /// the declared parameter order.
    /// </summary>
    [ComVisible(false)] public delegate void IPxAccountServiceEvents_AccountListUpdatedEventHandler([In] int status, [In, MarshalAs(UnmanagedType.BStr)] string accountID);
    /// <summary>
    /// A null BSTR from the COM side is marshaled to a null string, so a handler for this or any
    /// other BSTR parameter in this file can receive null as well as an empty string.
    /// </summary>
    [ComVisible(false)] public delegate void IPxAccountServiceEvents_NewAccountReceivedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string newAccountID);
    /// <summary>
    /// RequestFailed is declared separately for four services with different parameter lists: (int,
    /// string) here, (int, string, string) for direct trade and for NASDAQ level 2, and (int,
    /// string, string) with a leading request id for time and sales. Because the delegate types
    /// differ, a handler delegate built for one of them cannot be attached to another.
    /// </summary>
    [ComVisible(false)] public delegate void IPxAccountServiceEvents_RequestFailedEventHandler([In] int type, [In, MarshalAs(UnmanagedType.BStr)] string reason);
    [ComVisible(false)] public delegate void IPxAccountServiceEvents_AccountDisplayColumnNameChangedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string newColumnName);
    /// <summary>
    /// Arguments arrive in this order: a BSTR, a 16-bit short (so only values from -32768 to 32767
    /// can be carried), an IPxComDictionary passed as a COM interface pointer, and a bool. The
    /// dictionary reaches the handler as a runtime wrapper around the COM object, so calls on it go
    /// back across the COM boundary.
    /// </summary>
    [ComVisible(false)] public delegate void IPxActivateToolServiceEvents_InvokeHelperEventHandler([In, MarshalAs(UnmanagedType.BStr)] string bszHelperID, [In] short nTab, [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict, [In] bool bInNewWindow);
    [ComVisible(false)] public delegate void IPxAlertServiceEvents_AlertsTableUpdateEventHandler([In, MarshalAs(UnmanagedType.BStr)] string tableData);
    /// <summary>
    /// All six arguments are BSTRs that are named only by position, so the handler must read them
    /// strictly as first through sixth. Reordering these parameters would still compile and would
    /// silently swap the values the handler sees.
    /// </summary>
    [ComVisible(false)] public delegate void IPxAlertServiceEvents_AlertReceivedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string first, [In, MarshalAs(UnmanagedType.BStr)] string second, [In, MarshalAs(UnmanagedType.BStr)] string third, [In, MarshalAs(UnmanagedType.BStr)] string fourth, [In, MarshalAs(UnmanagedType.BStr)] string fifth, [In, MarshalAs(UnmanagedType.BStr)] string sixth);
    /// <summary>
    /// The added, deleted and updated delegates share the signature (string), but they are distinct
    /// delegate types. One method can be converted to each of them, but an instance of one type
    /// cannot be assigned to another event.
    /// </summary>
    [ComVisible(false)] public delegate void IPxAssetTrackerAccountServiceEvents_ATAccountAddedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string ATAccount);
    [ComVisible(false)] public delegate void IPxAssetTrackerAccountServiceEvents_ATAccountDeletedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string ATAccount);
    [ComVisible(false)] public delegate void IPxAssetTrackerAccountServiceEvents_ATAccountUpdatedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string ATAccount);
    [ComVisible(false)] public delegate void IPxAssetTrackerAccountServiceEvents_PxAccountUpdatedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string PxAccount);
    /// <summary>
    /// On failure the account string comes first and the error text second. This matches
    /// TransactionAddFailed, where Error is likewise the last parameter.
    /// </summary>
    [ComVisible(false)] public delegate void IPxAssetTrackerAccountServiceEvents_ATAccountUpdateFailedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string ATAccount, [In, MarshalAs(UnmanagedType.BStr)] string Error);
    /// <summary>
    /// TransactionAdded and TransactionAddFailed both start with ATAccount and Symbol. Their third
    /// string is TransactionID on success and Error on failure, so a shared handler has to know
    /// which event called it before reading that third value.
    /// </summary>
    [ComVisible(false)] public delegate void IPxAssetTrackerAccountServiceEvents_TransactionAddedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string ATAccount, [In, MarshalAs(UnmanagedType.BStr)] string Symbol, [In, MarshalAs(UnmanagedType.BStr)] string TransactionID);
    [ComVisible(false)] public delegate void IPxAssetTrackerAccountServiceEvents_TransactionAddFailedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string ATAccount, [In, MarshalAs(UnmanagedType.BStr)] string Symbol, [In, MarshalAs(UnmanagedType.BStr)] string Error);
    /// <summary>
    /// Chart data arrives as a BSTR followed by a 32-bit int, in that order.
    /// </summary>
    [ComVisible(false)] public delegate void IPxChartFilterServiceEvents_ChartDataReceivedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string a, [In] int b);
    [ComVisible(false)] public delegate void IPxChartFilterServiceEvents_FilterDataReceivedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string a);
    [ComVisible(false)] public delegate void IPxChartFilterServiceEvents_ChartObservationDataUpdatedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string a, [In, MarshalAs(UnmanagedType.BStr)] string b);
    /// <summary>
    /// ChartRequestFailed takes int, string, string, int. FilterRequestFailed below has the same
    /// first three parameters but no trailing int. The two delegate types are not interchangeable,
    /// so each event needs its own handler delegate.
    /// </summary>
    [ComVisible(false)] public delegate void IPxChartFilterServiceEvents_ChartRequestFailedEventHandler([In] int a, [In, MarshalAs(UnmanagedType.BStr)] string b, [In, MarshalAs(UnmanagedType.BStr)] string c, [In] int d);
    [ComVisible(false)] public delegate void IPxChartFilterServiceEvents_FilterRequestFailedEventHandler([In] int a, [In, MarshalAs(UnmanagedType.BStr)] string b, [In, MarshalAs(UnmanagedType.BStr)] string c);
    /// <summary>
    /// This event carries no arguments, so a handler learns only that it fired. The same holds for
    /// LineDropped, CredentialsTimedout, LoginRequired, ECNAvailableData, SaveOptIn,
    /// ETFSymbolTableUpdate, the NASDAQ level 2 ReadyToStream, both quote table events and the tax
    /// lots onNewData.
    /// </summary>
    [ComVisible(false)] public delegate void IPxCurrencyDetailServiceEvents_CurrencyTableUpdateEventHandler();
    /// <summary>
    /// The login result arrives as a single LoginStatusCodes value passed by value, and it is the
    /// only argument of LoginComplete.
    /// </summary>
    [ComVisible(false)] public delegate void IPxDataEngineEvents_LoginCompleteEventHandler([In] LoginStatusCodes loginStatusCode);
    [ComVisible(false)] public delegate void IPxDataEngineEvents_LineDroppedEventHandler();
    [ComVisible(false)] public delegate void IPxDataEngineEvents_CredentialsTimedoutEventHandler();
    /// <summary>
    /// The order of attributes inside the brackets has no effect, so this BSTR marshals exactly
    /// like the others. lPriority is a 32-bit int and comes before the request text.
    /// </summary>
    [ComVisible(false)] public delegate void IPxDataEngineEvents_RequestStartedEventHandler([In] int lPriority, [MarshalAs(UnmanagedType.BStr), In] string bszRequest);
    /// <summary>
    /// RequestComplete shares lPriority as its first parameter with RequestStarted. It then reports
    /// lOutstandingRequests as a second 32-bit int rather than a request string.
    /// </summary>
    [ComVisible(false)] public delegate void IPxDataEngineEvents_RequestCompleteEventHandler([In] int lPriority, [In] int lOutstandingRequests);
    /// <summary>
    /// bDisconnected is typed int, not bool, so the handler receives the raw 32-bit value and
    /// decides for itself how to interpret it. The same applies to the b-prefixed int parameters of
    /// OrdersAsyncUpdate.
    /// </summary>
    [ComVisible(false)] public delegate void IPxDataEngineEvents_LogoutCompleteEventHandler([In] int bDisconnected);
    /// <summary>
    /// lConfigReceived arrives as a plain 32-bit int; the handler alone decides how to read the
    /// value.
    /// </summary>
    [ComVisible(false)] public delegate void IPxDataEngineEvents_ConfigurationReceivedEventHandler([In] int lConfigReceived);
    [ComVisible(false)] public delegate void IPxDataEngineEvents_LoginRequiredEventHandler();
    [ComVisible(false)] public delegate void IPxDirectTradeServiceEvents_AvailableMarketsDataEventHandler([In, MarshalAs(UnmanagedType.BStr)] string symbol);
    [ComVisible(false)] public delegate void IPxDirectTradeServiceEvents_ECNAvailableDataEventHandler();
    /// <summary>
    /// The shape here is error code, description, then symbol. It matches the NASDAQ level 2
    /// RequestFailed (int, string, string), yet the two are separate delegate types, and the
    /// meaning of each string differs by position.
    /// </summary>
    [ComVisible(false)] public delegate void IPxDirectTradeServiceEvents_RequestFailedEventHandler([In] int errorCode, [In, MarshalAs(UnmanagedType.BStr)] string description, [In, MarshalAs(UnmanagedType.BStr)] string symbol);
    [ComVisible(false)] public delegate void IPxDirectTradeServiceEvents_SaveOptInEventHandler();
    [ComVisible(false)] public delegate void IPxETFSymbolServiceEvents_ETFSymbolTableUpdateEventHandler();
    /// <summary>
    /// The download and upload delegates both take a FileTransferStatus value and then a string,
    /// and both name that string FileDownloadPath. They remain separate delegate types, so each
    /// event needs a delegate of its own type.
    /// </summary>
    [ComVisible(false)] public delegate void IPxFileTransferServiceEvents_DownloadFileCompleteEventHandler([In] FileTransferStatus status, [In, MarshalAs(UnmanagedType.BStr)] string FileDownloadPath);
    [ComVisible(false)] public delegate void IPxFileTransferServiceEvents_UploadFileCompleteEventHandler([In] FileTransferStatus status, [In, MarshalAs(UnmanagedType.BStr)] string FileDownloadPath);
    [ComVisible(false)] public delegate void IPxInstantMessageServiceEvents_VoipPhoneNumberEventHandler([In, MarshalAs(UnmanagedType.BStr)] string sPhoneNumber);
    /// <summary>
    /// Value is a plain object with no MarshalAs attribute, so its runtime type is decided by the
    /// COM caller. A handler must test that type before casting, and a wrong cast throws
    /// InvalidCastException.
    /// </summary>
    [ComVisible(false)] public delegate void IPxMarginCalcServiceEvents_MarginCalcServiceUpdateEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MarginCalcService, [In, MarshalAs(UnmanagedType.BStr)] string Account, [In] object Value);
    [ComVisible(false)] public delegate void IPxMarginServiceEvents_MarginCallHistoryUpdateEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MarginCallTableID);
    [ComVisible(false)] public delegate void IPxMarginServiceEvents_MarginDebitInterestUpdateEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MarginDebitInterestTableID);
    /// <summary>
    /// The account variant passes a margin requirement table id and a clearing account. The ad hoc
    /// variant below adds ProcessTableID as a third string, so the two events cannot share a
    /// delegate.
    /// </summary>
    [ComVisible(false)] public delegate void IPxMarginServiceEvents_MarginRequirementAccountUpdateEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MarginReqTableID, [In, MarshalAs(UnmanagedType.BStr)] string ClearingAccount);
    [ComVisible(false)] public delegate void IPxMarginServiceEvents_MarginRequirementAdHocUpdateEventHandler([In, MarshalAs(UnmanagedType.BStr)] string MarginReqTableID, [In, MarshalAs(UnmanagedType.BStr)] string ClearingAccount, [In, MarshalAs(UnmanagedType.BStr)] string ProcessTableID);
    /// <summary>
    /// The whole multi-leg quote arrives as one BSTR; any structure inside it is up to the handler
    /// to parse.
    /// </summary>
    [ComVisible(false)] public delegate void IPxMultiLegQuoteServiceEvents_MultiLegQuoteUpdateEventHandler([In, MarshalAs(UnmanagedType.BStr)] string p_sFlatQuoteDictionary);
    /// <summary>
    /// The symbol comes first and the data second, both as BSTRs.
    /// </summary>
    [ComVisible(false)] public delegate void IPxNasdaqL2ServiceEvents_DataReceivedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string symbol, [In, MarshalAs(UnmanagedType.BStr)] string data);
    [ComVisible(false)] public delegate void IPxNasdaqL2ServiceEvents_RequestFailedEventHandler([In] int code, [In, MarshalAs(UnmanagedType.BStr)] string message, [In, MarshalAs(UnmanagedType.BStr)] string detail);
    /// <summary>
    /// This ReadyToStream takes no arguments, while the quote service's ReadyToStream passes a
    /// cookie and a result. Same-named events on different services therefore need different
    /// handlers.
    /// </summary>
    [ComVisible(false)] public delegate void IPxNasdaqL2ServiceEvents_ReadyToStreamEventHandler();
    /// <summary>
    /// This is the only delegate in this set with an out parameter. Every handler must assign hwnd
    /// before it returns, or the code does not compile. When several handlers are attached,
    /// multicast invocation runs them in order, and the value that reaches the COM caller is the
    /// one set by the last handler.
    /// </summary>
    [ComVisible(false)] public delegate void IPxNasdaqL2ServiceEvents_GetHwndEventHandler(out int hwnd);
    /// <summary>
    /// Both order table delegates pass a single account-list string named sAcctList; they differ
    /// only in delegate type.
    /// </summary>
    [ComVisible(false)] public delegate void IPxOrderServiceEvents_OrdersTableUpdateEventHandler([In, MarshalAs(UnmanagedType.BStr)] string sAcctList);
    [ComVisible(false)] public delegate void IPxOrderServiceEvents_OrdersExecutionTableUpdateEventHandler([In, MarshalAs(UnmanagedType.BStr)] string sAcctList);
    /// <summary>
    /// pIRecordSet is marshaled as IUnknown and arrives as object. A handler casts it to the COM
    /// interface it expects; on a COM wrapper that cast queries the object and throws
    /// InvalidCastException if the interface is unsupported. Nine ints follow: four counts, then
    /// five b-prefixed values. All of them share one type, so a mix-up in order compiles silently.
    /// </summary>
    [ComVisible(false)] public delegate void IPxOrderServiceEvents_OrdersAsyncUpdateEventHandler([In, MarshalAs(UnmanagedType.IUnknown)] object pIRecordSet, [In] int lastOpensCount, [In] int lastFillsCount, [In] int lastPartialsCount, [In] int lastVerifiedCancelsCount, [In] int bIsError, [In] int bCancelableOrderPresent, [In] int bIsPrivateUpdate, [In] int bRequestQuotes, [In] int bRestoreGrid);
    /// <summary>
    /// The PortfolioNotify hint comes first and the account number string second.
    /// </summary>
    [ComVisible(false)] public delegate void IPxPortfolioServiceEvents_PortfolioServiceUpdateEventHandler([In] PortfolioNotify ehint, [In, MarshalAs(UnmanagedType.BStr)] string acctNum);
    /// <summary>
    /// The account id comes before the token. The failure delegate below instead starts with an int
    /// error code, followed by account id, query id and description.
    /// </summary>
    [ComVisible(false)] public delegate void IPxPositionTaxLotsServiceEvents_PositionTaxLotsTableUpdateEventHandler([In, MarshalAs(UnmanagedType.BStr)] string bstrAccountId, [In, MarshalAs(UnmanagedType.BStr)] string bstrToken);
    [ComVisible(false)] public delegate void IPxPositionTaxLotsServiceEvents_PositionTaxLotsTableUpdateFailedEventHandler([In] int nErrorCode, [In, MarshalAs(UnmanagedType.BStr)] string bstrAccountId, [In, MarshalAs(UnmanagedType.BStr)] string bstrQueryId, [In, MarshalAs(UnmanagedType.BStr)] string bstrErrorDescription);
    /// <summary>
    /// The cost and the cost basis method arrive as BSTRs, so any numeric parsing of bstrCost is
    /// left to the handler.
    /// </summary>
    [ComVisible(false)] public delegate void IPxPositionTaxLotsServiceEvents_TaxLotsTableUpdateCostBasisEventHandler([In, MarshalAs(UnmanagedType.BStr)] string bstrAccountId, [In, MarshalAs(UnmanagedType.BStr)] string bstrToken, [In, MarshalAs(UnmanagedType.BStr)] string bstrCost, [In, MarshalAs(UnmanagedType.BStr)] string bstrCostBasisMethod);
    /// <summary>
    /// The table update passes account id, query id and token. The failure delegate below puts an
    /// int error code first and keeps account id and query id in that order, so the shared names
    /// move position between the two events.
    /// </summary>
    [ComVisible(false)] public delegate void IPxPositionsServiceEvents_PositionsTableUpdateEventHandler([In, MarshalAs(UnmanagedType.BStr)] string bstrAccountId, [In, MarshalAs(UnmanagedType.BStr)] string bstrQueryId, [In, MarshalAs(UnmanagedType.BStr)] string bstrToken);
    [ComVisible(false)] public delegate void IPxPositionsServiceEvents_PositionsTableUpdateFailedEventHandler([In] int nErrorCode, [In, MarshalAs(UnmanagedType.BStr)] string bstrAccountId, [In, MarshalAs(UnmanagedType.BStr)] string bstrQueryId);
    /// <summary>
    /// Both preference delegates take a single BSTR, named table for the set event and message for
    /// the exception. They remain separate delegate types.
    /// </summary>
    [ComVisible(false)] public delegate void IPxPreferenceServiceEvents_PreferenceTableSetEventHandler([In, MarshalAs(UnmanagedType.BStr)] string table);
    [ComVisible(false)] public delegate void IPxPreferenceServiceEvents_PreferenceSetExceptionEventHandler([In, MarshalAs(UnmanagedType.BStr)] string message);
    [ComVisible(false)] public delegate void IPxQuoteServiceEvents_QuoteTableUpdateEventHandler();
    [ComVisible(false)] public delegate void IPxQuoteServiceEvents_QuoteTableUpdateCompleteEventHandler();
    /// <summary>
    /// cookie and result arrive as two 32-bit ints, in that order.
    /// </summary>
    [ComVisible(false)] public delegate void IPxQuoteServiceEvents_ReadyToStreamEventHandler([In] int cookie, [In] int result);
    /// <summary>
    /// The streaming status comes as a single StreamingStatusCodes value; it is the only argument.
    /// </summary>
    [ComVisible(false)] public delegate void IPxQuoteServiceEvents_StreamingStatusEventHandler([In] StreamingStatusCodes statusCode);
    [ComVisible(false)] public delegate void IPxQuoteServiceEvents_QuoteUpdateIntervalChangedEventHandler([In] QuoteUpdateInterval newInterval);
    /// <summary>
    /// Three doubles arrive in the order prior close, streaming and trade date balances. Because
    /// they share a type, swapping them here would compile and silently mislabel the values.
    /// </summary>
    [ComVisible(false)] public delegate void IPxQuoteServiceEvents_UpdateNetStreamingBalanceEventHandler([In] double dNetAsOfPriorClose, [In] double dNetStreaming, [In] double dNetTradeDateBalances);
    /// <summary>
    /// The general service onNewData passes one BSTR hint. The tax lots service's onNewData has the
    /// same name but takes no arguments, so the two are distinct delegate types.
    /// </summary>
    [ComVisible(false)] public delegate void IPxServiceEvents_onNewDataEventHandler([In, MarshalAs(UnmanagedType.BStr)] string a_hint);
    /// <summary>
    /// The headline update and the headline popup share the same ten BSTR parameters, in the same
    /// order, from eventTime to geoGroups.
    /// </summary>
    [ComVisible(false)] public delegate void IPxStreamingNewsServiceEvents_NewsHeadlineUpdateEventHandler([In, MarshalAs(UnmanagedType.BStr)] string eventTime, [In, MarshalAs(UnmanagedType.BStr)] string eventID, [In, MarshalAs(UnmanagedType.BStr)] string eventCode, [In, MarshalAs(UnmanagedType.BStr)] string eventFamily, [In, MarshalAs(UnmanagedType.BStr)] string language, [In, MarshalAs(UnmanagedType.BStr)] string headLine, [In, MarshalAs(UnmanagedType.BStr)] string win1, [In, MarshalAs(UnmanagedType.BStr)] string win2, [In, MarshalAs(UnmanagedType.BStr)] string chartLinkID, [In, MarshalAs(UnmanagedType.BStr)] string geoGroups);
    [ComVisible(false)] public delegate void IPxStreamingNewsServiceEvents_NewsHeadlinePopupEventHandler([In, MarshalAs(UnmanagedType.BStr)] string eventTime, [In, MarshalAs(UnmanagedType.BStr)] string eventID, [In, MarshalAs(UnmanagedType.BStr)] string eventCode, [In, MarshalAs(UnmanagedType.BStr)] string eventFamily, [In, MarshalAs(UnmanagedType.BStr)] string language, [In, MarshalAs(UnmanagedType.BStr)] string headLine, [In, MarshalAs(UnmanagedType.BStr)] string win1, [In, MarshalAs(UnmanagedType.BStr)] string win2, [In, MarshalAs(UnmanagedType.BStr)] string chartLinkID, [In, MarshalAs(UnmanagedType.BStr)] string geoGroups);
    /// <summary>
    /// The history headline delegate has the first nine of those parameters but no geoGroups, so a
    /// handler written for the live headline events cannot be attached here.
    /// </summary>
    [ComVisible(false)] public delegate void IPxStreamingNewsServiceEvents_NewsHistoryHeadlineUpdateEventHandler([In, MarshalAs(UnmanagedType.BStr)] string eventTime, [In, MarshalAs(UnmanagedType.BStr)] string eventID, [In, MarshalAs(UnmanagedType.BStr)] string eventCode, [In, MarshalAs(UnmanagedType.BStr)] string eventFamily, [In, MarshalAs(UnmanagedType.BStr)] string language, [In, MarshalAs(UnmanagedType.BStr)] string headLine, [In, MarshalAs(UnmanagedType.BStr)] string win1, [In, MarshalAs(UnmanagedType.BStr)] string win2, [In, MarshalAs(UnmanagedType.BStr)] string chartLinkID);
    /// <summary>
    /// All eight story fields, price included, arrive as BSTRs, so any number or date parsing
    /// happens in the handler.
    /// </summary>
    [ComVisible(false)] public delegate void IPxStreamingNewsServiceEvents_NewsStoryUpdateEventHandler([In, MarshalAs(UnmanagedType.BStr)] string storyId, [In, MarshalAs(UnmanagedType.BStr)] string price, [In, MarshalAs(UnmanagedType.BStr)] string currency, [In, MarshalAs(UnmanagedType.BStr)] string storyDate, [In, MarshalAs(UnmanagedType.BStr)] string headline, [In, MarshalAs(UnmanagedType.BStr)] string bodyText, [In, MarshalAs(UnmanagedType.BStr)] string param4, [In, MarshalAs(UnmanagedType.BStr)] string param5);
    [ComVisible(false)] public delegate void IPxStreamingNewsServiceEvents_NewsStoryFailedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string eventID, [In, MarshalAs(UnmanagedType.BStr)] string errorMessage, [In, MarshalAs(UnmanagedType.BStr)] string param3);
    /// <summary>
    /// Here eventCode is a NewsStatusCodes value, and in the next delegate it is a
    /// tagNewsUpdateInterval value. In the headline delegates eventCode is a string, so the same
    /// name carries three different types.
    /// </summary>
    [ComVisible(false)] public delegate void IPxStreamingNewsServiceEvents_NewsStatusUpdateEventHandler([In] NewsStatusCodes eventCode);
    [ComVisible(false)] public delegate void IPxStreamingNewsServiceEvents_NewsUpdateIntervalChangedEventHandler([In] tagNewsUpdateInterval eventCode);
    /// <summary>
    /// On success both the input and the output symbol are passed. On failure the input symbol
    /// comes first, followed by two strings named param2 and param3.
    /// </summary>
    [ComVisible(false)] public delegate void IPxStreamingNewsServiceEvents_SymbolTranslationSuccessEventHandler([In, MarshalAs(UnmanagedType.BStr)] string inputSymbol, [In, MarshalAs(UnmanagedType.BStr)] string outputSymbol);
    [ComVisible(false)] public delegate void IPxStreamingNewsServiceEvents_SymbolTranslationFailedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string inputSymbol, [In, MarshalAs(UnmanagedType.BStr)] string param2, [In, MarshalAs(UnmanagedType.BStr)] string param3);
    [ComVisible(false)] public delegate void IPxStreamingNewsServiceEvents_NewsHeadlineUpdateCompleteEventHandler([In, MarshalAs(UnmanagedType.BStr)] string eventID);
    [ComVisible(false)] public delegate void IPxStreamingNewsServiceEvents_NewsCodeListUpdateEventHandler([In, MarshalAs(UnmanagedType.BStr)] string eventData);
    /// <summary>
    /// Data received passes the chart label and then the request id. The failure delegate below
    /// puts the request id first and then two strings.
    /// </summary>
    [ComVisible(false)] public delegate void IPxTaxLotChartsServiceEvents_TLAChartDataReceivedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string chartLabel, [In] int requestId);
    [ComVisible(false)] public delegate void IPxTaxLotChartsServiceEvents_TLAChartRequestFailedEventHandler([In] int requestId, [In, MarshalAs(UnmanagedType.BStr)] string requestType, [In, MarshalAs(UnmanagedType.BStr)] string errorString);
    [ComVisible(false)] public delegate void IPxTaxLotsServiceEvents_onNewDataEventHandler();
    /// <summary>
    /// Three BSTRs arrive in the order table id, account code, tax lots id.
    /// </summary>
    [ComVisible(false)] public delegate void IPxTaxLotsServiceEvents_TaxLotsTableUpdateTraderEventHandler([In, MarshalAs(UnmanagedType.BStr)] string TaxLotsTableID, [In, MarshalAs(UnmanagedType.BStr)] string AccountCode, [In, MarshalAs(UnmanagedType.BStr)] string TaxLotsID);
    /// <summary>
    /// The acknowledgement key comes first here and the symbol second. The time and sales
    /// RequestFailed below places a 32-bit request id before the same key and then a reason.
    /// </summary>
    [ComVisible(false)] public delegate void IPxTimeSalesServiceEvents_QuoteReceivedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string bstrAckKey, [In, MarshalAs(UnmanagedType.BStr)] string bstrSymbol);
    [ComVisible(false)] public delegate void IPxTimeSalesServiceEvents_RequestFailedEventHandler([In] int lRqstId, [In, MarshalAs(UnmanagedType.BStr)] string bstrAckKey, [In, MarshalAs(UnmanagedType.BStr)] string bstrReason);
    /// <summary>
    /// The historical received delegate passes the symbol and then lTickSize as a 32-bit int; the
    /// failure delegate passes only the symbol.
    /// </summary>
    [ComVisible(false)] public delegate void IPxTimeSalesServiceEvents_HistoricalTimeandSalesReceivedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string bstrSymbol, [In] int lTickSize);
    [ComVisible(false)] public delegate void IPxTimeSalesServiceEvents_HistoricalTimeandSalesFailedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string bstrSymbol);
    /// <summary>
    /// TradeTableUpdate and TradeUpdateException have identical parameter lists: a string, a
    /// Services value, and two more strings. They are still separate delegate types, so each event
    /// needs its own delegate instance.
    /// </summary>
    [ComVisible(false)] public delegate void IPxTradeServiceEvents_TradeTableUpdateEventHandler([In, MarshalAs(UnmanagedType.BStr)] string str, [In] Services svc, [In, MarshalAs(UnmanagedType.BStr)] string notification, [In, MarshalAs(UnmanagedType.BStr)] string user);
    [ComVisible(false)] public delegate void IPxTradeServiceEvents_TradeUpdateExceptionEventHandler([In, MarshalAs(UnmanagedType.BStr)] string str, [In] Services svc, [In, MarshalAs(UnmanagedType.BStr)] string notification, [In, MarshalAs(UnmanagedType.BStr)] string user);
    /// <summary>
    /// The list id comes first, then the WLActionIndicator value; attribute order within the
    /// brackets does not change the marshaling.
    /// </summary>
    [ComVisible(false)] public delegate void IPxWatchlistServiceEvents_WatchlistUpdateEventHandler([MarshalAs(UnmanagedType.BStr), In] string sListId, [In] WLActionIndicator Indicator);

    /// <summary>
    /// ComEventInterface names the COM source interface and the provider class that implements this
    /// interface's event add and remove methods. When a COM object's runtime wrapper is cast to
    /// this interface, adding or removing a handler goes through that provider rather than through
    /// a plain field. ComVisible(false) keeps the interface out of what is exposed to COM, and
    /// FHidden marks it as hidden in type library browsers.
    /// </summary>
    [ComEventInterface(typeof(IPxAccountServiceEvents), typeof(IPxAccountServiceEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxAccountServiceEvents_Event
    {
        event IPxAccountServiceEvents_AccountListUpdatedEventHandler AccountListUpdated;
        event IPxAccountServiceEvents_NewAccountReceivedEventHandler NewAccountReceived;
        event IPxAccountServiceEvents_NoAccountsEventHandler NoAccounts;
        /// <summary>
        /// A class implementing both this interface and another service's _Event interface meets
        /// two RequestFailed events of different delegate types. At least one of them must then be
        /// implemented explicitly.
        /// </summary>
        event IPxAccountServiceEvents_RequestFailedEventHandler RequestFailed;
        event IPxAccountServiceEvents_AccountDisplayColumnNameChangedEventHandler AccountDisplayColumnNameChanged;
    }

    [ComEventInterface(typeof(IPxActivateToolServiceEvents), typeof(IPxActivateToolServiceEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxActivateToolServiceEvents_Event
    {
        event IPxActivateToolServiceEvents_InvokeHelperEventHandler InvokeHelper;
    }

    [ComEventInterface(typeof(IPxAlertServiceEvents), typeof(IPxAlertServiceEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxAlertServiceEvents_Event
    {
        event IPxAlertServiceEvents_AlertsTableUpdateEventHandler AlertsTableUpdate;
        event IPxAlertServiceEvents_AlertStatusUpdateEventHandler AlertStatusUpdate;
        event IPxAlertServiceEvents_AlertEMSUpdateEventHandler AlertEMSUpdate;
        event IPxAlertServiceEvents_AlertReceivedEventHandler AlertReceived;
    }

    [ComEventInterface(typeof(IPxAssetTrackerAccountServiceEvents), typeof(IPxAssetTrackerAccountServiceEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxAssetTrackerAccountServiceEvents_Event
    {
        event IPxAssetTrackerAccountServiceEvents_ATAccountAddedEventHandler ATAccountAdded;
        event IPxAssetTrackerAccountServiceEvents_ATAccountDeletedEventHandler ATAccountDeleted;
        event IPxAssetTrackerAccountServiceEvents_ATAccountUpdatedEventHandler ATAccountUpdated;
        event IPxAssetTrackerAccountServiceEvents_PxAccountUpdatedEventHandler PxAccountUpdated;
        event IPxAssetTrackerAccountServiceEvents_ATAccountUpdateFailedEventHandler ATAccountUpdateFailed;
        event IPxAssetTrackerAccountServiceEvents_TransactionAddedEventHandler TransactionAdded;
        event IPxAssetTrackerAccountServiceEvents_TransactionAddFailedEventHandler TransactionAddFailed;
    }

    /// <summary>
    /// This interface carries no ComEventInterface attribute, so no source interface or provider
    /// class is tied to it here. Its events reach a COM object only through whatever type
    /// implements them. The same holds for the currency detail, ETF symbol, position tax lots and
    /// tax lot charts interfaces.
    /// </summary>
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxBalancesServiceEvents_Event
    {
        event IPxBalancesServiceEvents_BalancesTableUpdateEventHandler BalancesTableUpdate;
        event IPxBalancesServiceEvents_RealTimeBalancesUpdateEventHandler RealTimeBalancesUpdate;
        event IPxBalancesServiceEvents_IntradayAndRealTimeBalancesUpdateEventHandler IntradayAndRealTimeBalancesUpdate;
        event IPxBalancesServiceEvents_RefershBrowserBalanceEventHandler RefershBrowserBalance;
        event IPxBalancesServiceEvents_BalancesBDTUpdateEventHandler BalancesBDTUpdate;
        event IPxBalancesServiceEvents_MultiMarginBalanceUpdateEventHandler MultiMarginBalanceUpdate;
        event IPxBalancesServiceEvents_QuickBalancesUpdateEventHandler QuickBalancesUpdate;
        event IPxBalancesServiceEvents_OnRTBalancesFailedEventHandler OnRTBalancesFailed;
        event IPxBalancesServiceEvents_QuickBalancesRequestFailedEventHandler QuickBalancesRequestFailed;
    }

    [ComEventInterface(typeof(IPxChartFilterServiceEvents), typeof(IPxChartFilterServiceEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxChartFilterServiceEvents_Event
    {
        event IPxChartFilterServiceEvents_ChartDataReceivedEventHandler ChartDataReceived;
        event IPxChartFilterServiceEvents_FilterDataReceivedEventHandler FilterDataReceived;
        event IPxChartFilterServiceEvents_ChartObservationDataUpdatedEventHandler ChartObservationDataUpdated;
        event IPxChartFilterServiceEvents_ChartRequestFailedEventHandler ChartRequestFailed;
        event IPxChartFilterServiceEvents_FilterRequestFailedEventHandler FilterRequestFailed;
    }

    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxCurrencyDetailServiceEvents_Event
    {
        event IPxCurrencyDetailServiceEvents_CurrencyTableUpdateEventHandler CurrencyTableUpdate;
    }

    /// <summary>
    /// These are the engine-level events, covering login, logout, line drop, credential timeout,
    /// configuration and request start and completion. They are routed through
    /// IPxDataEngineEvents_EventProvider to the IPxDataEngineEvents source interface.
    /// </summary>
    [ComEventInterface(typeof(IPxDataEngineEvents), typeof(IPxDataEngineEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxDataEngineEvents_Event
    {
        /// <summary>
        /// The argument each handler receives is fixed by its delegate declared above, for example
        /// a LoginStatusCodes value for LoginComplete and two ints for RequestComplete.
        /// </summary>
        event IPxDataEngineEvents_LoginCompleteEventHandler LoginComplete;
        event IPxDataEngineEvents_LineDroppedEventHandler LineDropped;
        event IPxDataEngineEvents_CredentialsTimedoutEventHandler CredentialsTimedout;
        event IPxDataEngineEvents_RequestStartedEventHandler RequestStarted;
        event IPxDataEngineEvents_RequestCompleteEventHandler RequestComplete;
        event IPxDataEngineEvents_LogoutCompleteEventHandler LogoutComplete;
        event IPxDataEngineEvents_ConfigurationReceivedEventHandler ConfigurationReceived;
        event IPxDataEngineEvents_LoginRequiredEventHandler LoginRequired;
    }

    [ComEventInterface(typeof(IPxDirectTradeServiceEvents), typeof(IPxDirectTradeServiceEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxDirectTradeServiceEvents_Event
    {
        event IPxDirectTradeServiceEvents_AvailableMarketsDataEventHandler AvailableMarketsData;
        event IPxDirectTradeServiceEvents_ECNAvailableDataEventHandler ECNAvailableData;
        event IPxDirectTradeServiceEvents_RequestFailedEventHandler RequestFailed;
        event IPxDirectTradeServiceEvents_SaveOptInEventHandler SaveOptIn;
    }

    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxETFSymbolServiceEvents_Event
    {
        event IPxETFSymbolServiceEvents_ETFSymbolTableUpdateEventHandler ETFSymbolTableUpdate;
    }

    [ComEventInterface(typeof(IPxFileTransferServiceEvents), typeof(IPxFileTransferServiceEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxFileTransferServiceEvents_Event
    {
        event IPxFileTransferServiceEvents_DownloadFileCompleteEventHandler DownloadFileComplete;
        event IPxFileTransferServiceEvents_UploadFileCompleteEventHandler UploadFileComplete;
    }

    [ComEventInterface(typeof(IPxHistoryServiceEvents), typeof(IPxHistoryServiceEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxHistoryServiceEvents_Event
    {
        event IPxHistoryServiceEvents_HistoryTableUpdateEventHandler HistoryTableUpdate;
    }

    [ComEventInterface(typeof(IPxInstantMessageServiceEvents), typeof(IPxInstantMessageServiceEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxInstantMessageServiceEvents_Event
    {
        event IPxInstantMessageServiceEvents_IMStatusChangeEventHandler IMStatusChange;
        event IPxInstantMessageServiceEvents_VoipStatusChangeEventHandler VoipStatusChange;
        event IPxInstantMessageServiceEvents_VoipPhoneNumberEventHandler VoipPhoneNumber;
    }

    [ComEventInterface(typeof(IPxMarginCalcServiceEvents), typeof(IPxMarginCalcServiceEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxMarginCalcServiceEvents_Event
    {
        event IPxMarginCalcServiceEvents_MarginCalcServiceUpdateEventHandler MarginCalcServiceUpdate;
    }

    [ComEventInterface(typeof(IPxMarginServiceEvents), typeof(IPxMarginServiceEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxMarginServiceEvents_Event
    {
        event IPxMarginServiceEvents_MarginCallHistoryUpdateEventHandler MarginCallHistoryUpdate;
        event IPxMarginServiceEvents_MarginDebitInterestUpdateEventHandler MarginDebitInterestUpdate;
        event IPxMarginServiceEvents_MarginRequirementAccountUpdateEventHandler MarginRequirementAccountUpdate;
        event IPxMarginServiceEvents_MarginRequirementAdHocUpdateEventHandler MarginRequirementAdHocUpdate;
    }

    [ComEventInterface(typeof(IPxMetricsServiceEvents), typeof(IPxMetricsServiceEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxMetricsServiceEvents_Event
    {
        event IPxMetricsServiceEvents_MetricsServiceUpdateEventHandler MetricsServiceUpdate;
    }

    [ComEventInterface(typeof(IPxMultiLegQuoteServiceEvents), typeof(IPxMultiLegQuoteServiceEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxMultiLegQuoteServiceEvents_Event
    {
        event IPxMultiLegQuoteServiceEvents_MultiLegQuoteUpdateEventHandler MultiLegQuoteUpdate;
    }

    [ComEventInterface(typeof(IPxNasdaqL2ServiceEvents), typeof(IPxNasdaqL2ServiceEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxNasdaqL2ServiceEvents_Event
    {
        event IPxNasdaqL2ServiceEvents_DataReceivedEventHandler DataReceived;
        event IPxNasdaqL2ServiceEvents_RequestFailedEventHandler RequestFailed;
        event IPxNasdaqL2ServiceEvents_ReadyToStreamEventHandler ReadyToStream;
        /// <summary>
        /// GetHwnd is the one event here whose handler hands a value back to the caller, through
        /// its out parameter.
        /// </summary>
        event IPxNasdaqL2ServiceEvents_GetHwndEventHandler GetHwnd;
    }

    [ComEventInterface(typeof(IPxOrderServiceEvents), typeof(IPxOrderServiceEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxOrderServiceEvents_Event
    {
        event IPxOrderServiceEvents_OrdersTableUpdateEventHandler OrdersTableUpdate;
        event IPxOrderServiceEvents_OrdersExecutionTableUpdateEventHandler OrdersExecutionTableUpdate;
        event IPxOrderServiceEvents_OrdersAsyncUpdateEventHandler OrdersAsyncUpdate;
    }

    [ComEventInterface(typeof(IPxPortfolioServiceEvents), typeof(IPxPortfolioServiceEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxPortfolioServiceEvents_Event
    {
        event IPxPortfolioServiceEvents_PortfolioServiceUpdateEventHandler PortfolioServiceUpdate;
    }

    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxPositionTaxLotsServiceEvents_Event
    {
        event IPxPositionTaxLotsServiceEvents_PositionTaxLotsTableUpdateEventHandler PositionTaxLotsTableUpdate;
        event IPxPositionTaxLotsServiceEvents_PositionTaxLotsTableUpdateFailedEventHandler PositionTaxLotsTableUpdateFailed;
        event IPxPositionTaxLotsServiceEvents_TaxLotsTableUpdateCostBasisEventHandler TaxLotsTableUpdateCostBasis;
    }

    [ComEventInterface(typeof(IPxPositionsServiceEvents), typeof(IPxPositionsServiceEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxPositionsServiceEvents_Event
    {
        event IPxPositionsServiceEvents_PositionsTableUpdateEventHandler PositionsTableUpdate;
        event IPxPositionsServiceEvents_PositionsTableUpdateFailedEventHandler PositionsTableUpdateFailed;
    }

    [ComEventInterface(typeof(IPxPreferenceServiceEvents), typeof(IPxPreferenceServiceEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxPreferenceServiceEvents_Event
    {
        event IPxPreferenceServiceEvents_PreferenceTableSetEventHandler PreferenceTableSet;
        event IPxPreferenceServiceEvents_PreferenceSetExceptionEventHandler PreferenceSetException;
    }

    [ComEventInterface(typeof(IPxQuoteServiceEvents), typeof(IPxQuoteServiceEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxQuoteServiceEvents_Event
    {
        event IPxQuoteServiceEvents_QuoteTableUpdateEventHandler QuoteTableUpdate;
        event IPxQuoteServiceEvents_QuoteTableUpdateCompleteEventHandler QuoteTableUpdateComplete;
        /// <summary>
        /// This ReadyToStream uses the two-int delegate, unlike the NASDAQ level 2 interface's
        /// parameterless event of the same name. A class implementing both interfaces needs
        /// explicit implementation for at least one of them.
        /// </summary>
        event IPxQuoteServiceEvents_ReadyToStreamEventHandler ReadyToStream;
        event IPxQuoteServiceEvents_StreamingStatusEventHandler StreamingStatus;
        event IPxQuoteServiceEvents_QuoteUpdateIntervalChangedEventHandler QuoteUpdateIntervalChanged;
        event IPxQuoteServiceEvents_UpdateNetStreamingBalanceEventHandler UpdateNetStreamingBalance;
    }

    [ComEventInterface(typeof(IPxServiceEvents), typeof(IPxServiceEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxServiceEvents_Event
    {
        /// <summary>
        /// onNewData here uses the one-string delegate, while the tax lots interface's onNewData
        /// uses a parameterless delegate. The two events are not interchangeable.
        /// </summary>
        event IPxServiceEvents_onNewDataEventHandler onNewData;
    }

    [ComEventInterface(typeof(IPxStreamingNewsServiceEvents), typeof(IPxStreamingNewsServiceEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxStreamingNewsServiceEvents_Event
    {
        /// <summary>
        /// The three headline events use delegates of ten, ten and nine BSTR parameters, so the
        /// history event cannot share a handler delegate with the other two.
        /// </summary>
        event IPxStreamingNewsServiceEvents_NewsHeadlineUpdateEventHandler NewsHeadlineUpdate;
        event IPxStreamingNewsServiceEvents_NewsHeadlinePopupEventHandler NewsHeadlinePopup;
        event IPxStreamingNewsServiceEvents_NewsHistoryHeadlineUpdateEventHandler NewsHistoryHeadlineUpdate;
        event IPxStreamingNewsServiceEvents_NewsStoryUpdateEventHandler NewsStoryUpdate;
        event IPxStreamingNewsServiceEvents_NewsStoryFailedEventHandler NewsStoryFailed;
        event IPxStreamingNewsServiceEvents_NewsStatusUpdateEventHandler NewsStatusUpdate;
        event IPxStreamingNewsServiceEvents_NewsUpdateIntervalChangedEventHandler NewsUpdateIntervalChanged;
        event IPxStreamingNewsServiceEvents_SymbolTranslationSuccessEventHandler SymbolTranslationSuccess;
        event IPxStreamingNewsServiceEvents_SymbolTranslationFailedEventHandler SymbolTranslationFailed;
        event IPxStreamingNewsServiceEvents_NewsHeadlineUpdateCompleteEventHandler NewsHeadlineUpdateComplete;
        event IPxStreamingNewsServiceEvents_NewsCodeListUpdateEventHandler NewsCodeListUpdate;
    }

    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxTaxLotChartsServiceEvents_Event
    {
        event IPxTaxLotChartsServiceEvents_TLAChartDataReceivedEventHandler TLAChartDataReceived;
        event IPxTaxLotChartsServiceEvents_TLAChartRequestFailedEventHandler TLAChartRequestFailed;
    }

    [ComEventInterface(typeof(IPxTaxLotsServiceEvents), typeof(IPxTaxLotsServiceEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxTaxLotsServiceEvents_Event
    {
        /// <summary>
        /// This onNewData takes no arguments, unlike the general service event of the same name.
        /// </summary>
        event IPxTaxLotsServiceEvents_onNewDataEventHandler onNewData;
        event IPxTaxLotsServiceEvents_TaxLotsTableUpdateTraderEventHandler TaxLotsTableUpdateTrader;
    }

    [ComEventInterface(typeof(IPxTimeSalesServiceEvents), typeof(IPxTimeSalesServiceEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxTimeSalesServiceEvents_Event
    {
        event IPxTimeSalesServiceEvents_QuoteReceivedEventHandler QuoteReceived;
        /// <summary>
        /// This RequestFailed uses the time and sales delegate, whose first argument is an int
        /// request id, not the shapes used by the account or direct trade services.
        /// </summary>
        event IPxTimeSalesServiceEvents_RequestFailedEventHandler RequestFailed;
        event IPxTimeSalesServiceEvents_HistoricalTimeandSalesReceivedEventHandler HistoricalTimeandSalesReceived;
        event IPxTimeSalesServiceEvents_HistoricalTimeandSalesFailedEventHandler HistoricalTimeandSalesFailed;
    }

    [ComEventInterface(typeof(IPxTradeServiceEvents), typeof(IPxTradeServiceEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxTradeServiceEvents_Event
    {
        /// <summary>
        /// Both trade events use separate delegate types with the same parameter list, so each must
        /// be subscribed with a delegate of its own type.
        /// </summary>
        event IPxTradeServiceEvents_TradeTableUpdateEventHandler TradeTableUpdate;
        event IPxTradeServiceEvents_TradeUpdateExceptionEventHandler TradeUpdateException;
    }

    [ComEventInterface(typeof(IPxWatchlistServiceEvents), typeof(IPxWatchlistServiceEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxWatchlistServiceEvents_Event
    {
        /// <summary>
        /// WatchlistUpdate is the only event of this interface; it is routed through
        /// IPxWatchlistServiceEvents_EventProvider.
        /// </summary>
        event IPxWatchlistServiceEvents_WatchlistUpdateEventHandler WatchlistUpdate;
    }
}

/*
 * Declares the .NET-facing event interfaces that let managed code subscribe with += and -= to
 * notifications from COM source interfaces. Most carry a ComEventInterface attribute naming a
 * source interface and an event provider class. When one of those interfaces is used on a COM
 * object wrapper, the runtime routes each event's add and remove to that provider's methods of the
 * same name. Event names and delegate types therefore have to line up with the provider's
 * accessors and with the methods of the source interface. Every interface is marked not
 * COM-visible and hidden in type libraries, so only managed code sees them.
 */
namespace NETDataEngine
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Five events stand in for the five methods of IPxAccountServiceEvents, in the same order. A
    /// handler on RequestFailed receives the int and string that the server passed to that method.
    /// </summary>
    [ComEventInterface(typeof(IPxAccountServiceEvents), typeof(IPxAccountServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxAccountServiceEvents_Event
    {
        event IPxAccountServiceEvents_AccountListUpdatedEventHandler AccountListUpdated;
        event IPxAccountServiceEvents_NewAccountReceivedEventHandler NewAccountReceived;
        /// <summary>
        /// NoAccounts has a delegate with no arguments, matching the parameterless source method.
        /// The handler learns only that the event happened.
        /// </summary>
        event IPxAccountServiceEvents_NoAccountsEventHandler NoAccounts;
        event IPxAccountServiceEvents_RequestFailedEventHandler RequestFailed;
        event IPxAccountServiceEvents_AccountDisplayColumnNameChangedEventHandler AccountDisplayColumnNameChanged;
    }

    /// <summary>
    /// InvokeHelper is the single event here. Its delegate hands subscribers a string, a short, an
    /// IPxComDictionary object and a bool.
    /// </summary>
    [ComEventInterface(typeof(IPxActivateToolServiceEvents), typeof(IPxActivateToolServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxActivateToolServiceEvents_Event
    {
        event IPxActivateToolServiceEvents_InvokeHelperEventHandler InvokeHelper;
    }

    /// <summary>
    /// Four alert events. AlertStatusUpdate corresponds to a parameterless source method, and
    /// AlertReceived delivers six positional strings.
    /// </summary>
    [ComEventInterface(typeof(IPxAlertServiceEvents), typeof(IPxAlertServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxAlertServiceEvents_Event
    {
        event IPxAlertServiceEvents_AlertsTableUpdateEventHandler AlertsTableUpdate;
        event IPxAlertServiceEvents_AlertStatusUpdateEventHandler AlertStatusUpdate;
        event IPxAlertServiceEvents_AlertEMSUpdateEventHandler AlertEMSUpdate;
        event IPxAlertServiceEvents_AlertReceivedEventHandler AlertReceived;
    }

    /// <summary>
    /// Seven events match the seven IPxAssetTrackerAccountServiceEvents methods one for one.
    /// Success and failure are separate events, so a handler on TransactionAdded never sees a
    /// TransactionAddFailed call.
    /// </summary>
    [ComEventInterface(typeof(IPxAssetTrackerAccountServiceEvents), typeof(IPxAssetTrackerAccountServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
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
    /// Nine balance events, with failures reported through OnRTBalancesFailed and
    /// QuickBalancesRequestFailed rather than through the update events. Names such as
    /// RefershBrowserBalance must match the provider's accessors as spelled, so renaming one here
    /// alone breaks the routing for that event.
    /// </summary>
    [ComEventInterface(typeof(IPxBalancesServiceEvents), typeof(IPxBalancesServiceEvents_EventProvider))]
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

    /// <summary>
    /// Chart and filter requests report success and failure through different events.
    /// ChartRequestFailed and FilterRequestFailed use different delegate types, so one handler
    /// method cannot serve both.
    /// </summary>
    [ComEventInterface(typeof(IPxChartFilterServiceEvents), typeof(IPxChartFilterServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxChartFilterServiceEvents_Event
    {
        event IPxChartFilterServiceEvents_ChartDataReceivedEventHandler ChartDataReceived;
        event IPxChartFilterServiceEvents_FilterDataReceivedEventHandler FilterDataReceived;
        event IPxChartFilterServiceEvents_ChartObservationDataUpdatedEventHandler ChartObservationDataUpdated;
        event IPxChartFilterServiceEvents_ChartRequestFailedEventHandler ChartRequestFailed;
        event IPxChartFilterServiceEvents_FilterRequestFailedEventHandler FilterRequestFailed;
    }

    /// <summary>
    /// A single currency table event, routed through its own provider like the others.
    /// </summary>
    [ComEventInterface(typeof(IPxCurrencyDetailServiceEvents), typeof(IPxCurrencyDetailServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxCurrencyDetailServiceEvents_Event
    {
        event IPxCurrencyDetailServiceEvents_CurrencyTableUpdateEventHandler CurrencyTableUpdate;
    }

    /// <summary>
    /// Eight engine-wide events covering login, dropped lines, credential time-outs, request start
    /// and completion, logout, configuration and login demands. RequestStarted hands an int
    /// RequestID and a String Request to each handler.
    /// </summary>
    [ComEventInterface(typeof(IPxDataEngineEvents), typeof(IPxDataEngineEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxDataEngineEvents_Event
    {
        event IPxDataEngineEvents_LoginCompleteEventHandler LoginComplete;
        event IPxDataEngineEvents_LineDroppedEventHandler LineDropped;
        event IPxDataEngineEvents_CredentialsTimedoutEventHandler CredentialsTimedout;
        event IPxDataEngineEvents_RequestStartedEventHandler RequestStarted;
        event IPxDataEngineEvents_RequestCompleteEventHandler RequestComplete;
        event IPxDataEngineEvents_LogoutCompleteEventHandler LogoutComplete;
        event IPxDataEngineEvents_ConfigurationReceivedEventHandler ConfigurationReceived;
        event IPxDataEngineEvents_LoginRequiredEventHandler LoginRequired;
    }

    /// <summary>
    /// This interface carries no ComEventInterface attribute, so the runtime has no provider to
    /// route to. Add and remove for its four events come only from whatever class implements it.
    /// </summary>
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxDirectTradeServiceEvents_Event
    {
        event IPxDirectTradeServiceEvents_AvailableMarketsDataEventHandler AvailableMarketsData;
        event IPxDirectTradeServiceEvents_ECNAvailableDataEventHandler ECNAvailableData;
        event IPxDirectTradeServiceEvents_RequestFailedEventHandler RequestFailed;
        event IPxDirectTradeServiceEvents_SaveOptInEventHandler SaveOptIn;
    }

    /// <summary>
    /// One ETF symbol table event, routed through IPxETFSymbolServiceEvents_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(IPxETFSymbolServiceEvents), typeof(IPxETFSymbolServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxETFSymbolServiceEvents_Event
    {
        event IPxETFSymbolServiceEvents_ETFSymbolTableUpdateEventHandler ETFSymbolTableUpdate;
    }

    /// <summary>
    /// One history table event, routed through IPxHistoryServiceEvents_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(IPxHistoryServiceEvents), typeof(IPxHistoryServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxHistoryServiceEvents_Event
    {
        event IPxHistoryServiceEvents_HistoryTableUpdateEventHandler HistoryTableUpdate;
    }

    /// <summary>
    /// VoipPhoneNumber delivers a single string. The two status change events use their own
    /// delegate types.
    /// </summary>
    [ComEventInterface(typeof(IPxInstantMessageServiceEvents), typeof(IPxInstantMessageServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxInstantMessageServiceEvents_Event
    {
        event IPxInstantMessageServiceEvents_IMStatusChangeEventHandler IMStatusChange;
        event IPxInstantMessageServiceEvents_VoipStatusChangeEventHandler VoipStatusChange;
        event IPxInstantMessageServiceEvents_VoipPhoneNumberEventHandler VoipPhoneNumber;
    }

    /// <summary>
    /// The only event here passes two strings and an object. Handlers must check the object's
    /// runtime type before using it.
    /// </summary>
    [ComEventInterface(typeof(IPxMarginCalcServiceEvents), typeof(IPxMarginCalcServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxMarginCalcServiceEvents_Event
    {
        event IPxMarginCalcServiceEvents_MarginCalcServiceUpdateEventHandler MarginCalcServiceUpdate;
    }

    /// <summary>
    /// Four margin events whose handlers take one, one, two and three strings, matching the
    /// IPxMarginServiceEvents methods in order.
    /// </summary>
    [ComEventInterface(typeof(IPxMarginServiceEvents), typeof(IPxMarginServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxMarginServiceEvents_Event
    {
        event IPxMarginServiceEvents_MarginCallHistoryUpdateEventHandler MarginCallHistoryUpdate;
        event IPxMarginServiceEvents_MarginDebitInterestUpdateEventHandler MarginDebitInterestUpdate;
        event IPxMarginServiceEvents_MarginRequirementAccountUpdateEventHandler MarginRequirementAccountUpdate;
        event IPxMarginServiceEvents_MarginRequirementAdHocUpdateEventHandler MarginRequirementAdHocUpdate;
    }

    /// <summary>
    /// One metrics update event, routed through IPxMetricsServiceEvents_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(IPxMetricsServiceEvents), typeof(IPxMetricsServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxMetricsServiceEvents_Event
    {
        event IPxMetricsServiceEvents_MetricsServiceUpdateEventHandler MetricsServiceUpdate;
    }

    /// <summary>
    /// MultiLegQuoteUpdate hands its handler a single string named parameters.
    /// </summary>
    [ComEventInterface(typeof(IPxMultiLegQuoteServiceEvents), typeof(IPxMultiLegQuoteServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxMultiLegQuoteServiceEvents_Event
    {
        event IPxMultiLegQuoteServiceEvents_MultiLegQuoteUpdateEventHandler MultiLegQuoteUpdate;
    }

    /// <summary>
    /// Like the direct trade interface, this has no ComEventInterface attribute, so subscription
    /// works only through an implementing class. GetHwnd is declared as an event, while its source
    /// method takes a ref int that the server reads back.
    /// </summary>
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxNasdaqL2ServiceEvents_Event
    {
        event IPxNasdaqL2ServiceEvents_DataReceivedEventHandler DataReceived;
        event IPxNasdaqL2ServiceEvents_RequestFailedEventHandler RequestFailed;
        event IPxNasdaqL2ServiceEvents_ReadyToStreamEventHandler ReadyToStream;
        event IPxNasdaqL2ServiceEvents_GetHwndEventHandler GetHwnd;
    }

    /// <summary>
    /// OrdersTableUpdate and OrdersExecutionTableUpdate each hand the handler one strDateStamp
    /// string. OrdersAsyncUpdate has its own delegate type.
    /// </summary>
    [ComEventInterface(typeof(IPxOrderServiceEvents), typeof(IPxOrderServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxOrderServiceEvents_Event
    {
        event IPxOrderServiceEvents_OrdersTableUpdateEventHandler OrdersTableUpdate;
        event IPxOrderServiceEvents_OrdersExecutionTableUpdateEventHandler OrdersExecutionTableUpdate;
        event IPxOrderServiceEvents_OrdersAsyncUpdateEventHandler OrdersAsyncUpdate;
    }

    /// <summary>
    /// PortfolioServiceUpdate pairs a PortfolioNotify enum value with a string.
    /// </summary>
    [ComEventInterface(typeof(IPxPortfolioServiceEvents), typeof(IPxPortfolioServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxPortfolioServiceEvents_Event
    {
        event IPxPortfolioServiceEvents_PortfolioServiceUpdateEventHandler PortfolioServiceUpdate;
    }

    /// <summary>
    /// Three tax lot events. The failure event gives an int and three strings, and the cost-basis
    /// event gives four strings, all declared as BSTR in the source interface.
    /// </summary>
    [ComEventInterface(typeof(IPxPositionTaxLotsServiceEvents), typeof(IPxPositionTaxLotsServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxPositionTaxLotsServiceEvents_Event
    {
        event IPxPositionTaxLotsServiceEvents_PositionTaxLotsTableUpdateEventHandler PositionTaxLotsTableUpdate;
        event IPxPositionTaxLotsServiceEvents_PositionTaxLotsTableUpdateFailedEventHandler PositionTaxLotsTableUpdateFailed;
        event IPxPositionTaxLotsServiceEvents_TaxLotsTableUpdateCostBasisEventHandler TaxLotsTableUpdateCostBasis;
    }

    /// <summary>
    /// Table updates carry three strings, while failures carry an int and two strings.
    /// </summary>
    [ComEventInterface(typeof(IPxPositionsServiceEvents), typeof(IPxPositionsServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxPositionsServiceEvents_Event
    {
        event IPxPositionsServiceEvents_PositionsTableUpdateEventHandler PositionsTableUpdate;
        event IPxPositionsServiceEvents_PositionsTableUpdateFailedEventHandler PositionsTableUpdateFailed;
    }

    /// <summary>
    /// Setting a preference table reports either PreferenceTableSet or PreferenceSetException, each
    /// with a single string.
    /// </summary>
    [ComEventInterface(typeof(IPxPreferenceServiceEvents), typeof(IPxPreferenceServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxPreferenceServiceEvents_Event
    {
        event IPxPreferenceServiceEvents_PreferenceTableSetEventHandler PreferenceTableSet;
        event IPxPreferenceServiceEvents_PreferenceSetExceptionEventHandler PreferenceSetException;
    }

    /// <summary>
    /// Six quote events. This ReadyToStream has its own delegate type, separate from the NasdaqL2
    /// ReadyToStream, so handlers are not interchangeable between the two interfaces.
    /// </summary>
    [ComEventInterface(typeof(IPxQuoteServiceEvents), typeof(IPxQuoteServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxQuoteServiceEvents_Event
    {
        event IPxQuoteServiceEvents_QuoteTableUpdateEventHandler QuoteTableUpdate;
        event IPxQuoteServiceEvents_QuoteTableUpdateCompleteEventHandler QuoteTableUpdateComplete;
        event IPxQuoteServiceEvents_ReadyToStreamEventHandler ReadyToStream;
        event IPxQuoteServiceEvents_StreamingStatusEventHandler StreamingStatus;
        event IPxQuoteServiceEvents_QuoteUpdateIntervalChangedEventHandler QuoteUpdateIntervalChanged;
        event IPxQuoteServiceEvents_UpdateNetStreamingBalanceEventHandler UpdateNetStreamingBalance;
    }

    /// <summary>
    /// This onNewData hands the handler a string, unlike the parameterless onNewData of the tax
    /// lots service below.
    /// </summary>
    [ComEventInterface(typeof(IPxServiceEvents), typeof(IPxServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxServiceEvents_Event
    {
        event IPxServiceEvents_onNewDataEventHandler onNewData;
    }

    /// <summary>
    /// Eleven news events match the eleven IPxStreamingNewsServiceEvents methods in name and order.
    /// The status and update-interval events carry enum values, while the rest carry strings.
    /// </summary>
    [ComEventInterface(typeof(IPxStreamingNewsServiceEvents), typeof(IPxStreamingNewsServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxStreamingNewsServiceEvents_Event
    {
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

    /// <summary>
    /// Tax lot chart results and failures both carry an int requestId, in second and first position
    /// respectively.
    /// </summary>
    [ComEventInterface(typeof(IPxTaxLotChartsServiceEvents), typeof(IPxTaxLotChartsServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxTaxLotChartsServiceEvents_Event
    {
        event IPxTaxLotChartsServiceEvents_TLAChartDataReceivedEventHandler TLAChartDataReceived;
        event IPxTaxLotChartsServiceEvents_TLAChartRequestFailedEventHandler TLAChartRequestFailed;
    }

    /// <summary>
    /// This onNewData takes no arguments, and TaxLotsTableUpdateTrader gives a ticker, the changed
    /// variable and its new value as strings.
    /// </summary>
    [ComEventInterface(typeof(IPxTaxLotsServiceEvents), typeof(IPxTaxLotsServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxTaxLotsServiceEvents_Event
    {
        event IPxTaxLotsServiceEvents_onNewDataEventHandler onNewData;
        event IPxTaxLotsServiceEvents_TaxLotsTableUpdateTraderEventHandler TaxLotsTableUpdateTrader;
    }

    /// <summary>
    /// Four time-and-sales events. QuoteReceived passes two strings, HistoricalTimeandSalesReceived
    /// a String and an int, and HistoricalTimeandSalesFailed only the ticker.
    /// </summary>
    [ComEventInterface(typeof(IPxTimeSalesServiceEvents), typeof(IPxTimeSalesServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxTimeSalesServiceEvents_Event
    {
        event IPxTimeSalesServiceEvents_QuoteReceivedEventHandler QuoteReceived;
        event IPxTimeSalesServiceEvents_RequestFailedEventHandler RequestFailed;
        event IPxTimeSalesServiceEvents_HistoricalTimeandSalesReceivedEventHandler HistoricalTimeandSalesReceived;
        event IPxTimeSalesServiceEvents_HistoricalTimeandSalesFailedEventHandler HistoricalTimeandSalesFailed;
    }

    /// <summary>
    /// Both trade events deliver a Services enum value in second position, between a string and two
    /// further strings.
    /// </summary>
    [ComEventInterface(typeof(IPxTradeServiceEvents), typeof(IPxTradeServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxTradeServiceEvents_Event
    {
        event IPxTradeServiceEvents_TradeTableUpdateEventHandler TradeTableUpdate;
        event IPxTradeServiceEvents_TradeUpdateExceptionEventHandler TradeUpdateException;
    }

    /// <summary>
    /// WatchlistUpdate is the only event here, and its handler receives a string and a
    /// WLActionIndicator value.
    /// </summary>
    [ComEventInterface(typeof(IPxWatchlistServiceEvents), typeof(IPxWatchlistServiceEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxWatchlistServiceEvents_Event
    {
        event IPxWatchlistServiceEvents_WatchlistUpdateEventHandler WatchlistUpdate;
    }
}

// Coclass interfaces (default interface and its events) and the events of the coclasses.
using System;
using System.Runtime.InteropServices;

namespace Interop.DataEngine
{
    /// <summary>
    /// Declares the types through which managed code creates and uses the data engine's COM service
    /// objects. Each interface joins a service's method interface with an events interface. Its
    /// CoClass attribute names the class that new on the interface creates, so new
    /// FPxQuoteService() builds an FPxQuoteServiceClass and hands it back as FPxQuoteService. Its
    /// Guid is the interface ID the runtime asks the object for when a reference is cast to the
    /// interface, and an object that lacks that ID makes the cast throw InvalidCastException. The
    /// partial classes then list the events each service class raises, with accessors declared
    /// extern, so no accessor body is written in managed code; none of these types holds state of
    /// its own.
    /// </summary>
    [ComImport, Guid("7B54E7A7-05EC-44DD-8533-67F693E54AC7"), CoClass(typeof(FPxBalancesServiceClass))]
    public interface FPxBalancesService : IPxBalancesService, IPxBalancesServiceEvents_Event
    {
    }

    /// <summary>
    /// Like every other interface here it adds no members of its own: what it exposes is exactly
    /// the methods and events of its two base interfaces.
    /// </summary>
    [ComImport, Guid("57EA212E-3CCA-4FC7-80EF-0C284E6C9E53"), CoClass(typeof(FPxCurrencyDetailServiceClass))]
    public interface FPxCurrencyDetailService : IPxCurrencyDetailService, IPxCurrencyDetailServiceEvents_Event
    {
    }

    /// <summary>
    /// Takes its methods from the generic IPxService, so it carries the same Guid as all eight
    /// interfaces here that extend IPxService; casting an object to any of the eight requests one
    /// and the same interface ID, and only the events interface and the CoClass target tell them
    /// apart.
    /// </summary>
    [ComImport, Guid("C44C8B41-8049-11D5-95FB-0050DAB76BC5"), CoClass(typeof(FPxDirectTradeServiceClass))]
    public interface FPxDirectTradeService : IPxService, IPxDirectTradeServiceEvents_Event
    {
    }

    [ComImport, Guid("5FF108EB-E1C2-49BC-B202-A9A002D72485"), CoClass(typeof(FPxETFSymbolServiceClass))]
    public interface FPxETFSymbolService : IPxETFSymbolService, IPxETFSymbolServiceEvents_Event
    {
    }

    /// <summary>
    /// History results arrive through a single event, HistoryTableUpdate, declared on
    /// FPxHistoryServiceClass below.
    /// </summary>
    [ComImport, Guid("595408C0-A155-11D5-9661-0001023497C3"), CoClass(typeof(FPxHistoryServiceClass))]
    public interface FPxHistoryService : IPxHistoryService, IPxHistoryServiceEvents_Event
    {
    }

    [ComImport, Guid("3F95E7E5-48DB-4EEE-84FF-42379370FAB5"), CoClass(typeof(FPxInstantMessageServiceClass))]
    public interface FPxInstantMessageService : IPxInstantMessageService, IPxInstantMessageServiceEvents_Event
    {
    }

    /// <summary>
    /// The only interface here with no events interface among its bases, and no event list for
    /// FPxLayoutManagerServiceClass follows, so a reference of this type offers methods only.
    /// </summary>
    [ComImport, Guid("FF5CD931-BFF6-11D5-8157-00B0D03B1F6C"), CoClass(typeof(FPxLayoutManagerServiceClass))]
    public interface FPxLayoutManagerService : IPxLayoutManagerService
    {
    }

    /// <summary>
    /// Margin calculation and margin are separate services with separate event interfaces; a
    /// handler for one cannot be attached to the other, because C# does not convert between
    /// distinct delegate types even when their signatures match.
    /// </summary>
    [ComImport, Guid("CFE2861A-F169-443E-90E0-91B3FECB4FDE"), CoClass(typeof(FPxMarginCalcServiceClass))]
    public interface FPxMarginCalcService : IPxMarginCalcService, IPxMarginCalcServiceEvents_Event
    {
    }

    [ComImport, Guid("BA431BF8-ACE2-44B2-9D0C-110A850098DF"), CoClass(typeof(FPxMarginServiceClass))]
    public interface FPxMarginService : IPxMarginService, IPxMarginServiceEvents_Event
    {
    }

    [ComImport, Guid("DDAA5C9B-6EC2-4B9B-BD68-83CCBE03C87F"), CoClass(typeof(FPxMultiLegQuoteServiceClass))]
    public interface FPxMultiLegQuoteService : IPxMultiLegQuoteService, IPxMultiLegQuoteServiceEvents_Event
    {
    }

    /// <summary>
    /// Same Guid as FPxDirectTradeService above; only its NasdaqL2 events interface and the class
    /// named by CoClass differ.
    /// </summary>
    [ComImport, Guid("C44C8B41-8049-11D5-95FB-0050DAB76BC5"), CoClass(typeof(FPxNasdaqL2ServiceClass))]
    public interface FPxNasdaqL2Service : IPxService, IPxNasdaqL2ServiceEvents_Event
    {
    }

    /// <summary>
    /// Both bases are generic, IPxService and IPxServiceEvents_Event, as with
    /// FPxProfitAndLossService and FPxSymbolLookUpService; the three differ only in the class
    /// CoClass names, and each of those classes below declares one onNewData event with the same
    /// handler type.
    /// </summary>
    [ComImport, Guid("C44C8B41-8049-11D5-95FB-0050DAB76BC5"), CoClass(typeof(FPxOptionChainServiceClass))]
    public interface FPxOptionChainService : IPxService, IPxServiceEvents_Event
    {
    }

    [ComImport, Guid("4D3CC5A1-90BA-11D5-9607-0050DAB76BC5"), CoClass(typeof(FPxOrderServiceClass))]
    public interface FPxOrderService : IPxOrderService, IPxOrderServiceEvents_Event
    {
    }

    [ComImport, Guid("C44C8B41-8049-11D5-95FB-0050DAB76BC5"), CoClass(typeof(FPxPositionsServiceClass))]
    public interface FPxPositionsService : IPxService, IPxPositionsServiceEvents_Event
    {
    }

    /// <summary>
    /// Distinct from FPxTaxLotsService: it has its own method interface and its own Guid, while
    /// FPxTaxLotsService builds on the generic IPxService.
    /// </summary>
    [ComImport, Guid("B9F9C162-73D4-48E7-9B88-DA2C7E161B5D"), CoClass(typeof(FPxPositionTaxLotsServiceClass))]
    public interface FPxPositionTaxLotsService : IPxPositionTaxLotsService, IPxPositionTaxLotsServiceEvents_Event
    {
    }

    [ComImport, Guid("C44C8B41-8049-11D5-95FB-0050DAB76BC5"), CoClass(typeof(FPxProfitAndLossServiceClass))]
    public interface FPxProfitAndLossService : IPxService, IPxServiceEvents_Event
    {
    }

    [ComImport, Guid("DA50F551-918D-11D5-9607-0050DAB76BC5"), CoClass(typeof(FPxQuoteServiceClass))]
    public interface FPxQuoteService : IPxQuoteService, IPxQuoteServiceEvents_Event
    {
    }

    [ComImport, Guid("C227E9E9-949B-4BCD-BBD8-4FE3F62DD649"), CoClass(typeof(FPxStreamingNewsServiceClass))]
    public interface FPxStreamingNewsService : IPxStreamingNewsService, IPxStreamingNewsServiceEvents_Event
    {
    }

    [ComImport, Guid("C44C8B41-8049-11D5-95FB-0050DAB76BC5"), CoClass(typeof(FPxSymbolLookUpServiceClass))]
    public interface FPxSymbolLookUpService : IPxService, IPxServiceEvents_Event
    {
    }

    /// <summary>
    /// Carries no ComImport, Guid or CoClass attribute, so new FPxTaxLotChartsService() does not
    /// compile and the runtime treats it as an ordinary managed interface that an object must
    /// implement directly.
    /// </summary>
    public interface FPxTaxLotChartsService : IPxTaxLotChartsService, IPxTaxLotChartsServiceEvents_Event
    {
    }

    /// <summary>
    /// Pairs the generic IPxService methods with the tax-lots events interface, whose onNewData
    /// uses its own handler type, IPxTaxLotsServiceEvents_onNewDataEventHandler, not the
    /// IPxServiceEvents one of FPxOptionChainService.
    /// </summary>
    [ComImport, Guid("C44C8B41-8049-11D5-95FB-0050DAB76BC5"), CoClass(typeof(FPxTaxLotsServiceClass))]
    public interface FPxTaxLotsService : IPxService, IPxTaxLotsServiceEvents_Event
    {
    }

    [ComImport, Guid("C44C8B41-8049-11D5-95FB-0050DAB76BC5"), CoClass(typeof(FPxTimeSalesServiceClass))]
    public interface FPxTimeSalesService : IPxService, IPxTimeSalesServiceEvents_Event
    {
    }

    [ComImport, Guid("4F8C10D0-9638-11D5-A3D1-005004DA5602"), CoClass(typeof(FPxTradeServiceClass))]
    public interface FPxTradeService : IPxTradeService, IPxTradeServiceEvents_Event
    {
    }

    /// <summary>
    /// Watchlist changes come through the single WatchlistUpdate event declared on
    /// FPxWatchlistServiceClass below.
    /// </summary>
    [ComImport, Guid("0F9516A0-9BDE-11D5-960C-0050DAB76BC5"), CoClass(typeof(FPxWatchlistServiceClass))]
    public interface FPxWatchlistService : IPxWatchlistService, IPxWatchlistServiceEvents_Event
    {
    }

    public partial class FPxBalancesServiceClass
    {
        /// <summary>
        /// Subscribing with += runs the extern add accessor; removal with -= needs a delegate equal
        /// to the one added, such as the same method on the same target, or the handler stays
        /// attached.
        /// </summary>
        public virtual extern event IPxBalancesServiceEvents_BalancesTableUpdateEventHandler BalancesTableUpdate;
        public virtual extern event IPxBalancesServiceEvents_RealTimeBalancesUpdateEventHandler RealTimeBalancesUpdate;
        public virtual extern event IPxBalancesServiceEvents_IntradayAndRealTimeBalancesUpdateEventHandler IntradayAndRealTimeBalancesUpdate;
        public virtual extern event IPxBalancesServiceEvents_RefershBrowserBalanceEventHandler RefershBrowserBalance;
        public virtual extern event IPxBalancesServiceEvents_BalancesBDTUpdateEventHandler BalancesBDTUpdate;
        public virtual extern event IPxBalancesServiceEvents_MultiMarginBalanceUpdateEventHandler MultiMarginBalanceUpdate;
        public virtual extern event IPxBalancesServiceEvents_QuickBalancesUpdateEventHandler QuickBalancesUpdate;
        /// <summary>
        /// Two of the nine balance events report failure, OnRTBalancesFailed and
        /// QuickBalancesRequestFailed; a subscriber that handles only the update events hears
        /// nothing about those failed requests.
        /// </summary>
        public virtual extern event IPxBalancesServiceEvents_OnRTBalancesFailedEventHandler OnRTBalancesFailed;
        public virtual extern event IPxBalancesServiceEvents_QuickBalancesRequestFailedEventHandler QuickBalancesRequestFailed;
    }

    public partial class FPxCurrencyDetailServiceClass
    {
        public virtual extern event IPxCurrencyDetailServiceEvents_CurrencyTableUpdateEventHandler CurrencyTableUpdate;
    }

    public partial class FPxDirectTradeServiceClass
    {
        /// <summary>
        /// Same four events and handler types as the explicit events of
        /// IPxDirectTradeServiceEvents_EventProvider, so a handler written for one fits the other.
        /// </summary>
        public virtual extern event IPxDirectTradeServiceEvents_AvailableMarketsDataEventHandler AvailableMarketsData;
        public virtual extern event IPxDirectTradeServiceEvents_ECNAvailableDataEventHandler ECNAvailableData;
        public virtual extern event IPxDirectTradeServiceEvents_RequestFailedEventHandler RequestFailed;
        public virtual extern event IPxDirectTradeServiceEvents_SaveOptInEventHandler SaveOptIn;
    }

    public partial class FPxETFSymbolServiceClass
    {
        public virtual extern event IPxETFSymbolServiceEvents_ETFSymbolTableUpdateEventHandler ETFSymbolTableUpdate;
    }

    public partial class FPxHistoryServiceClass
    {
        public virtual extern event IPxHistoryServiceEvents_HistoryTableUpdateEventHandler HistoryTableUpdate;
    }

    public partial class FPxInstantMessageServiceClass
    {
        public virtual extern event IPxInstantMessageServiceEvents_IMStatusChangeEventHandler IMStatusChange;
        public virtual extern event IPxInstantMessageServiceEvents_VoipStatusChangeEventHandler VoipStatusChange;
        public virtual extern event IPxInstantMessageServiceEvents_VoipPhoneNumberEventHandler VoipPhoneNumber;
    }

    public partial class FPxMarginCalcServiceClass
    {
        public virtual extern event IPxMarginCalcServiceEvents_MarginCalcServiceUpdateEventHandler MarginCalcServiceUpdate;
    }

    public partial class FPxMarginServiceClass
    {
        public virtual extern event IPxMarginServiceEvents_MarginCallHistoryUpdateEventHandler MarginCallHistoryUpdate;
        public virtual extern event IPxMarginServiceEvents_MarginDebitInterestUpdateEventHandler MarginDebitInterestUpdate;
        public virtual extern event IPxMarginServiceEvents_MarginRequirementAccountUpdateEventHandler MarginRequirementAccountUpdate;
        public virtual extern event IPxMarginServiceEvents_MarginRequirementAdHocUpdateEventHandler MarginRequirementAdHocUpdate;
    }

    public partial class FPxMultiLegQuoteServiceClass
    {
        public virtual extern event IPxMultiLegQuoteServiceEvents_MultiLegQuoteUpdateEventHandler MultiLegQuoteUpdate;
    }

    public partial class FPxNasdaqL2ServiceClass
    {
        public virtual extern event IPxNasdaqL2ServiceEvents_DataReceivedEventHandler DataReceived;
        /// <summary>
        /// RequestFailed is also a name on the direct-trade and time-sales classes, but each of the
        /// three uses its own handler type, so one handler method cannot be attached to all of them
        /// without separate delegates.
        /// </summary>
        public virtual extern event IPxNasdaqL2ServiceEvents_RequestFailedEventHandler RequestFailed;
        public virtual extern event IPxNasdaqL2ServiceEvents_ReadyToStreamEventHandler ReadyToStream;
        public virtual extern event IPxNasdaqL2ServiceEvents_GetHwndEventHandler GetHwnd;
    }

    public partial class FPxOptionChainServiceClass
    {
        /// <summary>
        /// Same handler type as the onNewData events of FPxProfitAndLossServiceClass and
        /// FPxSymbolLookUpServiceClass, so one method can serve all three.
        /// </summary>
        public virtual extern event IPxServiceEvents_onNewDataEventHandler onNewData;
    }

    public partial class FPxOrderServiceClass
    {
        public virtual extern event IPxOrderServiceEvents_OrdersTableUpdateEventHandler OrdersTableUpdate;
        public virtual extern event IPxOrderServiceEvents_OrdersExecutionTableUpdateEventHandler OrdersExecutionTableUpdate;
        public virtual extern event IPxOrderServiceEvents_OrdersAsyncUpdateEventHandler OrdersAsyncUpdate;
    }

    public partial class FPxPositionsServiceClass
    {
        public virtual extern event IPxPositionsServiceEvents_PositionsTableUpdateEventHandler PositionsTableUpdate;
        public virtual extern event IPxPositionsServiceEvents_PositionsTableUpdateFailedEventHandler PositionsTableUpdateFailed;
    }

    public partial class FPxPositionTaxLotsServiceClass
    {
        public virtual extern event IPxPositionTaxLotsServiceEvents_PositionTaxLotsTableUpdateEventHandler PositionTaxLotsTableUpdate;
        public virtual extern event IPxPositionTaxLotsServiceEvents_PositionTaxLotsTableUpdateFailedEventHandler PositionTaxLotsTableUpdateFailed;
        public virtual extern event IPxPositionTaxLotsServiceEvents_TaxLotsTableUpdateCostBasisEventHandler TaxLotsTableUpdateCostBasis;
    }

    public partial class FPxProfitAndLossServiceClass
    {
        public virtual extern event IPxServiceEvents_onNewDataEventHandler onNewData;
    }

    public partial class FPxQuoteServiceClass
    {
        /// <summary>
        /// Of the six quote events, ReadyToStream also appears on FPxNasdaqL2ServiceClass, again
        /// with a handler type of its own.
        /// </summary>
        public virtual extern event IPxQuoteServiceEvents_QuoteTableUpdateEventHandler QuoteTableUpdate;
        public virtual extern event IPxQuoteServiceEvents_QuoteTableUpdateCompleteEventHandler QuoteTableUpdateComplete;
        public virtual extern event IPxQuoteServiceEvents_ReadyToStreamEventHandler ReadyToStream;
        public virtual extern event IPxQuoteServiceEvents_StreamingStatusEventHandler StreamingStatus;
        public virtual extern event IPxQuoteServiceEvents_QuoteUpdateIntervalChangedEventHandler QuoteUpdateIntervalChanged;
        public virtual extern event IPxQuoteServiceEvents_UpdateNetStreamingBalanceEventHandler UpdateNetStreamingBalance;
    }

    public partial class FPxStreamingNewsServiceClass
    {
        public virtual extern event IPxStreamingNewsServiceEvents_NewsHeadlineUpdateEventHandler NewsHeadlineUpdate;
        public virtual extern event IPxStreamingNewsServiceEvents_NewsHeadlinePopupEventHandler NewsHeadlinePopup;
        public virtual extern event IPxStreamingNewsServiceEvents_NewsHistoryHeadlineUpdateEventHandler NewsHistoryHeadlineUpdate;
        public virtual extern event IPxStreamingNewsServiceEvents_NewsStoryUpdateEventHandler NewsStoryUpdate;
        public virtual extern event IPxStreamingNewsServiceEvents_NewsStoryFailedEventHandler NewsStoryFailed;
        public virtual extern event IPxStreamingNewsServiceEvents_NewsStatusUpdateEventHandler NewsStatusUpdate;
        public virtual extern event IPxStreamingNewsServiceEvents_NewsUpdateIntervalChangedEventHandler NewsUpdateIntervalChanged;
        public virtual extern event IPxStreamingNewsServiceEvents_SymbolTranslationSuccessEventHandler SymbolTranslationSuccess;
        public virtual extern event IPxStreamingNewsServiceEvents_SymbolTranslationFailedEventHandler SymbolTranslationFailed;
        public virtual extern event IPxStreamingNewsServiceEvents_NewsHeadlineUpdateCompleteEventHandler NewsHeadlineUpdateComplete;
        public virtual extern event IPxStreamingNewsServiceEvents_NewsCodeListUpdateEventHandler NewsCodeListUpdate;
    }

    public partial class FPxSymbolLookUpServiceClass
    {
        public virtual extern event IPxServiceEvents_onNewDataEventHandler onNewData;
    }

    public partial class FPxTaxLotChartsServiceClass
    {
        public virtual extern event IPxTaxLotChartsServiceEvents_TLAChartDataReceivedEventHandler TLAChartDataReceived;
        public virtual extern event IPxTaxLotChartsServiceEvents_TLAChartRequestFailedEventHandler TLAChartRequestFailed;
    }

    public partial class FPxTaxLotsServiceClass
    {
        /// <summary>
        /// This onNewData uses the tax-lots handler type, so a handler written for the onNewData of
        /// FPxOptionChainServiceClass does not fit here.
        /// </summary>
        public virtual extern event IPxTaxLotsServiceEvents_onNewDataEventHandler onNewData;
        public virtual extern event IPxTaxLotsServiceEvents_TaxLotsTableUpdateTraderEventHandler TaxLotsTableUpdateTrader;
    }

    public partial class FPxTimeSalesServiceClass
    {
        public virtual extern event IPxTimeSalesServiceEvents_QuoteReceivedEventHandler QuoteReceived;
        public virtual extern event IPxTimeSalesServiceEvents_RequestFailedEventHandler RequestFailed;
        /// <summary>
        /// HistoricalTimeandSalesReceived and HistoricalTimeandSalesFailed form a second result and
        /// failure pair, separate from QuoteReceived and RequestFailed.
        /// </summary>
        public virtual extern event IPxTimeSalesServiceEvents_HistoricalTimeandSalesReceivedEventHandler HistoricalTimeandSalesReceived;
        public virtual extern event IPxTimeSalesServiceEvents_HistoricalTimeandSalesFailedEventHandler HistoricalTimeandSalesFailed;
    }

    public partial class FPxTradeServiceClass
    {
        public virtual extern event IPxTradeServiceEvents_TradeTableUpdateEventHandler TradeTableUpdate;
        public virtual extern event IPxTradeServiceEvents_TradeUpdateExceptionEventHandler TradeUpdateException;
    }

    public partial class FPxWatchlistServiceClass
    {
        /// <summary>
        /// WatchlistUpdate's handler type is the same one the explicit event of
        /// IPxWatchlistServiceEvents_EventProvider uses.
        /// </summary>
        public virtual extern event IPxWatchlistServiceEvents_WatchlistUpdateEventHandler WatchlistUpdate;
    }
}

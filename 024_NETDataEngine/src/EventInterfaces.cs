/*
 * Declares COM source interfaces as seen from .NET. Each is imported by its Guid and laid out as
 * an IUnknown-based vtable, so a COM server calls a method by its slot position, not by name or
 * dispatch ID. A managed sink implements one of these interfaces to receive those calls. The
 * _Event interfaces pair each one with an event provider through ComEventInterface. The Guid, the
 * method order and the parameter types must therefore stay exactly as the server defines them. The
 * FHidden flag keeps the interfaces out of type library browsers.
 */
namespace NETDataEngine
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface ID used to find this interface on the COM side. Editing it makes
    /// the server's interface and this declaration unrelated.
    /// </summary>
    [ComImport, Guid("24A4B963-B401-11D5-933E-00C04F176FBB"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxAccountServiceEvents
    {
        /// <summary>
        /// IUnknown occupies vtable slots 0 to 2, so AccountListUpdated is slot 3,
        /// NewAccountReceived 4, NoAccounts 5, RequestFailed 6 and AccountDisplayColumnNameChanged
        /// 7. Reordering these lines changes which method the server reaches.
        /// </summary>
        void AccountListUpdated(int a, string b);
        void NewAccountReceived(string a);
        /// <summary>
        /// NoAccounts has no arguments but still holds a slot. Removing it would shift the two
        /// methods after it down by one and misroute their calls.
        /// </summary>
        void NoAccounts();
        void RequestFailed(int a, string b);
        void AccountDisplayColumnNameChanged(string a);
    }

    [ComImport, Guid("B7A9DE9B-5E62-4F3E-BA61-88D387AA27BD"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxAlertServiceEvents
    {
        void AlertsTableUpdate(string a);
        /// <summary>
        /// AlertStatusUpdate takes no arguments. The server signals only that the alert status has
        /// changed and sends no details.
        /// </summary>
        void AlertStatusUpdate();
        void AlertEMSUpdate(TibcoConnection a);
        /// <summary>
        /// AlertReceived is the fourth slot after IUnknown's three, that is slot 6. It takes six
        /// strings, in the order its delegate repeats.
        /// </summary>
        void AlertReceived(string a, string b, string c, string d, string e, string f);
    }

    [ComImport, Guid("400D9E61-9B78-4180-80A6-5DC752B4B2E1"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxAssetTrackerAccountServiceEvents
    {
        void ATAccountAdded(string accountInfo);
        void ATAccountDeleted(string accountName);
        void ATAccountUpdated(string accountInfo);
        void PxAccountUpdated(string accountInfo);
        void ATAccountUpdateFailed(string accountName, string reason);
        /// <summary>
        /// TransactionAdded and TransactionAddFailed take identical argument lists. Which of the
        /// two the server calls is the only signal of success or failure.
        /// </summary>
        void TransactionAdded(string accountName, string message, string custom);
        void TransactionAddFailed(string accountName, string message, string custom);
    }

    [ComImport, Guid("07AA1ED3-C748-476E-B22F-7D8ED76B85A7"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxChartFilterServiceEvents
    {
        void ChartDataReceived(string a, int b);
        void FilterDataReceived(string a);
        void ChartObservationDataUpdated(string a, string b);
        /// <summary>
        /// The trailing int in ChartRequestFailed is absent from FilterRequestFailed, so the two
        /// failure methods have different signatures.
        /// </summary>
        void ChartRequestFailed(int a, string b, string c, int d);
        void FilterRequestFailed(int a, string b, string c);
    }

    [ComImport, Guid("B7827AAB-55CB-4E76-BC1C-8DD5BB616531"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxMarginCalcServiceEvents
    {
        /// <summary>
        /// By default an object parameter on a COM interface is marshalled as a VARIANT, so the
        /// server may pass a value of any variant type in c.
        /// </summary>
        void MarginCalcServiceUpdate(string a, string b, object c);
    }

    [ComImport, Guid("A6608B8A-766D-49D9-BCA7-DA201CCF88E6"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxMarginServiceEvents
    {
        void MarginCallHistoryUpdate(string a);
        void MarginDebitInterestUpdate(string a);
        void MarginRequirementAccountUpdate(string a, string b);
        void MarginRequirementAdHocUpdate(string a, string b, string c);
    }

    [ComImport, Guid("AD603590-A3C9-11D5-814D-00B0D03B1F64"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxNasdaqL2ServiceEvents
    {
        void DataReceived(string a, string b);
        void RequestFailed(int a, string b, string c);
        /// <summary>
        /// ReadyToStream is a parameterless notification in slot 5, after DataReceived and
        /// RequestFailed.
        /// </summary>
        void ReadyToStream();
        /// <summary>
        /// The ref int is an in/out argument. The server reads back whatever the sink stores in a
        /// before returning, and leaving a untouched returns the value the server passed in.
        /// </summary>
        void GetHwnd(ref int a);
    }

    [ComImport, Guid("E2A79288-4D5E-45D8-BB2B-A3103C3A2977"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxPositionTaxLotsServiceEvents
    {
        /// <summary>
        /// BStr is the default marshalling for strings on COM interfaces. These attributes only
        /// spell it out and do not change the layout.
        /// </summary>
        void PositionTaxLotsTableUpdate([MarshalAs(UnmanagedType.BStr)] string a, [MarshalAs(UnmanagedType.BStr)] string b);
        void PositionTaxLotsTableUpdateFailed(int a, [MarshalAs(UnmanagedType.BStr)] string b, [MarshalAs(UnmanagedType.BStr)] string c, [MarshalAs(UnmanagedType.BStr)] string d);
        void TaxLotsTableUpdateCostBasis([MarshalAs(UnmanagedType.BStr)] string a, [MarshalAs(UnmanagedType.BStr)] string b, [MarshalAs(UnmanagedType.BStr)] string c, [MarshalAs(UnmanagedType.BStr)] string d);
    }

    [ComImport, Guid("D31BD3B0-9973-11D5-815D-00B0D03A2659"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxPositionsServiceEvents
    {
        void PositionsTableUpdate(string a, string b, string c);
        void PositionsTableUpdateFailed(int a, string b, string c);
    }

    [ComImport, Guid("78B351BD-E4CC-4F3F-9E84-C4496804F60D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxPreferenceServiceEvents
    {
        void PreferenceTableSet(string a);
        void PreferenceSetException(string a);
    }

    [ComImport, Guid("74F547A2-ECF5-4168-B8A2-62FEC1E9B3D4"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxStreamingNewsServiceEvents
    {
        void NewsHeadlineUpdate(string sHeadLine, string sSource, string sKey, string sCategory, string sDate, string sTime, string sSymbol, string sURL, string sTransactionID, string sStoryType);
        /// <summary>
        /// NewsHeadlinePopup repeats NewsHeadlineUpdate's ten-string list exactly but occupies the
        /// next slot.
        /// </summary>
        void NewsHeadlinePopup(string sHeadLine, string sSource, string sKey, string sCategory, string sDate, string sTime, string sSymbol, string sURL, string sTransactionID, string sStoryType);
        void NewsHistoryHeadlineUpdate(string bstrHeadline, string bstrSource, string bstrStoryKey, string bstrCategory, string bstrDate, string bstrTime, string bstrStorySymbol, string bstrStoryURLs, string bstrStoryType);
        void NewsStoryUpdate(string sDateStamp, string sUnformattedStoryText, string sFormattedStoryHTML, string sSource, string sKey, string sCategory, string sDate, string sTime);
        void NewsStoryFailed(string sDateStamp, string sSource, string sKey);
        /// <summary>
        /// Enum parameters are marshalled as their underlying integers, so NewsStatusCodes and
        /// tagNewsUpdateInterval values must agree with the server's numbering.
        /// </summary>
        void NewsStatusUpdate(NETDataEngine.NewsStatusCodes nStatus);
        void NewsUpdateIntervalChanged(NETDataEngine.tagNewsUpdateInterval nItem);
        void SymbolTranslationSuccess(string pstrTicker, string pstrSource);
        void SymbolTranslationFailed(string DateStamp, string pstrTicker, string pstrSource);
        void NewsHeadlineUpdateComplete(string DateStamp);
        void NewsCodeListUpdate(string DateStamp);
    }

    [ComImport, Guid("923B425B-2DA0-46D4-B45A-CD4BD26A1113"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxTaxLotChartsServiceEvents
    {
        void TLAChartDataReceived(String chartLabel, int requestId);
        void TLAChartRequestFailed(int requestId, String requestType, String errorString);
    }

    [ComImport, Guid("30DBA813-A736-4D32-8BBF-F769EE473244"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxTaxLotsServiceEvents
    {
        /// <summary>
        /// This onNewData takes no arguments, whereas the IPxServiceEvents onNewData delegate takes
        /// a string. The two are separate methods on separate interfaces.
        /// </summary>
        void onNewData();
        void TaxLotsTableUpdateTrader(String UpdateTicker, String VariableChanged, String NewValue);
    }

    [ComImport, Guid("C1934821-AF7A-11D5-8157-00B0D03B1F64"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxTimeSalesServiceEvents
    {
        void QuoteReceived(String chartLabel, String gaps);
        /// <summary>
        /// This RequestFailed has the same int, string, string shape as the one in
        /// IPxNasdaqL2ServiceEvents. The different Guid keeps the two apart.
        /// </summary>
        void RequestFailed(int requestId, String requestType, String errorString);
        void HistoricalTimeandSalesReceived(String chartLabel, int requestId);
        void HistoricalTimeandSalesFailed(String ticker);
    }

    [ComImport, Guid("93D87B52-963E-11D5-8B5D-0050DA0BF2AE"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxTradeServiceEvents
    {
        /// <summary>
        /// The Services enum travels as its underlying integer. TradeUpdateException in the next
        /// slot takes the same four arguments.
        /// </summary>
        void TradeTableUpdate(string a, NETDataEngine.Services b, string c, string d);
        void TradeUpdateException(string a, NETDataEngine.Services b, string c, string d);
    }
}

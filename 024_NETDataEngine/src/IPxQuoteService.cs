/*
 * Declares the imported COM interface for initialising a quote service, making dictionary-keyed
 * requests, controlling streaming and subscriptions, reading streaming metrics and pushing account
 * balances and currency settings. Since it derives only from IUnknown, calls go through the vtable
 * in declaration order, so members must not be reordered, removed or inserted.
 */
namespace NETDataEngine {

using System.Runtime.InteropServices;

/// <summary>
/// This GUID is the interface identifier used when the runtime queries the native object, so it
/// must match that object's interface or the cast fails.
/// </summary>
[Guid("DA50F551-918D-11D5-9607-0050DAB76BC5")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPxQuoteService
{
  void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
  void GetQuoteUpdateInterval([ComAliasName("NETDataEngine.QuoteUpdateInterval")] out QuoteUpdateInterval pQuoteUpdateInterval);
  void SetQuoteUpdateInterval([In] QuoteUpdateInterval QuoteUpdateInterval);
  /// <summary>
  /// The result is marshaled as a raw IUnknown, so callers get an untyped object and must cast it
  /// to the interface they need.
  /// </summary>
  [return: MarshalAs(UnmanagedType.IUnknown)]
  object Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
  [return: MarshalAs(UnmanagedType.IUnknown)]
  object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
  void SetStreamingCookie([In] int cookie);
  void StartStreamingEx([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict, [In] int hNotifyWnd);
  void StopStreaming();
  void AddSubscription([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
  void RemoveSubscription([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
  void IsStreamingActive(out sbyte pbIsStreamingActive);
  void SuspendStreaming();
  void ResumeStreaming();
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetStreamingServer();
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetHostString();
  /// <summary>
  /// All five metrics come back through out parameters in one call, and the tick total is unsigned.
  /// </summary>
  void GetStreamingMetrics(out int plCurrentCPU, out int plCurrentInterval, out uint pdwTotalTicks, out double pdfTicksPerSymbol, out double pdfTicksPerSymbolPerSecond);
  void SetStreamingOptions([In] tagQuoteIntervalizationOptions intervalizationOptions, [In] int lMinIntervalTime, [In] int lMaxIntervalTime);
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetPreviousStreamingSymbolList();
  void SetTickDeliveryLatency([In] int lLatency);
  /// <summary>
  /// Without PreserveSig, a failing HRESULT here throws an exception instead of producing a value.
  /// </summary>
  bool IsForeignSecurity([In, MarshalAs(UnmanagedType.BStr)] string bstrSecurity);
  [return: MarshalAs(UnmanagedType.BStr)]
  string GetCurrencyDetails([In, MarshalAs(UnmanagedType.BStr)] string p_bstrSymbol);
  bool IsActiveUsedForStreaming();
  void PositionsTableUpdate([In, MarshalAs(UnmanagedType.BStr)] string bstrAcctNum);
  void SetQBTStreaming([In] int iQBTStream);
  void CalculateNetStreamingBalance([In] int lParam, [In] int lUseStreamData);
  void SetAccountBalancesData([In] double dNetAsOfPriorClose, [In] double dNetStreaming, [In] double dNetTradeDateBalances);
  void SetMultiCurrCode([In] int iMultiCurrCode);
}

}

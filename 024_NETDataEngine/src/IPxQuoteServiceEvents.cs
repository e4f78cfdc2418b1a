/*
 * Declares the callback interface that reports quote-table updates, streaming readiness and
 * status, interval changes and balance updates. It is paired with one ComVisible(false) delegate
 * per callback, each with the matching signature.
 */
namespace NETDataEngine {

  using System.Runtime.InteropServices;


  /// <summary>
  /// FHidden keeps this interface out of type-library browsers, and as an IUnknown vtable interface
  /// its methods must stay in declaration order.
  /// </summary>
  [ComImport]
  [Guid("93D87B51-963E-11D5-8B5D-0050DA0BF2AE")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public interface IPxQuoteServiceEvents {
    void QuoteTableUpdate();
    void QuoteTableUpdateComplete();
    void ReadyToStream([In] int cookie, [In] int result);
    void StreamingStatus([In] StreamingStatusCodes statusCode);
    void QuoteUpdateIntervalChanged([In] QuoteUpdateInterval newInterval);
    /// <summary>
    /// The three balances arrive in the same order in which IPxQuoteService.SetAccountBalancesData
    /// takes them.
    /// </summary>
    void UpdateNetStreamingBalance([In] double dNetAsOfPriorClose, 
      [In] double dNetStreaming, [In] double dNetTradeDateBalances);
  }


  [ComVisible(false)]
  public delegate void IPxQuoteServiceEvents_QuoteTableUpdateEventHandler();

  [ComVisible(false)]
  public delegate void IPxQuoteServiceEvents_QuoteTableUpdateCompleteEventHandler();

  [ComVisible(false)]
  public delegate void IPxQuoteServiceEvents_ReadyToStreamEventHandler([In] int cookie, [In] int result);

  [ComVisible(false)]
  public delegate void IPxQuoteServiceEvents_StreamingStatusEventHandler([In] StreamingStatusCodes statusCode);

  [ComVisible(false)]
  public delegate void IPxQuoteServiceEvents_QuoteUpdateIntervalChangedEventHandler([In] QuoteUpdateInterval newInterval);

  [ComVisible(false)]
  public delegate void IPxQuoteServiceEvents_UpdateNetStreamingBalanceEventHandler([In] double dNetAsOfPriorClose, 
    [In] double dNetStreaming, [In] double dNetTradeDateBalances);
}

/*
 * Declares the managed shape of a COM callback interface through which the native side pushes
 * table updates, streaming status and balance figures. Like the service interface, it must keep
 * the native Guid and member order, because calls arrive through vtable slots.
 */
namespace Interop.DataEngine {
  /// <summary>
  /// Interface IPxQuoteServiceEvents
  /// </summary>
  [System.Runtime.InteropServices.ComImport()]
  [System.Runtime.InteropServices.Guid("93D87B51-963E-11D5-8B5D-0050DA0BF2AE")]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.TypeIdentifier()]
  public interface IPxQuoteServiceEvents {
    
    void QuoteTableUpdate();
    
    void QuoteTableUpdateComplete();
    
    void ReadyToStream(
      [System.Runtime.InteropServices.In()] int cookie, 
      [System.Runtime.InteropServices.In()] int result);
    
    /// <summary>
    /// An unlisted number sent by native code still arrives as a plain enum value, so handlers need
    /// a default case.
    /// </summary>
    void StreamingStatus(
      [System.Runtime.InteropServices.In()] @Interop.DataEngine.StreamingStatusCodes statusCode);
    
    void QuoteUpdateIntervalChanged(
      [System.Runtime.InteropServices.In()] @Interop.DataEngine.QuoteUpdateInterval newInterval);
    
    void UpdateNetStreamingBalance(
      [System.Runtime.InteropServices.In()] double dNetAsOfPriorClose, 
      [System.Runtime.InteropServices.In()] double dNetStreaming, 
      [System.Runtime.InteropServices.In()] double dNetTradeDateBalances);
  }
}

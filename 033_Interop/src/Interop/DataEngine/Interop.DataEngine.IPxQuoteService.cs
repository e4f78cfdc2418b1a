/*
 * Declares a managed view of a COM interface so .NET code can drive quote streaming through
 * runtime marshaling. ComImport with the Guid binds calls to the native object by interface
 * identity, and TypeIdentifier lets the runtime treat this copy as equivalent to any other with
 * the same Guid. The interface derives only from IUnknown, so calls go through vtable slots.
 * Member order must therefore match the native definition exactly: reordering or inserting a
 * method would call the wrong native slot.
 */
namespace Interop.DataEngine {
  /// <summary>
  /// Interface IPxQuoteService
  /// </summary>
  [System.Runtime.InteropServices.ComImport()]
  [System.Runtime.InteropServices.Guid("DA50F551-918D-11D5-9607-0050DAB76BC5")]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.TypeIdentifier()]
  public interface IPxQuoteService {
    
    /// <summary>
    /// These signatures are not marked PreserveSig, so a failing HRESULT is thrown as an exception
    /// and the interval comes back through the out parameter.
    /// </summary>
    void GetQuoteUpdateInterval(
      out @Interop.DataEngine.QuoteUpdateInterval pQuoteUpdateInterval);
    
    /// <summary>
    /// The notify window handle is passed as a 32-bit int, so a handle held as IntPtr must be
    /// narrowed before the call.
    /// </summary>
    void StartStreamingEx(
      [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] @Interop.SelbeVex.IPxComDictionary pIPxCOMDict, 
      [System.Runtime.InteropServices.In()] int hNotifyWnd);
    
    void StopStreaming();
    
    /// <summary>
    /// The flag is marshaled as a signed byte rather than bool, so callers convert it themselves,
    /// for example by testing against zero.
    /// </summary>
    void IsStreamingActive(
      out sbyte pbIsStreamingActive);
    
    /// <summary>
    /// The native BSTR is converted to a managed string, and the marshaler frees the BSTR.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetStreamingServer();
    
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetHostString();
    
    void SetStreamingOptions(
      [System.Runtime.InteropServices.In()] @Interop.DataEngine.tagQuoteIntervalizationOptions intervalizationOptions, 
      [System.Runtime.InteropServices.In()] int lMinIntervalTime, 
      [System.Runtime.InteropServices.In()] int lMaxIntervalTime);
    
    void PositionsTableUpdate(
      [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAcctNum);
    
    void SetQBTStreaming(
      [System.Runtime.InteropServices.In()] int iQBTStream);
    
    void CalculateNetStreamingBalance(
      [System.Runtime.InteropServices.In()] int lParam, 
      [System.Runtime.InteropServices.In()] int lUseStreamData);
    
    void SetAccountBalancesData(
      [System.Runtime.InteropServices.In()] double dNetAsOfPriorClose, 
      [System.Runtime.InteropServices.In()] double dNetStreaming, 
      [System.Runtime.InteropServices.In()] double dNetTradeDateBalances);
    
    void SetMultiCurrCode(
      [System.Runtime.InteropServices.In()] int iMultiCurrCode);
  }
}

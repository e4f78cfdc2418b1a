/*
 * Wraps a creatable COM quote component, identified by the CLSID in its Guid attribute, as a
 * managed class whose members have no managed bodies: each extern InternalCall method is forwarded
 * by the runtime to the native object's matching interface method. Object arguments cross as raw
 * COM interface pointers and strings as BSTRs. A failing HRESULT surfaces as an exception rather
 * than a return code. Native events reach managed handlers through the IPxQuoteServiceEvents
 * interface named in ComSourceInterfaces, a name list ended by two null characters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.DataEngine
{
  [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("1E216E81-918E-11D5-9607-0050DAB76BC5"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Interop.DataEngine.IPxQuoteServiceEvents\u0000\u0000")]
  public partial class FPxQuoteServiceClass : IPxQuoteService, FPxQuoteService, IPxQuoteServiceEvents_Event
  {
    /// <summary>
    /// The connection and engine arguments cross as bare IUnknown pointers, so any COM object
    /// compiles here; only the trace argument is typed, as IPxCTrace.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
    /// <summary>
    /// The interval comes back through an out parameter typed with the QuoteUpdateInterval alias
    /// from the type library, not as a return value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetQuoteUpdateInterval([ComAliasName("Interop.DataEngine.QuoteUpdateInterval"), Out] out QuoteUpdateInterval pQuoteUpdateInterval);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetQuoteUpdateInterval([In, ComAliasName("Interop.DataEngine.QuoteUpdateInterval")] QuoteUpdateInterval QuoteUpdateInterval);
    /// <summary>
    /// Query parameters travel in an IPxComDictionary, and the result is an untyped IUnknown. The
    /// caller must cast it to the interface it expects, and a cast to an unsupported interface
    /// throws InvalidCastException.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    public virtual extern object Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    /// <summary>
    /// Takes the same dictionary type as Request and hands back an untyped COM object in the same
    /// way.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    public virtual extern object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetStreamingCookie([In] int cookie);
    /// <summary>
    /// Unlike Request, this call returns nothing, so the only outputs are whatever the native side
    /// does with the dictionary and the int it is given.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void StartStreamingEx([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict, [In] int hNotifyWnd);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void StopStreaming();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void AddSubscription([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void RemoveSubscription([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    /// <summary>
    /// The state comes back as a signed byte through an out parameter, not as a bool, so callers
    /// compare it with zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void IsStreamingActive(out sbyte pbIsStreamingActive);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SuspendStreaming();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ResumeStreaming();
    /// <summary>
    /// The returned BSTR is copied into a managed string and released by the marshaler, so the
    /// caller owns no native memory.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetStreamingServer();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetHostString();
    /// <summary>
    /// All five figures come back in one call: two ints, an unsigned tick total and two doubles.
    /// Each is an out parameter, so the caller must supply all five even when it needs only one.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetStreamingMetrics(out int plCurrentCPU, out int plCurrentInterval, out uint pdwTotalTicks, out double pdfTicksPerSymbol, out double pdfTicksPerSymbolPerSecond);
    /// <summary>
    /// The options value and both interval bounds are passed through unchanged; no managed code
    /// here compares the minimum with the maximum.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetStreamingOptions([In] tagQuoteIntervalizationOptions intervalizationOptions, [In] int lMinIntervalTime, [In] int lMaxIntervalTime);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetPreviousStreamingSymbolList();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetTickDeliveryLatency([In] int lLatency);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool IsForeignSecurity([In, MarshalAs(UnmanagedType.BStr)] string bstrSecurity);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetCurrencyDetails([In, MarshalAs(UnmanagedType.BStr)] string p_bstrSymbol);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool IsActiveUsedForStreaming();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PositionsTableUpdate([In, MarshalAs(UnmanagedType.BStr)] string bstrAcctNum);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetQBTStreaming([In] int iQBTStream);
    /// <summary>
    /// Both arguments are plain ints, so swapping them compiles without complaint.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void CalculateNetStreamingBalance([In] int lParam, [In] int lUseStreamData);
    /// <summary>
    /// All three balances share the double type, so their order is the only thing that tells them
    /// apart, and a swapped call still compiles.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetAccountBalancesData([In] double dNetAsOfPriorClose, [In] double dNetStreaming, [In] double dNetTradeDateBalances);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetMultiCurrCode([In] int iMultiCurrCode);
    }
}

/*
 * Exposes a natively implemented quote service to .NET through COM interop. The class has no
 * managed logic: each extern InternalCall method is routed by the runtime to the COM object
 * created from the CLSID in the Guid attribute. Arguments cross as BSTRs, IUnknown or interface
 * pointers, structs and out values. Streaming is controlled through start, subscription, suspend,
 * resume and stop members, and events raised by the object reach managed handlers through the
 * IPxQuoteServiceEvents source interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace NETDataEngine
{

    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("1E216E81-918E-11D5-9607-0050DAB76BC5")]
    [ComSourceInterfaces("NETDataEngine.IPxQuoteServiceEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public partial class FPxQuoteServiceClass : IPxQuoteService, FPxQuoteService, IPxQuoteServiceEvents_Event
    {
        /// <summary>
        /// Connection and engine cross as bare IUnknown pointers, so the managed side accepts any
        /// object and only the native code decides which interfaces it queries from them, while the
        /// trace argument must implement IPxCTrace.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void Init([In] [MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In] [MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In] [MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        /// <summary>
        /// The interval comes back through an out parameter, not a return value, and ComAliasName
        /// ties the managed enum to the type library's QuoteUpdateInterval type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void GetQuoteUpdateInterval([ComAliasName("NETDataEngine.QuoteUpdateInterval")] out QuoteUpdateInterval pQuoteUpdateInterval);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void SetQuoteUpdateInterval([In] [ComAliasName("NETDataEngine.QuoteUpdateInterval")] QuoteUpdateInterval QuoteUpdateInterval);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        virtual public extern object Request([In] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        virtual public extern object Requery([In] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void SetStreamingCookie([In] int cookie);
        /// <summary>
        /// The notify window handle travels as a plain 32-bit int alongside the request dictionary,
        /// with no handle-specific marshaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void StartStreamingEx([In] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict, [In] int hNotifyWnd);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void StopStreaming();
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void AddSubscription([In] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void RemoveSubscription([In] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        /// <summary>
        /// The flag arrives as a signed byte rather than a bool, so callers get the raw one-byte
        /// value and must interpret it themselves, for example by testing it against zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void IsStreamingActive(out sbyte pbIsStreamingActive);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void SuspendStreaming();
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void ResumeStreaming();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        virtual public extern string GetStreamingServer();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        virtual public extern string GetHostString();
        /// <summary>
        /// All five metrics come back in one call through out parameters: two ints, an unsigned
        /// tick total and two doubles, with no return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void GetStreamingMetrics(out int plCurrentCPU, out int plCurrentInterval, out uint pdwTotalTicks, out double pdfTicksPerSymbol, out double pdfTicksPerSymbolPerSecond);
        /// <summary>
        /// The intervalization options struct is passed by value, followed by the minimum and
        /// maximum interval times as ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void SetStreamingOptions([In] tagQuoteIntervalizationOptions intervalizationOptions, [In] int lMinIntervalTime, [In] int lMaxIntervalTime);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        virtual public extern string GetPreviousStreamingSymbolList();
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void SetTickDeliveryLatency([In] int lLatency);
        /// <summary>
        /// This bool return uses the default COM marshaling for bool, the two-byte VARIANT_BOOL,
        /// unlike the signed byte used by IsStreamingActive.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern bool IsForeignSecurity([In] [MarshalAs(UnmanagedType.BStr)] string bstrSecurity);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        virtual public extern string GetCurrencyDetails([In] [MarshalAs(UnmanagedType.BStr)] string p_bstrSymbol);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern bool IsActiveUsedForStreaming();
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void PositionsTableUpdate([In] [MarshalAs(UnmanagedType.BStr)] string bstrAcctNum);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void SetQBTStreaming([In] int iQBTStream);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void CalculateNetStreamingBalance([In] int lParam, [In] int lUseStreamData);
        /// <summary>
        /// The three balance values are passed together as doubles in a single call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void SetAccountBalancesData([In] double dNetAsOfPriorClose, [In] double dNetStreaming, [In] double dNetTradeDateBalances);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void SetMultiCurrCode([In] int iMultiCurrCode);
    }
}

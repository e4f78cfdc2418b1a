/*
 * Wraps a natively implemented streaming news service for .NET through COM interop. The class
 * holds no managed logic: the runtime forwards each extern call to the COM object identified by
 * the Guid attribute. Requests carry their parameters either in an IPxComDictionary or in BSTR
 * strings. Many of the request and stop calls report a bool result, and lookups return text
 * through out BSTRs. Events reach managed handlers through the IPxStreamingNewsServiceEvents
 * source interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace NETDataEngine
{

    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("E1341DA6-FB36-42D6-8F7E-C86B6EA35E87")]
    [ComSourceInterfaces("NETDataEngine.IPxStreamingNewsServiceEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public partial class FPxStreamingNewsServiceClass : IPxStreamingNewsService, FPxStreamingNewsService, IPxStreamingNewsServiceEvents_Event
    {
        /// <summary>
        /// Takes the same three arguments as the other services' Init: two untyped IUnknown
        /// pointers plus a typed trace interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void Init([In] [MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In] [MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In] [MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        /// <summary>
        /// The whole request is carried in the dictionary, and the bool result is marshaled with
        /// the default COM bool type, VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern bool RequestNewsStory([In] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern bool RequestPopupNewsStory([In] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern bool RequestStreamingProfile([In] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern bool RequestHistoricalSearch([In] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern bool RequestNextHistoricalSearch([In] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        /// <summary>
        /// Stops a profile by a BSTR key rather than by a dictionary, as StopHistoricProfile below
        /// also does.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern bool StopStreamingProfile([In] [MarshalAs(UnmanagedType.BStr)] string szKey);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern bool StopHistoricProfile([In] [MarshalAs(UnmanagedType.BStr)] string szKey);
        /// <summary>
        /// The quote list is a single BSTR rather than an array, so all symbols travel in one
        /// string whose layout the native side defines.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern bool RequestStreamingQuoteProfile([In] [MarshalAs(UnmanagedType.BStr)] string szQuoteList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern bool StopStreamingQuoteProfile([In] [MarshalAs(UnmanagedType.BStr)] string szQuoteList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void SetAlertShownFieldValue([In] [MarshalAs(UnmanagedType.BStr)] string szStoryID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void ProcessOutboundQueuedMessages();
        /// <summary>
        /// The list comes back through an out BSTR, which the marshaler converts to a managed
        /// string and frees. RequestNewsTypes and RequestSectors follow the same pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void RequestProviders([MarshalAs(UnmanagedType.BStr)] out string szProvidersList);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void RequestNewsTypes([MarshalAs(UnmanagedType.BStr)] out string szNewsTypes);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void RequestSectors([MarshalAs(UnmanagedType.BStr)] out string szSectors);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void ModifyProfileIntoDB([In] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        /// <summary>
        /// The result is an untyped IUnknown surfaced as object, so the caller must cast it to the
        /// interface it expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        virtual public extern object Requery([In] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern bool RequestSymbolTranslate([In] [MarshalAs(UnmanagedType.BStr)] string szSymbols);
        /// <summary>
        /// The interval goes in as a tagNewsUpdateInterval value, and GetNewsUpdateInterval at the
        /// end returns it through an out parameter of the same type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void SetNewsUpdateInterval([In] tagNewsUpdateInterval newsInterval);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void ExecuteDBQuery([In] [MarshalAs(UnmanagedType.BStr)] string szQuery);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void RequestManualUpdateNews([In] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern bool IsNewsStreaming();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        virtual public extern string GetStreamingServer();
        /// <summary>
        /// The viewed flag crosses as a 32-bit int, not a bool, so the native side receives
        /// whatever integer the caller passes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void UpdateNewsViewed([In] [MarshalAs(UnmanagedType.BStr)] string bzSymbol, [In] int bViewed);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern bool IsNewsRead([In] [MarshalAs(UnmanagedType.BStr)] string szStoryID);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void ModifyStoryIntoDB([In] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void GetNewsUpdateInterval(out tagNewsUpdateInterval pNewsUpdateInterval);
    }
}

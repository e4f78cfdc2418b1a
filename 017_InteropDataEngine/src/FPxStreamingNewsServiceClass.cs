/*
 * Wraps a creatable COM news component, identified by its CLSID Guid, whose extern members the
 * runtime forwards to the native object. Story, profile, search and translation requests take an
 * IPxComDictionary or a single BSTR and return a bool. Provider, news type and sector lists come
 * back through BSTR out parameters, and profile and story edits go through the two ModifyIntoDB
 * calls. Native events surface through the IPxStreamingNewsServiceEvents interface listed in
 * ComSourceInterfaces.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.DataEngine
{
  [ComImport, Guid("E1341DA6-FB36-42D6-8F7E-C86B6EA35E87"), ComSourceInterfaces("Interop.DataEngine.IPxStreamingNewsServiceEvents\u0000\u0000"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
  public partial class FPxStreamingNewsServiceClass : IPxStreamingNewsService, FPxStreamingNewsService, IPxStreamingNewsServiceEvents_Event
  {
    /// <summary>
    /// This is the same signature as the quote wrapper's Init: two untyped IUnknown objects and a
    /// typed trace interface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
    /// <summary>
    /// Each dictionary-based Request call here returns only a bool; no result object comes back
    /// through the return value, unlike Requery.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool RequestNewsStory([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool RequestPopupNewsStory([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool RequestStreamingProfile([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool RequestHistoricalSearch([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool RequestNextHistoricalSearch([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    /// <summary>
    /// A profile is stopped with a string key passed as a BSTR, not with the dictionary used to
    /// start it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool StopStreamingProfile([In, MarshalAs(UnmanagedType.BStr)] string szKey);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool StopHistoricProfile([In, MarshalAs(UnmanagedType.BStr)] string szKey);
    /// <summary>
    /// Quote profiles are started and stopped with one BSTR each rather than a dictionary; the
    /// starting and stopping calls take the same parameter type.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool RequestStreamingQuoteProfile([In, MarshalAs(UnmanagedType.BStr)] string szQuoteList);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool StopStreamingQuoteProfile([In, MarshalAs(UnmanagedType.BStr)] string szQuoteList);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetAlertShownFieldValue([In, MarshalAs(UnmanagedType.BStr)] string szStoryID);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ProcessOutboundQueuedMessages();
    /// <summary>
    /// The list arrives through a BSTR out parameter. The marshaler copies it into a managed string
    /// and frees the native string.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void RequestProviders([Out, MarshalAs(UnmanagedType.BStr)] out string szProvidersList);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void RequestNewsTypes([Out, MarshalAs(UnmanagedType.BStr)] out string szNewsTypes);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void RequestSectors([Out, MarshalAs(UnmanagedType.BStr)] out string szSectors);
    /// <summary>
    /// Both edit calls take a dictionary and return nothing, so a failure can only show up as a COM
    /// exception from a failing HRESULT.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ModifyProfileIntoDB([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    public virtual extern object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool RequestSymbolTranslate([In, MarshalAs(UnmanagedType.BStr)] string szSymbols);
    /// <summary>
    /// The setter takes tagNewsUpdateInterval by value and the getter at the end returns it through
    /// an out parameter. This differs from the quote wrapper's interval pair, which uses the
    /// QuoteUpdateInterval alias.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetNewsUpdateInterval([In] tagNewsUpdateInterval newsInterval);
    /// <summary>
    /// The query text is passed through as a BSTR with no managed-side processing.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ExecuteDBQuery([In, MarshalAs(UnmanagedType.BStr)] string szQuery);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void RequestManualUpdateNews([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool IsNewsStreaming();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetStreamingServer();
    /// <summary>
    /// The viewed flag is an int, not a bool, so the caller supplies the numeric value directly.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void UpdateNewsViewed([In, MarshalAs(UnmanagedType.BStr)] string bzSymbol, [In] int bViewed);
    /// <summary>
    /// It takes the same string form as SetAlertShownFieldValue, a story ID passed as a BSTR.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool IsNewsRead([In, MarshalAs(UnmanagedType.BStr)] string szStoryID);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ModifyStoryIntoDB([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetNewsUpdateInterval(out tagNewsUpdateInterval pNewsUpdateInterval);
    }
}

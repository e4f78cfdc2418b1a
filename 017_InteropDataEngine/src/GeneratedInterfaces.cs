// Interfaces of the type library that no other file of this folder declares: the fuller
// declarations that other parts hold (IIDs as declared there), and the event interfaces read from
// their sink helpers (IIDs from their providers' Init).
using System;
using System.Runtime.InteropServices;

namespace Interop.DataEngine
{
    /// <summary>
    /// Binds a COM object to this contract through the IID in the Guid: casting a runtime-callable
    /// wrapper to this interface issues QueryInterface for that IID. Because the layout is
    /// IUnknown-based, each method's vtable slot follows its position here, so inserting, removing
    /// or reordering members shifts every later slot and sends calls to the wrong native function.
    /// </summary>
    [ComImport, Guid("C44C8B41-8049-11D5-95FB-0050DAB76BC5"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxService
    {
        /// <summary>
        /// The connection and engine cross as bare IUnknown pointers, so the compiler accepts any
        /// COM object and a wrong one only fails inside the server. The trace argument is
        /// marshalled as a typed interface pointer instead.
        /// </summary>
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        /// <summary>
        /// Without PreserveSig the native HRESULT is hidden. A failure code is raised as a
        /// COMException, and the final out parameter becomes this return value. It comes back as an
        /// untyped IUnknown that the caller must cast to the interface it needs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        /// <summary>
        /// Requery has the same shape as Request: a dictionary goes in and an IUnknown comes out.
        /// The two share a signature, so only their slot order tells them apart at the native
        /// level.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }

    /// <summary>
    /// A dual interface starts its vtable with the three IUnknown and four IDispatch slots. These
    /// three members follow in declaration order. Unlike most service interfaces here, it declares
    /// no Init.
    /// </summary>
    [ComImport, Guid("53570CB1-E4C2-11D5-816C-00B0D03B1F64"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPxStreamingService
    {
        void Activate();
        void Deactivate();
        /// <summary>
        /// The field list crosses as a single BSTR. This declaration only converts the .NET string,
        /// and any separator or format inside it is left to the server.
        /// </summary>
        void SubscribeForFpsFields([In, MarshalAs(UnmanagedType.BStr)] string fields);
    }

    /// <summary>
    /// The news service mixes bool-returning request calls with void calls and BSTR out parameters.
    /// All of them rely on the vtable order written here, down to GetNewsUpdateInterval in the last
    /// slot.
    /// </summary>
    [ComImport, Guid("C227E9E9-949B-4BCD-BBD8-4FE3F62DD649"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxStreamingNewsService
    {
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        /// <summary>
        /// In a COM interface signature, a C# bool marshals by default as a VARIANT_BOOL, which is
        /// two bytes with true stored as -1. The same rule applies to the bool returns and bool
        /// parameters elsewhere in this file.
        /// </summary>
        bool RequestNewsStory([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        bool RequestPopupNewsStory([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        bool RequestStreamingProfile([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        bool RequestHistoricalSearch([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        bool RequestNextHistoricalSearch([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        /// <summary>
        /// The stop calls take a plain BSTR key, not a dictionary. The caller must pass the same
        /// key text the server used when the profile was started.
        /// </summary>
        bool StopStreamingProfile([In, MarshalAs(UnmanagedType.BStr)] string szKey);
        bool StopHistoricProfile([In, MarshalAs(UnmanagedType.BStr)] string szKey);
        bool RequestStreamingQuoteProfile([In, MarshalAs(UnmanagedType.BStr)] string szQuoteList);
        bool StopStreamingQuoteProfile([In, MarshalAs(UnmanagedType.BStr)] string szQuoteList);
        void SetAlertShownFieldValue([In, MarshalAs(UnmanagedType.BStr)] string szStoryID);
        void ProcessOutboundQueuedMessages();
        /// <summary>
        /// The callee allocates these out BSTRs. The marshaller copies each one into a managed
        /// string and frees the native buffer, so the caller gets an ordinary string and owns no
        /// native memory.
        /// </summary>
        void RequestProviders([MarshalAs(UnmanagedType.BStr)] out string szProvidersList);
        void RequestNewsTypes([MarshalAs(UnmanagedType.BStr)] out string szNewsTypes);
        void RequestSectors([MarshalAs(UnmanagedType.BStr)] out string szSectors);
        void ModifyProfileIntoDB([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        bool RequestSymbolTranslate([In, MarshalAs(UnmanagedType.BStr)] string szSymbols);
        /// <summary>
        /// tagNewsUpdateInterval is passed by value and marked [In] only, so nothing the callee
        /// does to it comes back. Reading the value is done through GetNewsUpdateInterval at the
        /// end of the interface.
        /// </summary>
        void SetNewsUpdateInterval([In] tagNewsUpdateInterval newsInterval);
        void ExecuteDBQuery([In, MarshalAs(UnmanagedType.BStr)] string szQuery);
        void RequestManualUpdateNews([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        bool IsNewsStreaming();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStreamingServer();
        /// <summary>
        /// bViewed is a 32-bit int, not a bool, so it crosses as four bytes unchanged. Callers pass
        /// the exact integer they mean, and no VARIANT_BOOL conversion takes place.
        /// </summary>
        void UpdateNewsViewed([In, MarshalAs(UnmanagedType.BStr)] string bzSymbol, [In] int bViewed);
        bool IsNewsRead([In, MarshalAs(UnmanagedType.BStr)] string szStoryID);
        void ModifyStoryIntoDB([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        /// <summary>
        /// This getter sits in the last slot, far from its setter. Moving it next to
        /// SetNewsUpdateInterval would renumber every slot in between.
        /// </summary>
        void GetNewsUpdateInterval(out tagNewsUpdateInterval pNewsUpdateInterval);
    }

    /// <summary>
    /// The quote service covers update intervals, request and requery, streaming control, metrics
    /// and account-balance inputs. Its IUnknown layout means the member order below is the native
    /// slot order.
    /// </summary>
    [Guid("DA50F551-918D-11D5-9607-0050DAB76BC5"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxQuoteService
    {
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        /// <summary>
        /// The interval is read through an out parameter and written by value through the next
        /// method. Both use the QuoteUpdateInterval type, which the QuoteUpdateIntervalChanged
        /// event also carries.
        /// </summary>
        void GetQuoteUpdateInterval(out QuoteUpdateInterval pQuoteUpdateInterval);
        void SetQuoteUpdateInterval([In] QuoteUpdateInterval QuoteUpdateInterval);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        /// <summary>
        /// The cookie is a 32-bit value with the same type as the cookie argument of
        /// IPxQuoteServiceEvents.ReadyToStream.
        /// </summary>
        void SetStreamingCookie([In] int cookie);
        /// <summary>
        /// StartStreamingEx takes a request dictionary plus a notification handle typed as a 32-bit
        /// int. StopStreaming, SuspendStreaming and ResumeStreaming take no arguments.
        /// </summary>
        void StartStreamingEx([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict, [In] int hNotifyWnd);
        void StopStreaming();
        void AddSubscription([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        void RemoveSubscription([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        /// <summary>
        /// The active flag comes back through a one-byte signed out parameter, not a bool return.
        /// The caller receives the raw byte and has to test it against zero itself.
        /// </summary>
        void IsStreamingActive(out sbyte pbIsStreamingActive);
        void SuspendStreaming();
        void ResumeStreaming();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStreamingServer();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHostString();
        /// <summary>
        /// Five values come back in one call, in the order listed. The int, uint and double outs
        /// are blittable, so they are written straight into the caller's variables.
        /// </summary>
        void GetStreamingMetrics(out int plCurrentCPU, out int plCurrentInterval, out uint pdwTotalTicks, out double pdfTicksPerSymbol, out double pdfTicksPerSymbolPerSecond);
        /// <summary>
        /// The interval limits are two plain 32-bit ints passed by value next to the options value.
        /// The callee receives all three together.
        /// </summary>
        void SetStreamingOptions([In] tagQuoteIntervalizationOptions intervalizationOptions, [In] int lMinIntervalTime, [In] int lMaxIntervalTime);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPreviousStreamingSymbolList();
        void SetTickDeliveryLatency([In] int lLatency);
        /// <summary>
        /// The bool returned here, like the one from IsActiveUsedForStreaming, is a VARIANT_BOOL
        /// converted to a .NET bool on return.
        /// </summary>
        bool IsForeignSecurity([In, MarshalAs(UnmanagedType.BStr)] string bstrSecurity);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCurrencyDetails([In, MarshalAs(UnmanagedType.BStr)] string p_bstrSymbol);
        bool IsActiveUsedForStreaming();
        void PositionsTableUpdate([In, MarshalAs(UnmanagedType.BStr)] string bstrAcctNum);
        void SetQBTStreaming([In] int iQBTStream);
        void CalculateNetStreamingBalance([In] int lParam, [In] int lUseStreamData);
        /// <summary>
        /// The three doubles follow the same order and meaning of position as the parameters of
        /// IPxQuoteServiceEvents.UpdateNetStreamingBalance. Mixing up the argument order swaps the
        /// amounts without any error.
        /// </summary>
        void SetAccountBalancesData([In] double dNetAsOfPriorClose, [In] double dNetStreaming, [In] double dNetTradeDateBalances);
        void SetMultiCurrCode([In] int iMultiCurrCode);
    }

    /// <summary>
    /// This has the same Init, Request and Requery trio as IPxService but a different IID. A
    /// wrapper whose object does not answer QueryInterface for this IID throws InvalidCastException
    /// when cast, even though the method shapes match.
    /// </summary>
    [Guid("57EA212E-3CCA-4FC7-80EF-0C284E6C9E53"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxCurrencyDetailService
    {
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }

    /// <summary>
    /// This is a dual version of the Init, Request and Requery trio. Its declared slots start after
    /// the seven IUnknown and IDispatch slots, unlike the IUnknown-based versions above.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("5FF108EB-E1C2-49BC-B202-A9A002D72485"), ComImport]
    public interface IPxETFSymbolService
    {
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }

    /// <summary>
    /// Here GetLayouts and GetLayoutComponents come before Init. The three must stay in that order,
    /// because slot position, not the name, decides which native method runs.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("FF5CD931-BFF6-11D5-8157-00B0D03B1F6C")]
    public interface IPxLayoutManagerService
    {
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetLayouts();
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetLayoutComponents([In, MarshalAs(UnmanagedType.BStr)] string szLayoutID);
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        void DeleteLayout([In, MarshalAs(UnmanagedType.BStr)] string szLayoutID);
        /// <summary>
        /// SaveLayoutSeed takes its ID first and the dictionary second. SaveLayoutComponentSeed
        /// below takes the reverse order, so arguments of the two cannot be swapped by copying
        /// calls.
        /// </summary>
        void SaveLayoutSeed([In, MarshalAs(UnmanagedType.BStr)] string szLayoutID, [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pSeedDictionary);
        [return: MarshalAs(UnmanagedType.BStr)]
        string SaveLayouts([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        void DeleteLayoutComponents([In, MarshalAs(UnmanagedType.BStr)] string szLayoutID);
        [return: MarshalAs(UnmanagedType.BStr)]
        string SaveLayoutComponents([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        void UpdateOrderPostion([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        void SaveLayoutComponentSeed([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pSeedDictionary, [In, MarshalAs(UnmanagedType.BStr)] string szID);
        /// <summary>
        /// This result comes through an explicit out IUnknown on a void method rather than as a
        /// return value. The caller passes a variable and casts what is written into it.
        /// </summary>
        void GetWindowSizes([In, MarshalAs(UnmanagedType.BStr)] string szSQL, [MarshalAs(UnmanagedType.IUnknown)] out object ppRecordSet);
        void SaveMDIFrameSize([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }

    /// <summary>
    /// Init here takes only the trace interface, with no connection or engine pointers. Request
    /// returns its identifier through an out int instead of returning an object.
    /// </summary>
    [Guid("DDAA5C9B-6EC2-4B9B-BD68-83CCBE03C87F"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxMultiLegQuoteService
    {
        void Init([In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        /// <summary>
        /// requestId is written by the callee as a 32-bit int. The out parameter stays in the
        /// signature because this method returns void.
        /// </summary>
        void Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict, out int requestId);
    }

    /// <summary>
    /// The order service adds a VARIANT-returning time query and an asynchronous requery after the
    /// usual trio. Those three slots must stay in place.
    /// </summary>
    [Guid("4D3CC5A1-90BA-11D5-9607-0050DAB76BC5"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxOrderService
    {
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        /// <summary>
        /// MarshalAs(Struct) on an object return means a VARIANT. The marshaller turns its content
        /// into the matching .NET type, so a VT_DATE arrives as a boxed DateTime, and callers must
        /// check the runtime type before unboxing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetDratefenTime();
        /// <summary>
        /// Unlike Requery, RequeryAsync has no return value, so this call hands the caller no
        /// object at all.
        /// </summary>
        void RequeryAsync([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }

    [Guid("B9F9C162-73D4-48E7-9B88-DA2C7E161B5D"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxPositionTaxLotsService
    {
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        /// <summary>
        /// The dictionary arrives through an out interface pointer. IsClosedLot is a signed byte
        /// passed by value, so the caller supplies the raw flag byte itself.
        /// </summary>
        void GetErrorForAccountsInfo([MarshalAs(UnmanagedType.Interface)] out IPxComDictionary ppDictionary, [In] sbyte IsClosedLot);
    }

    /// <summary>
    /// This dual trade service has a five-argument Init, adding a Services code and a data-engine
    /// IUnknown to the usual three arguments.
    /// </summary>
    [ComImport, Guid("4F8C10D0-9638-11D5-A3D1-005004DA5602"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPxTradeService
    {
        /// <summary>
        /// TradeSvcCode uses the same Services type that IPxTradeServiceEvents passes back in its
        /// svc argument.
        /// </summary>
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [MarshalAs(UnmanagedType.Interface), In] IPxCTrace pIPxCTrace, [In] Services TradeSvcCode, [In, MarshalAs(UnmanagedType.IUnknown)] object pIDataEngine);
        [return: MarshalAs(UnmanagedType.BStr)]
        string EnterTrade([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict, [In] bool bExecute);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetSelectedTaxLot([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetRecentSymbols([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        void EnterPreTrade([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }

    /// <summary>
    /// This dual watchlist service has Init first, followed by list queries, edits and database
    /// operations in a fixed slot order.
    /// </summary>
    [ComImport, Guid("0F9516A0-9BDE-11D5-960C-0050DAB76BC5"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IPxWatchlistService
    {
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [MarshalAs(UnmanagedType.IUnknown), In] object pIJetEngine, [MarshalAs(UnmanagedType.Interface), In] IPxCTrace pIPxCTrace);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetListOfWatchlists([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetListOfIndexSymbols();
        /// <summary>
        /// The index and market-breadth symbol lists each cross as one BSTR. This declaration
        /// imposes no format on their contents.
        /// </summary>
        void PutListOfIndexSymbols([MarshalAs(UnmanagedType.BStr), In] string index_list);
        void PutListOfMktBrdthSymbols([MarshalAs(UnmanagedType.BStr), In] string sMktBrdth_List);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetWatchlist([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        void AddWatchlist([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        void EditWatchlist([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        void DeleteWatchlist([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        /// <summary>
        /// Refresh takes an untyped IUnknown, so any COM object compiles here. Whether it is the
        /// right kind is only checked by the server.
        /// </summary>
        void Refresh([MarshalAs(UnmanagedType.IUnknown), In] object pIRs);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        void OperationOnWLDatabase([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }

    /// <summary>
    /// This is an IUnknown-based service whose record reads and writes go through dictionary
    /// interfaces. GetItem is the only member here that uses a different string marshalling for an
    /// input.
    /// </summary>
    [Guid("43296696-1F1C-49F9-9A8E-7F07B6B35C30"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxNasdaqUAService
    {
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        /// <summary>
        /// The key crosses as a null-terminated UTF-16 pointer with no length prefix, unlike the
        /// BSTR strings elsewhere in this file. The value still comes back as a BSTR.
        /// </summary>
        void GetItem([In, MarshalAs(UnmanagedType.LPWStr)] string pItemKey, [MarshalAs(UnmanagedType.BStr)] out string pVal);
        /// <summary>
        /// The dictionary is produced by the callee and handed out through an out interface
        /// pointer. The caller receives a wrapper around it.
        /// </summary>
        void ReadRecord([MarshalAs(UnmanagedType.Interface)] out IPxComDictionary ppIPxCOMDict);
        void SaveRecord([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        void SaveDTUAInformation([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        void UpdateWealthLabUA([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }

    /// <summary>
    /// A managed sink implements this interface, and the COM source calls it. FHidden only marks
    /// the type in the library's metadata and does not change how calls are dispatched.
    /// </summary>
    [ComImport, Guid("AD933C45-E42D-491C-BA04-722365EB283E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxActivateToolServiceEvents
    {
        /// <summary>
        /// nTab is a 16-bit short and bInNewWindow is a VARIANT_BOOL. A handler receives the
        /// dictionary as an interface wrapper.
        /// </summary>
        void InvokeHelper([In, MarshalAs(UnmanagedType.BStr)] string bszHelperID, [In] short nTab, [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict, [In] bool bInNewWindow);
    }

    [Guid("18299F50-2834-45FA-8C44-6F03E0A611D0"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden), ComImport]
    public interface IPxCurrencyDetailServiceEvents
    {
        /// <summary>
        /// This callback carries no payload, so a handler learns only that the event fired.
        /// </summary>
        void CurrencyTableUpdate();
    }

    /// <summary>
    /// This event interface has no TypeLibType flags. Being IUnknown-based, the source calls each
    /// callback by vtable slot, so the method order here must match the source's definition.
    /// </summary>
    [Guid("F3372E60-927A-11D5-8B5C-0050DA0BF2AE"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxDataEngineEvents
    {
        void LoginComplete([In] LoginStatusCodes loginStatusCode);
        void LineDropped();
        void CredentialsTimedout();
        /// <summary>
        /// lPriority is a 32-bit int and the request text is a BSTR. RequestComplete reports the
        /// same priority type alongside a count.
        /// </summary>
        void RequestStarted([In] int lPriority, [MarshalAs(UnmanagedType.BStr), In] string bszRequest);
        void RequestComplete([In] int lPriority, [In] int lOutstandingRequests);
        /// <summary>
        /// LogoutComplete and ConfigurationReceived pass 32-bit ints rather than bools, so handlers
        /// see the raw integer value.
        /// </summary>
        void LogoutComplete([In] int bDisconnected);
        void ConfigurationReceived([In] int lConfigReceived);
        void LoginRequired();
    }

    /// <summary>
    /// This event interface is dual and marked FDispatchable. A class implementing it next to the
    /// other sinks here must keep each method's parameter list exactly as shown.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("29B487DD-3D20-4646-8701-70191C1A2648")]
    public interface IPxDirectTradeServiceEvents
    {
        void AvailableMarketsData([In, MarshalAs(UnmanagedType.BStr)] string symbol);
        void ECNAvailableData();
        /// <summary>
        /// IPxNasdaqL2ServiceEvents and IPxTimeSalesServiceEvents declare RequestFailed with the
        /// same (int, string, string) signature. One public method in a class implementing several
        /// of them serves all of them, so explicit interface implementation is needed to tell the
        /// sources apart.
        /// </summary>
        void RequestFailed([In] int errorCode, [In, MarshalAs(UnmanagedType.BStr)] string description, [In, MarshalAs(UnmanagedType.BStr)] string symbol);
        void SaveOptIn();
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("F86175E0-0634-4399-8D09-C67AD868F691")]
    public interface IPxETFSymbolServiceEvents
    {
        void ETFSymbolTableUpdate();
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("7E1CF46F-A459-4F2A-89C6-6EAAB418FF70")]
    public interface IPxFileTransferServiceEvents
    {
        /// <summary>
        /// Both transfer callbacks pass a status value and a path as a BSTR, in the same order.
        /// </summary>
        void DownloadFileComplete([In] FileTransferStatus status, [In, MarshalAs(UnmanagedType.BStr)] string FileDownloadPath);
        void UploadFileComplete([In] FileTransferStatus status, [In, MarshalAs(UnmanagedType.BStr)] string FileDownloadPath);
    }

    /// <summary>
    /// This dual, dispatchable interface has a single payload-free notification.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("632D5C20-A155-11D5-9661-0001023497C3")]
    public interface IPxHistoryServiceEvents
    {
        void HistoryTableUpdate();
    }

    /// <summary>
    /// 0x10 is the value of TypeLibTypeFlags.FHidden, so this raw constant sets the same metadata
    /// flag as the named form used by other event interfaces here.
    /// </summary>
    [Guid("F8A6A6FB-4DB4-4A7C-BEDB-51E3FCF40743"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType((Int16)0x10)]
    public interface IPxMultiLegQuoteServiceEvents
    {
        /// <summary>
        /// The whole quote arrives as one BSTR. Any structure inside it is for the handler to
        /// parse.
        /// </summary>
        void MultiLegQuoteUpdate([In, MarshalAs(UnmanagedType.BStr)] string p_sFlatQuoteDictionary);
    }

    [Guid("C77703D0-971B-11D5-A890-0060B0C13141"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType((Int16)0x10)]
    public interface IPxOrderServiceEvents
    {
        void OrdersTableUpdate([In, MarshalAs(UnmanagedType.BStr)] string sAcctList);
        void OrdersExecutionTableUpdate([In, MarshalAs(UnmanagedType.BStr)] string sAcctList);
        /// <summary>
        /// The record set arrives as an untyped IUnknown together with four counts and six flags,
        /// all passed by value as 32-bit ints. Because the ints share one type, swapping positions
        /// compiles cleanly and silently misreads them.
        /// </summary>
        void OrdersAsyncUpdate([In, MarshalAs(UnmanagedType.IUnknown)] object pIRecordSet, [In] int lastOpensCount, [In] int lastFillsCount, [In] int lastPartialsCount, [In] int lastVerifiedCancelsCount, [In] int bIsError, [In] int bCancelableOrderPresent, [In] int bIsPrivateUpdate, [In] int bRequestQuotes, [In] int bRestoreGrid);
    }

    [Guid("D8D1C5D6-1FAD-46DA-B3D6-BA9CCF50B907"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType((Int16)0x10)]
    public interface IPxPortfolioServiceEvents
    {
        /// <summary>
        /// The notification kind arrives as a PortfolioNotify value, followed by an account number
        /// as a BSTR.
        /// </summary>
        void PortfolioServiceUpdate([In] PortfolioNotify ehint, [In, MarshalAs(UnmanagedType.BStr)] string acctNum);
    }

    /// <summary>
    /// Quote events cover table updates, stream readiness, status, interval changes and streaming
    /// balances. They are called in the vtable order declared below.
    /// </summary>
    [ComImport, Guid("93D87B51-963E-11D5-8B5D-0050DA0BF2AE"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxQuoteServiceEvents
    {
        void QuoteTableUpdate();
        void QuoteTableUpdateComplete();
        /// <summary>
        /// This ReadyToStream takes a cookie and a result, while
        /// IPxNasdaqL2ServiceEvents.ReadyToStream takes nothing. A class implementing both
        /// therefore gets two overloads, not a clash.
        /// </summary>
        void ReadyToStream([In] int cookie, [In] int result);
        void StreamingStatus([In] StreamingStatusCodes statusCode);
        /// <summary>
        /// The new interval uses the QuoteUpdateInterval type that IPxQuoteService reads and
        /// writes.
        /// </summary>
        void QuoteUpdateIntervalChanged([In] QuoteUpdateInterval newInterval);
        /// <summary>
        /// The three doubles arrive in the same order as the parameters of
        /// IPxQuoteService.SetAccountBalancesData.
        /// </summary>
        void UpdateNetStreamingBalance([In] double dNetAsOfPriorClose, [In] double dNetStreaming, [In] double dNetTradeDateBalances);
    }

    [ComImport, Guid("C44C8B42-8049-11D5-95FB-0050DAB76BC5"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxServiceEvents
    {
        /// <summary>
        /// This takes a string hint, while IPxTaxLotsServiceEvents.onNewData takes nothing, so the
        /// two coexist as overloads in one implementing class.
        /// </summary>
        void onNewData([In, MarshalAs(UnmanagedType.BStr)] string a_hint);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("0F9516A1-9BDE-11D5-960C-0050DAB76BC5"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IPxWatchlistServiceEvents
    {
        /// <summary>
        /// The list ID is a BSTR and the action is a WLActionIndicator passed by value.
        /// </summary>
        void WatchlistUpdate([MarshalAs(UnmanagedType.BStr), In] string sListId, [In] WLActionIndicator Indicator);
    }

    [ComImport, Guid("24A4B963-B401-11D5-933E-00C04F176FBB"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxAccountServiceEvents
    {
        /// <summary>
        /// This RequestFailed has two parameters, (int, string), so it does not collide with the
        /// three-parameter RequestFailed callbacks in other sinks here.
        /// </summary>
        void AccountListUpdated([In] int status, [In, MarshalAs(UnmanagedType.BStr)] string accountID);
        void NewAccountReceived([In, MarshalAs(UnmanagedType.BStr)] string newAccountID);
        void NoAccounts();
        void RequestFailed([In] int type, [In, MarshalAs(UnmanagedType.BStr)] string reason);
        void AccountDisplayColumnNameChanged([In, MarshalAs(UnmanagedType.BStr)] string newColumnName);
    }

    [ComImport, Guid("B7A9DE9B-5E62-4F3E-BA61-88D387AA27BD"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxAlertServiceEvents
    {
        void AlertsTableUpdate([In, MarshalAs(UnmanagedType.BStr)] string tableData);
        void AlertStatusUpdate();
        /// <summary>
        /// The connection value is passed by value, so a handler gets a copy and cannot change the
        /// source's value through it.
        /// </summary>
        void AlertEMSUpdate([In] TibcoConnection connection);
        /// <summary>
        /// Six positional BSTRs arrive. A handler must read them by position, because every one has
        /// the same type.
        /// </summary>
        void AlertReceived([In, MarshalAs(UnmanagedType.BStr)] string first, [In, MarshalAs(UnmanagedType.BStr)] string second, [In, MarshalAs(UnmanagedType.BStr)] string third, [In, MarshalAs(UnmanagedType.BStr)] string fourth, [In, MarshalAs(UnmanagedType.BStr)] string fifth, [In, MarshalAs(UnmanagedType.BStr)] string sixth);
    }

    [ComImport, Guid("400D9E61-9B78-4180-80A6-5DC752B4B2E1"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxAssetTrackerAccountServiceEvents
    {
        /// <summary>
        /// Each account callback carries the account as a single BSTR. The failure and transaction
        /// callbacks add further BSTRs after it.
        /// </summary>
        void ATAccountAdded([In, MarshalAs(UnmanagedType.BStr)] string ATAccount);
        void ATAccountDeleted([In, MarshalAs(UnmanagedType.BStr)] string ATAccount);
        void ATAccountUpdated([In, MarshalAs(UnmanagedType.BStr)] string ATAccount);
        void PxAccountUpdated([In, MarshalAs(UnmanagedType.BStr)] string PxAccount);
        void ATAccountUpdateFailed([In, MarshalAs(UnmanagedType.BStr)] string ATAccount, [In, MarshalAs(UnmanagedType.BStr)] string Error);
        void TransactionAdded([In, MarshalAs(UnmanagedType.BStr)] string ATAccount, [In, MarshalAs(UnmanagedType.BStr)] string Symbol, [In, MarshalAs(UnmanagedType.BStr)] string TransactionID);
        void TransactionAddFailed([In, MarshalAs(UnmanagedType.BStr)] string ATAccount, [In, MarshalAs(UnmanagedType.BStr)] string Symbol, [In, MarshalAs(UnmanagedType.BStr)] string Error);
    }

    [ComImport, Guid("07AA1ED3-C748-476E-B22F-7D8ED76B85A7"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxChartFilterServiceEvents
    {
        /// <summary>
        /// The parameters are named a to d with no further meaning attached. Only their order and
        /// types, BSTR or int, define what a handler receives.
        /// </summary>
        void ChartDataReceived([In, MarshalAs(UnmanagedType.BStr)] string a, [In] int b);
        void FilterDataReceived([In, MarshalAs(UnmanagedType.BStr)] string a);
        void ChartObservationDataUpdated([In, MarshalAs(UnmanagedType.BStr)] string a, [In, MarshalAs(UnmanagedType.BStr)] string b);
        /// <summary>
        /// The failure callback passes an int first and an int last, with two BSTRs between them.
        /// </summary>
        void ChartRequestFailed([In] int a, [In, MarshalAs(UnmanagedType.BStr)] string b, [In, MarshalAs(UnmanagedType.BStr)] string c, [In] int d);
        void FilterRequestFailed([In] int a, [In, MarshalAs(UnmanagedType.BStr)] string b, [In, MarshalAs(UnmanagedType.BStr)] string c);
    }

    [ComImport, Guid("B7827AAB-55CB-4E76-BC1C-8DD5BB616531"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxMarginCalcServiceEvents
    {
        /// <summary>
        /// An object parameter in a COM signature marshals as a VARIANT. The handler receives
        /// whatever .NET type the variant converts to, or null for an empty variant.
        /// </summary>
        void MarginCalcServiceUpdate([In, MarshalAs(UnmanagedType.BStr)] string MarginCalcService, [In, MarshalAs(UnmanagedType.BStr)] string Account, [In] object Value);
    }

    [ComImport, Guid("A6608B8A-766D-49D9-BCA7-DA201CCF88E6"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxMarginServiceEvents
    {
        /// <summary>
        /// Each margin callback passes table identifiers as BSTRs. The requirement callbacks add
        /// the clearing account, and the ad hoc one adds a process table ID after it.
        /// </summary>
        void MarginCallHistoryUpdate([In, MarshalAs(UnmanagedType.BStr)] string MarginCallTableID);
        void MarginDebitInterestUpdate([In, MarshalAs(UnmanagedType.BStr)] string MarginDebitInterestTableID);
        void MarginRequirementAccountUpdate([In, MarshalAs(UnmanagedType.BStr)] string MarginReqTableID, [In, MarshalAs(UnmanagedType.BStr)] string ClearingAccount);
        void MarginRequirementAdHocUpdate([In, MarshalAs(UnmanagedType.BStr)] string MarginReqTableID, [In, MarshalAs(UnmanagedType.BStr)] string ClearingAccount, [In, MarshalAs(UnmanagedType.BStr)] string ProcessTableID);
    }

    [ComImport, Guid("AD603590-A3C9-11D5-814D-00B0D03B1F64"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxNasdaqL2ServiceEvents
    {
        void DataReceived([In, MarshalAs(UnmanagedType.BStr)] string symbol, [In, MarshalAs(UnmanagedType.BStr)] string data);
        void RequestFailed([In] int code, [In, MarshalAs(UnmanagedType.BStr)] string message, [In, MarshalAs(UnmanagedType.BStr)] string detail);
        void ReadyToStream();
        /// <summary>
        /// hwnd is the only by-reference parameter among this file's event methods. A handler
        /// writes the value, and the marshaller copies it back to the calling source when the call
        /// returns.
        /// </summary>
        void GetHwnd(ref int hwnd);
    }

    [ComImport, Guid("E2A79288-4D5E-45D8-BB2B-A3103C3A2977"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxPositionTaxLotsServiceEvents
    {
        /// <summary>
        /// The tax-lot callbacks identify the account and a token as BSTRs. The failure callback
        /// puts its int error code first.
        /// </summary>
        void PositionTaxLotsTableUpdate([In, MarshalAs(UnmanagedType.BStr)] string bstrAccountId, [In, MarshalAs(UnmanagedType.BStr)] string bstrToken);
        void PositionTaxLotsTableUpdateFailed([In] int nErrorCode, [In, MarshalAs(UnmanagedType.BStr)] string bstrAccountId, [In, MarshalAs(UnmanagedType.BStr)] string bstrQueryId, [In, MarshalAs(UnmanagedType.BStr)] string bstrErrorDescription);
        void TaxLotsTableUpdateCostBasis([In, MarshalAs(UnmanagedType.BStr)] string bstrAccountId, [In, MarshalAs(UnmanagedType.BStr)] string bstrToken, [In, MarshalAs(UnmanagedType.BStr)] string bstrCost, [In, MarshalAs(UnmanagedType.BStr)] string bstrCostBasisMethod);
    }

    [ComImport, Guid("D31BD3B0-9973-11D5-815D-00B0D03A2659"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxPositionsServiceEvents
    {
        /// <summary>
        /// The positions update passes account, query ID and token. The failure callback passes an
        /// error code and then account and query ID in the same relative order.
        /// </summary>
        void PositionsTableUpdate([In, MarshalAs(UnmanagedType.BStr)] string bstrAccountId, [In, MarshalAs(UnmanagedType.BStr)] string bstrQueryId, [In, MarshalAs(UnmanagedType.BStr)] string bstrToken);
        void PositionsTableUpdateFailed([In] int nErrorCode, [In, MarshalAs(UnmanagedType.BStr)] string bstrAccountId, [In, MarshalAs(UnmanagedType.BStr)] string bstrQueryId);
    }

    [ComImport, Guid("78B351BD-E4CC-4F3F-9E84-C4496804F60D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxPreferenceServiceEvents
    {
        /// <summary>
        /// The preference callbacks each carry a single BSTR, either table text or an exception
        /// message.
        /// </summary>
        void PreferenceTableSet([In, MarshalAs(UnmanagedType.BStr)] string table);
        void PreferenceSetException([In, MarshalAs(UnmanagedType.BStr)] string message);
    }

    [ComImport, Guid("74F547A2-ECF5-4168-B8A2-62FEC1E9B3D4"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxStreamingNewsServiceEvents
    {
        /// <summary>
        /// The headline and popup callbacks carry ten positional BSTRs ending with geoGroups. The
        /// history headline callback below stops at chartLinkID with nine, so handlers cannot share
        /// one parameter list across all three.
        /// </summary>
        void NewsHeadlineUpdate([In, MarshalAs(UnmanagedType.BStr)] string eventTime, [In, MarshalAs(UnmanagedType.BStr)] string eventID, [In, MarshalAs(UnmanagedType.BStr)] string eventCode, [In, MarshalAs(UnmanagedType.BStr)] string eventFamily, [In, MarshalAs(UnmanagedType.BStr)] string language, [In, MarshalAs(UnmanagedType.BStr)] string headLine, [In, MarshalAs(UnmanagedType.BStr)] string win1, [In, MarshalAs(UnmanagedType.BStr)] string win2, [In, MarshalAs(UnmanagedType.BStr)] string chartLinkID, [In, MarshalAs(UnmanagedType.BStr)] string geoGroups);
        void NewsHeadlinePopup([In, MarshalAs(UnmanagedType.BStr)] string eventTime, [In, MarshalAs(UnmanagedType.BStr)] string eventID, [In, MarshalAs(UnmanagedType.BStr)] string eventCode, [In, MarshalAs(UnmanagedType.BStr)] string eventFamily, [In, MarshalAs(UnmanagedType.BStr)] string language, [In, MarshalAs(UnmanagedType.BStr)] string headLine, [In, MarshalAs(UnmanagedType.BStr)] string win1, [In, MarshalAs(UnmanagedType.BStr)] string win2, [In, MarshalAs(UnmanagedType.BStr)] string chartLinkID, [In, MarshalAs(UnmanagedType.BStr)] string geoGroups);
        void NewsHistoryHeadlineUpdate([In, MarshalAs(UnmanagedType.BStr)] string eventTime, [In, MarshalAs(UnmanagedType.BStr)] string eventID, [In, MarshalAs(UnmanagedType.BStr)] string eventCode, [In, MarshalAs(UnmanagedType.BStr)] string eventFamily, [In, MarshalAs(UnmanagedType.BStr)] string language, [In, MarshalAs(UnmanagedType.BStr)] string headLine, [In, MarshalAs(UnmanagedType.BStr)] string win1, [In, MarshalAs(UnmanagedType.BStr)] string win2, [In, MarshalAs(UnmanagedType.BStr)] string chartLinkID);
        void NewsStoryUpdate([In, MarshalAs(UnmanagedType.BStr)] string storyId, [In, MarshalAs(UnmanagedType.BStr)] string price, [In, MarshalAs(UnmanagedType.BStr)] string currency, [In, MarshalAs(UnmanagedType.BStr)] string storyDate, [In, MarshalAs(UnmanagedType.BStr)] string headline, [In, MarshalAs(UnmanagedType.BStr)] string bodyText, [In, MarshalAs(UnmanagedType.BStr)] string param4, [In, MarshalAs(UnmanagedType.BStr)] string param5);
        void NewsStoryFailed([In, MarshalAs(UnmanagedType.BStr)] string eventID, [In, MarshalAs(UnmanagedType.BStr)] string errorMessage, [In, MarshalAs(UnmanagedType.BStr)] string param3);
        void NewsStatusUpdate([In] NewsStatusCodes eventCode);
        /// <summary>
        /// The interval arrives as the same tagNewsUpdateInterval type that IPxStreamingNewsService
        /// sets and gets.
        /// </summary>
        void NewsUpdateIntervalChanged([In] tagNewsUpdateInterval eventCode);
        void SymbolTranslationSuccess([In, MarshalAs(UnmanagedType.BStr)] string inputSymbol, [In, MarshalAs(UnmanagedType.BStr)] string outputSymbol);
        void SymbolTranslationFailed([In, MarshalAs(UnmanagedType.BStr)] string inputSymbol, [In, MarshalAs(UnmanagedType.BStr)] string param2, [In, MarshalAs(UnmanagedType.BStr)] string param3);
        void NewsHeadlineUpdateComplete([In, MarshalAs(UnmanagedType.BStr)] string eventID);
        void NewsCodeListUpdate([In, MarshalAs(UnmanagedType.BStr)] string eventData);
    }

    [ComImport, Guid("923B425B-2DA0-46D4-B45A-CD4BD26A1113"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxTaxLotChartsServiceEvents
    {
        /// <summary>
        /// requestId is a 32-bit int. The failure callback passes it as its first argument rather
        /// than its last.
        /// </summary>
        void TLAChartDataReceived([In, MarshalAs(UnmanagedType.BStr)] string chartLabel, [In] int requestId);
        void TLAChartRequestFailed([In] int requestId, [In, MarshalAs(UnmanagedType.BStr)] string requestType, [In, MarshalAs(UnmanagedType.BStr)] string errorString);
    }

    [ComImport, Guid("30DBA813-A736-4D32-8BBF-F769EE473244"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxTaxLotsServiceEvents
    {
        void onNewData();
        /// <summary>
        /// This passes three BSTRs in order: table ID, account code and tax-lot ID.
        /// </summary>
        void TaxLotsTableUpdateTrader([In, MarshalAs(UnmanagedType.BStr)] string TaxLotsTableID, [In, MarshalAs(UnmanagedType.BStr)] string AccountCode, [In, MarshalAs(UnmanagedType.BStr)] string TaxLotsID);
    }

    [ComImport, Guid("C1934821-AF7A-11D5-8157-00B0D03B1F64"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxTimeSalesServiceEvents
    {
        void QuoteReceived([In, MarshalAs(UnmanagedType.BStr)] string bstrAckKey, [In, MarshalAs(UnmanagedType.BStr)] string bstrSymbol);
        /// <summary>
        /// This RequestFailed has the same (int, string, string) signature as the ones in
        /// IPxDirectTradeServiceEvents and IPxNasdaqL2ServiceEvents. It needs explicit
        /// implementation to be handled separately in a shared sink class.
        /// </summary>
        void RequestFailed([In] int lRqstId, [In, MarshalAs(UnmanagedType.BStr)] string bstrAckKey, [In, MarshalAs(UnmanagedType.BStr)] string bstrReason);
        void HistoricalTimeandSalesReceived([In, MarshalAs(UnmanagedType.BStr)] string bstrSymbol, [In] int lTickSize);
        void HistoricalTimeandSalesFailed([In, MarshalAs(UnmanagedType.BStr)] string bstrSymbol);
    }

    [ComImport, Guid("93D87B52-963E-11D5-8B5D-0050DA0BF2AE"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxTradeServiceEvents
    {
        /// <summary>
        /// svc has the same Services type that IPxTradeService.Init takes as TradeSvcCode. The
        /// exception callback repeats this exact parameter list.
        /// </summary>
        void TradeTableUpdate([In, MarshalAs(UnmanagedType.BStr)] string str, [In] Services svc, [In, MarshalAs(UnmanagedType.BStr)] string notification, [In, MarshalAs(UnmanagedType.BStr)] string user);
        void TradeUpdateException([In, MarshalAs(UnmanagedType.BStr)] string str, [In] Services svc, [In, MarshalAs(UnmanagedType.BStr)] string notification, [In, MarshalAs(UnmanagedType.BStr)] string user);
    }
}

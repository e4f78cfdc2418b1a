/*
 * Declares runtime-callable wrappers for a set of COM data-engine services, so .NET code can
 * create each service with new and call it like an ordinary object. Each class is a ComImport
 * coclass: its Guid is the CLSID used to create it, and ClassInterfaceType.None exposes only the
 * interfaces listed. Its extern InternalCall methods have no managed body; the runtime forwards
 * each call to the matching COM interface and turns a failing HRESULT into an exception. Every
 * class declares an Init method, and most request-style methods take an IPxComDictionary and
 * return an untyped IUnknown wrapped in object. Classes with ComSourceInterfaces also implement an
 * _Event interface, so COM connection-point callbacks surface as .NET events.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.DataEngine {
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("B2F6C401-4508-4E23-BE41-DDC38EAC868D"), ComSourceInterfaces("Interop.DataEngine.IPxETFSymbolServiceEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public partial class FPxETFSymbolServiceClass : IPxETFSymbolService, FPxETFSymbolService, IPxETFSymbolServiceEvents_Event {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init(
            [In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection,
            [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        
        /// <summary>
        /// The result comes back as a raw IUnknown pointer wrapped in object, so the caller must
        /// cast it to whatever COM interface it expects before using it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Request(
            [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        
        /// <summary>
        /// Has the same shape as Request: the dictionary crosses as an interface pointer and the
        /// answer is an untyped COM wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Requery(
            [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }
    [Guid("AF9B8060-A15A-11D5-9661-0001023497C3"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Interop.DataEngine.IPxHistoryServiceEvents\0\0"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public partial class FPxHistoryServiceClass : IPxHistoryService, FPxHistoryService, IPxHistoryServiceEvents_Event {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init(
            [In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection,
            [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        
        /// <summary>
        /// The request dictionary is marshaled as the IPxComDictionary interface pointer itself, so
        /// the COM side reads the caller's live object rather than a copy of its entries.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Request(
            [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        
        /// <summary>
        /// Matches Request's dictionary-in, IUnknown-out signature.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Requery(
            [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        
        /// <summary>
        /// Status is returned as an untyped IUnknown, just as Request's result is, and needs the
        /// same cast on the caller's side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetHistoryStatus(
            [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        
        /// <summary>
        /// UnmanagedType.Struct marshals the object as a VARIANT passed by pointer, so any value
        /// with a VARIANT mapping can be given; a DateTime, for example, travels as VT_DATE.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PurgeBefore(
            [In, MarshalAs(UnmanagedType.Struct)] ref object pBefore);
        
        /// <summary>
        /// Uses the same VARIANT marshaling as PurgeBefore; because the parameter is ref, the
        /// caller must pass a variable rather than a literal.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PurgeAfter(
            [In, MarshalAs(UnmanagedType.Struct)] ref object pAfter);
    }
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("E42A2E7B-917C-4173-A672-6E778174A921"), ComSourceInterfaces("Interop.DataEngine.IPxInstantMessageServiceEvents\0\0")]
    public partial class FPxInstantMessageServiceClass : IPxInstantMessageService, FPxInstantMessageService, IPxInstantMessageServiceEvents_Event {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init(
            [In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection,
            [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        
        /// <summary>
        /// All three outputs are filled by one COM call: the return value and pbIsEntitled come
        /// back as raw signed bytes, not bool, and secToNextStatus as an unsigned 32-bit count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern sbyte GetStatus(
            [In, ComAliasName("Interop.DataEngine.CustomerContactType")] CustomerContactType contactType, out uint secToNextStatus,
            out sbyte pbIsEntitled);
        
        /// <summary>
        /// ComAliasName only records the type-library alias; the enum crosses as its underlying
        /// integer value, and the call returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateCalendar(
            [In, ComAliasName("Interop.DataEngine.CustomerContactType")] CustomerContactType contactType);
        
        /// <summary>
        /// Takes only the reason enum and has neither a return value nor an out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetVoipPhoneNumber(
            [In, ComAliasName("Interop.DataEngine.CustomerContactReason")] CustomerContactReason callReason);
    }
    /// <summary>
    /// Unlike the other classes, this one names no ComSourceInterfaces and implements no _Event
    /// interface, so there are no events to subscribe to; all traffic is through direct calls.
    /// </summary>
    [
        Guid("F4258C01-C00D-11D5-8157-00B0D03B1F6C"),
        ClassInterface(ClassInterfaceType.None),
        ComImport,
        TypeLibType(TypeLibTypeFlags.FCanCreate)
    ]
    public class FPxLayoutManagerServiceClass : IPxLayoutManagerService, FPxLayoutManagerService {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init(
            [In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection,
            [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        
        /// <summary>
        /// Takes no arguments; the result arrives as an untyped IUnknown.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetLayouts();
        
        /// <summary>
        /// The layout ID is marshaled as a BSTR, and a null string crosses as a null BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetLayoutComponents(
            [In, MarshalAs(UnmanagedType.BStr)] string szLayoutID);
        
        /// <summary>
        /// There is no return value, so a failure is visible only as the exception raised from the
        /// HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteLayout(
            [In, MarshalAs(UnmanagedType.BStr)] string szLayoutID);
        
        /// <summary>
        /// Takes the layout ID first and the seed dictionary second.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveLayoutSeed(
            [In, MarshalAs(UnmanagedType.BStr)] string szLayoutID,
            [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pSeedDictionary);
        
        /// <summary>
        /// The returned BSTR is converted to a managed string by the marshaler, which then frees
        /// the native copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string SaveLayouts(
            [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        
        /// <summary>
        /// Uses the same BSTR ID marshaling as DeleteLayout.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteLayoutComponents(
            [In, MarshalAs(UnmanagedType.BStr)] string szLayoutID);
        
        /// <summary>
        /// Has the same dictionary-in, BSTR-out shape as SaveLayouts.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string SaveLayoutComponents(
            [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        
        /// <summary>
        /// Takes a dictionary and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateOrderPostion(
            [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        
        /// <summary>
        /// The argument order is the reverse of SaveLayoutSeed: the dictionary comes first and the
        /// ID second, so swapped arguments will not compile rather than being silently misused.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveLayoutComponentSeed(
            [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pSeedDictionary,
            [In, MarshalAs(UnmanagedType.BStr)] string szID);
        
        /// <summary>
        /// The result is delivered through the out parameter instead of a return value; ppRecordSet
        /// arrives as an untyped IUnknown that the caller must cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetWindowSizes(
            [In, MarshalAs(UnmanagedType.BStr)] string szSQL,
            [MarshalAs(UnmanagedType.IUnknown)] out object ppRecordSet);
        
        /// <summary>
        /// Takes a dictionary and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveMDIFrameSize(
            [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }
    [
        Guid("935C884D-EC5B-40D9-8243-C28F8340D1CC"),
        TypeLibType(TypeLibTypeFlags.FCanCreate),
        ClassInterface(ClassInterfaceType.None),
        ComSourceInterfaces("Interop.DataEngine.IPxMarginCalcServiceEvents\0\0"),
        ComImport
    ]
    public partial class FPxMarginCalcServiceClass : IPxMarginCalcService, FPxMarginCalcService, IPxMarginCalcServiceEvents_Event {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init(
            [In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection,
            [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        
        /// <summary>
        /// This service declares Requery but no Request method.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Requery(
            [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        
        /// <summary>
        /// Takes a dictionary and returns nothing; any result would have to arrive through the
        /// service's events.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InvokeCalculator(
            [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }
    [
        ClassInterface(ClassInterfaceType.None),
        ComSourceInterfaces("Interop.DataEngine.IPxMarginServiceEvents\0\0"),
        TypeLibType(TypeLibTypeFlags.FCanCreate),
        Guid("F2DED63C-CC64-419C-BA31-31FA1325B3DF"),
        ComImport
    ]
    public partial class FPxMarginServiceClass : IPxMarginService, FPxMarginService, IPxMarginServiceEvents_Event {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init(
            [In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection,
            [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        
        /// <summary>
        /// Has the same dictionary-in, IUnknown-out signature as the other services' Request
        /// methods.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Request(
            [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        
        /// <summary>
        /// Has the same shape as Request.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Requery(
            [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        
        /// <summary>
        /// Also returns an untyped IUnknown that the caller must cast.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object RequestMarginCallHistory(
            [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }
    [
        TypeLibType(TypeLibTypeFlags.FCanCreate),
        Guid("E576CE8F-4A46-40C8-BB06-0A42096228E4"),
        ClassInterface(ClassInterfaceType.None),
        ComImport,
        ComSourceInterfaces("Interop.DataEngine.IPxMultiLegQuoteServiceEvents\0\0")
    ]
    public partial class FPxMultiLegQuoteServiceClass : IPxMultiLegQuoteService, FPxMultiLegQuoteService, IPxMultiLegQuoteServiceEvents_Event {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init(
            [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);

        /// <summary>
        /// Unlike the other Request methods, this one returns no object, only an integer through
        /// the out parameter. The Init above it likewise differs, taking just the trace interface
        /// with no connection or engine.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Request(
            [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict,
            out int requestId);
    }
    [
        Guid("59ACF1C0-957C-11D5-8146-00B0D03B1F64"),
        ClassInterface(ClassInterfaceType.None),
        TypeLibType(TypeLibTypeFlags.FCanCreate),
        ComSourceInterfaces("Interop.DataEngine.IPxNasdaqL2ServiceEvents\0\0"),
        ComImport
    ]
    public partial class FPxNasdaqL2ServiceClass : IPxService, FPxNasdaqL2Service, IPxNasdaqL2ServiceEvents_Event, IPxStreamingService {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init(
            [In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection,
            [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        
        /// <summary>
        /// Has the same dictionary-in, IUnknown-out shape as the other services' Request methods.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Request(
            [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        
        /// <summary>
        /// Has the same shape as Request.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Requery(
            [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so any state it changes is held inside the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Activate();
        
        /// <summary>
        /// Takes no arguments and returns nothing, like Activate.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Deactivate();
        
        /// <summary>
        /// The field list is passed as a single BSTR; its format is decided by the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SubscribeForFpsFields(
            [In, MarshalAs(UnmanagedType.BStr)] string fields);
    }
}

/*
 * Declares five COM-creatable classes that bind managed code to native data-engine services. Each
 * class carries a fixed CLSID, so constructing it with new creates the native object. Every method
 * is an extern InternalCall whose call the runtime forwards to that COM object, so no managed body
 * exists. All five share one shape: Init hands over a connection, an engine object and a trace
 * sink, and Request and Requery take a dictionary and return whatever IUnknown the native service
 * produces. Events reach managed handlers through the source interface named in each class's
 * ComSourceInterfaces attribute.
 */
namespace Interop.DataEngine
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    [GuidAttribute("1CA75F60-9632-11D5-AE65-00B0D03A550E")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Interop.DataEngine.IPxServiceEvents\0\0")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ComImportAttribute()]
    public partial class FPxOptionChainServiceClass : IPxService, FPxOptionChainService, IPxServiceEvents_Event
    {
        
        /// <summary>
        /// Connection and engine are typed as plain IUnknown objects, so any COM-visible object
        /// passes the managed type check and only the native side decides whether to accept it; the
        /// trace argument must implement IPxCTrace.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In()] [MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In()] [MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In()] [MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        
        /// <summary>
        /// The returned IUnknown is wrapped as a plain object, so callers must cast it to a known
        /// interface before use; a failing HRESULT from the native call surfaces as a COMException
        /// rather than a return code.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Request([In()] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        
        /// <summary>
        /// Requery takes and returns the same types as Request, so a dictionary built for one can
        /// be passed to the other.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Requery([In()] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }
    
    [GuidAttribute("C44C8B47-8049-11D5-95FB-0050DAB76BC5")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Interop.DataEngine.IPxOrderServiceEvents\0\0")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ComImportAttribute()]
    public partial class FPxOrderServiceClass : IPxOrderService, FPxOrderService, IPxOrderServiceEvents_Event
    {
        
        /// <summary>
        /// Unlike the option chain class, this one implements IPxOrderService rather than
        /// IPxService and raises events through IPxOrderServiceEvents, so code holding an
        /// IPxService reference cannot hold it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In()] [MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In()] [MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In()] [MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Request([In()] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Requery([In()] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        
        /// <summary>
        /// The return is marshaled as a VARIANT (UnmanagedType.Struct) and arrives as a boxed
        /// managed value, so callers must check its runtime type before using it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetDratefenTime();
        
        /// <summary>
        /// Unlike Requery, this returns void, so no result object comes back from the call itself.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void RequeryAsync([In()] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }
    
    [GuidAttribute("9D6F564D-02A8-4DBB-B6CB-7D4A95796711")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Interop.DataEngine.IPxPositionTaxLotsServiceEvents\0\0")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ComImportAttribute()]
    public partial class FPxPositionTaxLotsServiceClass : IPxPositionTaxLotsService, FPxPositionTaxLotsService, IPxPositionTaxLotsServiceEvents_Event
    {
        
        /// <summary>
        /// Init has the same signature as in the other service classes, so one setup routine can
        /// serve each of them.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In()] [MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In()] [MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In()] [MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Request([In()] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Requery([In()] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        
        /// <summary>
        /// The dictionary comes back through an out parameter rather than a return value, and
        /// IsClosedLot is marshaled as a one-byte signed integer, so callers pass a small number
        /// rather than a bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetErrorForAccountsInfo([MarshalAs(UnmanagedType.Interface)] out IPxComDictionary ppDictionary, [In()] sbyte IsClosedLot);
    }
    
    [GuidAttribute("79C0B980-98AE-11D5-815D-00B0D03A2659")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Interop.DataEngine.IPxPositionsServiceEvents\0\0")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ComImportAttribute()]
    public partial class FPxPositionsServiceClass : IPxService, FPxPositionsService, IPxPositionsServiceEvents_Event
    {
        
        /// <summary>
        /// Implements IPxService like the option chain and profit-and-loss classes, but its event
        /// source is IPxPositionsServiceEvents, so handlers written for IPxServiceEvents do not
        /// attach here.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In()] [MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In()] [MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In()] [MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Request([In()] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Requery([In()] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }
    
    [GuidAttribute("56D5D887-DFB4-4618-8E09-5FD6F25FBC70")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComSourceInterfacesAttribute("Interop.DataEngine.IPxServiceEvents\0\0")]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ComImportAttribute()]
    public partial class FPxProfitAndLossServiceClass : IPxService, FPxProfitAndLossService, IPxServiceEvents_Event
    {
        
        /// <summary>
        /// Shares IPxService and IPxServiceEvents with the option chain class; the two differ only
        /// in CLSID and in the FPx interface each also implements, so the GUID alone decides which
        /// native service is created.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In()] [MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In()] [MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In()] [MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Request([In()] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Requery([In()] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }
}

/*
 * Declares managed views of native COM interfaces for history, instant-message, margin and metrics
 * services, plus delegate types whose parameter lists mirror event-interface methods. Every
 * interface is IUnknown-based, so each call goes through the native vtable slot matching its
 * position in the declaration. No method sets PreserveSig, so the runtime turns a failing HRESULT
 * into a thrown exception, and a managed return value stands for the native out-retval parameter.
 * Each of the four service interfaces starts with the same Init signature, and the methods that
 * take an IPxComDictionary mostly return a bare IUnknown that the caller must cast or query.
 */
namespace Interop.DataEngine
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// The Guid is the interface ID the runtime asks for through QueryInterface when a COM object
    /// is cast to this type, so it has to equal the native definition or the cast fails with an
    /// InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("595408C0-A155-11D5-9661-0001023497C3")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxHistoryService {
        
        /// <summary>
        /// Being declared first, Init takes vtable slot 3, after QueryInterface, AddRef and Release
        /// at 0 to 2. Request is then 4, Requery 5, GetHistoryStatus 6, PurgeBefore 7 and
        /// PurgeAfter 8, so reordering or inserting members here shifts every later call onto the
        /// wrong native function. The first two arguments are marshalled as raw IUnknown pointers,
        /// so any COM object can be passed, while the trace argument must be an IPxCTrace.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pIConnection, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pIJetEngine, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.DataEngine.IPxCTrace pIPxCTrace);
        
        /// <summary>
        /// Returns the native result as an untyped IUnknown wrapper, which callers cast to the
        /// interface they expect. A failed cast surfaces only at that later cast, not here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object Request([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.DataEngine.IPxComDictionary pIPxCOMDict);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object Requery([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.DataEngine.IPxComDictionary pIPxCOMDict);
        
        /// <summary>
        /// Follows the same dictionary-in, IUnknown-out pattern as Request and Requery, one vtable
        /// slot after Requery.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object GetHistoryStatus([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.DataEngine.IPxComDictionary pIPxCOMDict);
        
        /// <summary>
        /// UnmanagedType.Struct marshals the boxed object as a VARIANT, so the cutoff can be any
        /// value that converts to a VARIANT. It is passed by reference but marked In only, so the
        /// call does not copy changes back into the caller's variable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PurgeBefore([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pBefore);
        
        /// <summary>
        /// Mirrors PurgeBefore in shape: a ref object marshalled as an input-only VARIANT, sitting
        /// in the slot after it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PurgeAfter([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pAfter);
    }
    
    /// <summary>
    /// The delegate takes no arguments. ComVisible(false) keeps it out of anything exported to COM,
    /// so only managed code uses it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IPxHistoryServiceEvents_HistoryTableUpdateEventHandler();
    
    /// <summary>
    /// The Init here keeps the same signature as the other services, but the remaining methods take
    /// enum values instead of a dictionary.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("3F95E7E5-48DB-4EEE-84FF-42379370FAB5")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxInstantMessageService {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pIConnection, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pIJetEngine, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.DataEngine.IPxCTrace pIPxCTrace);
        
        /// <summary>
        /// The sbyte return is the native retval, one signed byte rather than a managed bool, so
        /// callers compare it with zero themselves. secToNextStatus and pbIsEntitled are written by
        /// the native side through out pointers, and the runtime copies them back only when the
        /// HRESULT is a success.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        sbyte GetStatus([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DataEngine.CustomerContactType")] Interop.DataEngine.CustomerContactType contactType, out uint secToNextStatus, out sbyte pbIsEntitled);
        
        /// <summary>
        /// Returns nothing, so any effect of this call can only be seen through later calls or
        /// callbacks.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UpdateCalendar([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DataEngine.CustomerContactType")] Interop.DataEngine.CustomerContactType contactType);
        
        /// <summary>
        /// The reason enum goes in and nothing comes back from this call, so any number it produces
        /// must reach the caller by another route, such as the VoipPhoneNumber method of the events
        /// interface below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetVoipPhoneNumber([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DataEngine.CustomerContactReason")] Interop.DataEngine.CustomerContactReason callReason);
    }
    
    /// <summary>
    /// FHidden marks the interface as hidden in the type library, so type browsers do not list it.
    /// The IUnknown layout still fixes its methods to vtable slots 3, 4 and 5 in declared order.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.GuidAttribute("4DFAF295-A840-4435-94C0-37DCBC123598")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxInstantMessageServiceEvents {
        
        /// <summary>
        /// The entitlement and enabled flags arrive as signed bytes, not bools, and secToNextStatus
        /// is an unsigned count in seconds, so a handler must not assume only the values 0 and 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void IMStatusChange([System.Runtime.InteropServices.InAttribute()] sbyte bIsEntitled, [System.Runtime.InteropServices.InAttribute()] sbyte bIsEnabled, [System.Runtime.InteropServices.InAttribute()] uint secToNextStatus);
        
        /// <summary>
        /// Same parameter layout as IMStatusChange, one slot later, so a handler shared between the
        /// two would receive identical argument shapes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void VoipStatusChange([System.Runtime.InteropServices.InAttribute()] sbyte bIsEntitled, [System.Runtime.InteropServices.InAttribute()] sbyte bIsEnabled, [System.Runtime.InteropServices.InAttribute()] uint secToNextStatus);
        
        /// <summary>
        /// The BStr marshalling converts the native length-prefixed string to a managed string on
        /// entry. A null BSTR arrives as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void VoipPhoneNumber([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sPhoneNumber);
    }
    
    /// <summary>
    /// The parameters match IMStatusChange one for one, including the In attributes, so a handler
    /// of this type can receive that method's arguments unchanged.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IPxInstantMessageServiceEvents_IMStatusChangeEventHandler([System.Runtime.InteropServices.InAttribute()] sbyte bIsEntitled, [System.Runtime.InteropServices.InAttribute()] sbyte bIsEnabled, [System.Runtime.InteropServices.InAttribute()] uint secToNextStatus);
    
    /// <summary>
    /// Matches VoipStatusChange the same way the previous delegate matches IMStatusChange.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IPxInstantMessageServiceEvents_VoipStatusChangeEventHandler([System.Runtime.InteropServices.InAttribute()] sbyte bIsEntitled, [System.Runtime.InteropServices.InAttribute()] sbyte bIsEnabled, [System.Runtime.InteropServices.InAttribute()] uint secToNextStatus);
    
    /// <summary>
    /// Init comes first and takes slot 3 here too, so Requery sits at slot 4 and InvokeCalculator
    /// at 5, unlike IPxHistoryService where Requery is at slot 5.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("CFE2861A-F169-443E-90E0-91B3FECB4FDE")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxMarginCalcService {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pIConnection, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pIJetEngine, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.DataEngine.IPxCTrace pIPxCTrace);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object Requery([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.DataEngine.IPxComDictionary pIPxCOMDict);
        
        /// <summary>
        /// Takes the same dictionary input as Requery but returns nothing. A failure shows up only
        /// as an exception raised from the HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void InvokeCalculator([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.DataEngine.IPxComDictionary pIPxCOMDict);
    }
    
    /// <summary>
    /// Like IPxHistoryService for its first three slots (Init, Request, Requery), then adds
    /// RequestMarginCallHistory at slot 6 where the history service has GetHistoryStatus.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("BA431BF8-ACE2-44B2-9D0C-110A850098DF")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxMarginService {
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Init([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pIConnection, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pIJetEngine, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.DataEngine.IPxCTrace pIPxCTrace);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object Request([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.DataEngine.IPxComDictionary pIPxCOMDict);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object Requery([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.DataEngine.IPxComDictionary pIPxCOMDict);
        
        /// <summary>
        /// Returns an untyped IUnknown like Request, so the caller decides which interface to cast
        /// it to.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object RequestMarginCallHistory([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.DataEngine.IPxComDictionary pIPxCOMDict);
    }
    
    /// <summary>
    /// Hidden from type browsers like the instant-message events interface. Its one method takes
    /// slot 3, so this Guid and method order must equal the native source interface for callbacks
    /// to land here.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.GuidAttribute("48BE7703-F340-4DC2-88CE-06DC650A0853")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxMetricsServiceEvents {
        
        /// <summary>
        /// The ehint value is a MetricsNotify enum passed by value. A native value with no named
        /// member still arrives as that number cast to the enum, so switches over it need a default
        /// case.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MetricsServiceUpdate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DataEngine.MetricsNotify")] Interop.DataEngine.MetricsNotify ehint);
    }
    
    /// <summary>
    /// The signature matches MetricsServiceUpdate exactly, including the ComAliasName on the enum
    /// parameter, so the hint passes through to handlers unchanged.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void IPxMetricsServiceEvents_MetricsServiceUpdateEventHandler([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("Interop.DataEngine.MetricsNotify")] Interop.DataEngine.MetricsNotify ehint);
}

/*
 * Declares the managed view of COM components for a balances service, its outgoing event interface
 * and a tracing interface, so .NET code can call them through runtime-callable wrappers. Every
 * interface derives from IUnknown, so calls go through vtable slots in declaration order. The
 * delegates repeat the event method signatures one for one, which lets handlers be written as
 * delegates for the callbacks. Strings cross as BSTR on the balances interfaces and as
 * null-terminated UTF-16 pointers on the trace interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.DataEngine
{
    /// <summary>
    /// Casting a COM object to this type makes the runtime call QueryInterface with this GUID.
    /// Because the interface is IUnknown-based, the declaration order of the methods is the vtable
    /// order, so inserting or reordering a method sends calls to the wrong native slot.
    /// </summary>
    [ComImport()]
    [Guid("7B54E7A7-05EC-44DD-8533-67F693E54AC7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxBalancesService
    {
        /// <summary>
        /// The first three arguments cross as bare IUnknown pointers, so the managed side does no
        /// type check on them; only the trace argument is marshalled as a typed IPxCTrace pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIConnectionShape, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        /// <summary>
        /// The result comes back as a bare IUnknown wrapped in object; the caller must cast it to a
        /// concrete COM interface, which triggers QueryInterface and throws InvalidCastException if
        /// that interface is not supported.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object AccountInfo([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetAccountNumber([In, MarshalAs(UnmanagedType.BStr)] string strAcctNum);
        /// <summary>
        /// The flag is a plain 32-bit int passed through without conversion, unlike a bool
        /// parameter, which would need a MarshalAs rule to pick its native size.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetBalanceToolVisiblity([In] int bIsVisible);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetRapidBalances([In] int bIsRapidBal);
    }

    /// <summary>
    /// The COM object calls these methods on a sink object rather than the caller invoking them.
    /// FHidden only hides the interface in type-library browsers. Slot order matters here just as
    /// in the service interface.
    /// </summary>
    [ComImport()]
    [Guid("94FBAB9B-8A8C-4EDA-8AAA-D92CD42A0A8C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IPxBalancesServiceEvents
    {
        /// <summary>
        /// bIsDayTrader arrives as a raw int, so handlers should test it against zero rather than
        /// expect a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void BalancesTableUpdate([MarshalAs(UnmanagedType.BStr)] string acctNum, [MarshalAs(UnmanagedType.BStr)] string UpdateSrc, int bIsDayTrader);
        /// <summary>
        /// The dictionary is passed in as a typed interface pointer, so the wrapper holds a
        /// reference that the runtime releases once the wrapper is collected.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RealTimeBalancesUpdate([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void IntradayAndRealTimeBalancesUpdate([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void RefershBrowserBalance();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void BalancesBDTUpdate([MarshalAs(UnmanagedType.BStr)] string acctNum, [MarshalAs(UnmanagedType.BStr)] string AcctType, [MarshalAs(UnmanagedType.BStr)] string DBCol, [MarshalAs(UnmanagedType.BStr)] string NewBalance);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void MultiMarginBalanceUpdate([MarshalAs(UnmanagedType.BStr)] string acctNum);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void QuickBalancesUpdate([MarshalAs(UnmanagedType.BStr)] string acctNum);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OnRTBalancesFailed([MarshalAs(UnmanagedType.BStr)] string acctNum, [MarshalAs(UnmanagedType.BStr)] string bstrRequestFrom);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void QuickBalancesRequestFailed([MarshalAs(UnmanagedType.BStr)] string acctNum);
    }

    /// <summary>
    /// ComVisible(false) keeps these delegates out of any exported type library. When an event
    /// method's signature changes, the matching delegate must be updated too, or handlers will no
    /// longer line up with the callback.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPxBalancesServiceEvents_BalancesBDTUpdateEventHandler([MarshalAs(UnmanagedType.BStr)] string acctNum, [MarshalAs(UnmanagedType.BStr)] string AcctType, [MarshalAs(UnmanagedType.BStr)] string DBCol, [MarshalAs(UnmanagedType.BStr)] string NewBalance);

    [ComVisible(false)]
    public delegate void IPxBalancesServiceEvents_BalancesTableUpdateEventHandler([MarshalAs(UnmanagedType.BStr)] string acctNum, [MarshalAs(UnmanagedType.BStr)] string UpdateSrc, int bIsDayTrader);

    [ComVisible(false)]
    public delegate void IPxBalancesServiceEvents_IntradayAndRealTimeBalancesUpdateEventHandler([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);

    [ComVisible(false)]
    public delegate void IPxBalancesServiceEvents_MultiMarginBalanceUpdateEventHandler([MarshalAs(UnmanagedType.BStr)] string acctNum);

    [ComVisible(false)]
    public delegate void IPxBalancesServiceEvents_OnRTBalancesFailedEventHandler([MarshalAs(UnmanagedType.BStr)] string acctNum, [MarshalAs(UnmanagedType.BStr)] string bstrRequestFrom);

    [ComVisible(false)]
    public delegate void IPxBalancesServiceEvents_QuickBalancesRequestFailedEventHandler([MarshalAs(UnmanagedType.BStr)] string acctNum);

    [ComVisible(false)]
    public delegate void IPxBalancesServiceEvents_QuickBalancesUpdateEventHandler([MarshalAs(UnmanagedType.BStr)] string acctNum);

    [ComVisible(false)]
    public delegate void IPxBalancesServiceEvents_RealTimeBalancesUpdateEventHandler([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);

    [ComVisible(false)]
    public delegate void IPxBalancesServiceEvents_RefershBrowserBalanceEventHandler();

    /// <summary>
    /// Tracing interface passed to the balances service's Init, so the native side can log through
    /// a component the caller supplies.
    /// </summary>
    [ComImport()]
    [Guid("3ECE011F-DA48-4580-BA2C-9865E9B99D4A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxCTrace
    {
        /// <summary>
        /// Returns an int rather than bool. ComAliasName keeps the type-library name of the flags
        /// enum for tools that read this metadata.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int IsMaskEnabled([In, ComAliasName("Interop.DataEngine.MaskFlags")] MaskFlags nFlag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void PrintCMask([In, ComAliasName("Interop.DataEngine.MaskFlags")] MaskFlags nFlags, [In, MarshalAs(UnmanagedType.LPWStr)] string pLog);
        /// <summary>
        /// LPWStr strings are sent as temporary null-terminated UTF-16 buffers that the marshaller
        /// allocates for the call and frees after it, not as BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void PrintCString([In, MarshalAs(UnmanagedType.LPWStr)] string pMessage, [In, MarshalAs(UnmanagedType.LPWStr)] string pLog);
    }
}

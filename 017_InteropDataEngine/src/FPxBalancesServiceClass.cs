/*
 * Wraps a COM class so that managed code can create it with new. The runtime activates the COM
 * object through the Guid attribute and sends every extern call through the COM interfaces the
 * class implements. No method here has a managed body, so all behaviour lives in the COM
 * component. Events arrive through the source interface named in ComSourceInterfaces.
 */
namespace Interop.DataEngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    [Guid("A567C0E5-1E96-4A29-AEDE-08D526EEEA1E")]
    [ComSourceInterfaces("Interop.DataEngine.IPxBalancesServiceEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public partial class FPxBalancesServiceClass : IPxBalancesService, FPxBalancesService, IPxBalancesServiceEvents_Event
    {
        /// <summary>
        /// Each argument marshaled as IUnknown is passed as a raw COM pointer, so the marshaler
        /// accepts any COM object. The trace argument is passed as a typed interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIConnectionShape, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        /// <summary>
        /// The result comes back as an IUnknown-wrapped object, so callers cast it to the interface
        /// they expect before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object AccountInfo([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        /// <summary>
        /// The account string is marshaled as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetAccountNumber([In, MarshalAs(UnmanagedType.BStr)] string strAcctNum);
        /// <summary>
        /// The flag is a plain 32-bit int rather than a marshaled bool, so callers pass the numeric
        /// value directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetBalanceToolVisiblity([In] int bIsVisible);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetRapidBalances([In] int bIsRapidBal);
    }
}

/*
 * Declares a COM class that new instantiates through its Guid. Init, Request and Requery have no
 * managed bodies and forward to that COM object. Its events arrive through the source interface
 * named in ComSourceInterfaces.
 */
namespace Interop.DataEngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComSourceInterfaces("Interop.DataEngine.IPxCurrencyDetailServiceEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("CCB7A71F-1219-489B-8765-587E4CB836AD")]
    [ComImport]
    public partial class FPxCurrencyDetailServiceClass : IPxCurrencyDetailService, FPxCurrencyDetailService, IPxCurrencyDetailServiceEvents_Event
    {
        /// <summary>
        /// Unlike the balances Init, this Init takes no connection-shape argument. Connection and
        /// engine are both passed as IUnknown pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        /// <summary>
        /// The returned IUnknown object needs a cast before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }
}

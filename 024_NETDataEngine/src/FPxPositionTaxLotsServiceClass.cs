/*
 * A runtime callable wrapper for a COM service that follows the Init, Request and Requery pattern
 * and adds a method that fills an out dictionary. Callbacks are raised through
 * IPxPositionTaxLotsServiceEvents. The runtime activates the object by the Guid and forwards each
 * extern call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NETDataEngine
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("NETDataEngine.IPxPositionTaxLotsServiceEvents\0\0")]
    [TypeLibType(2)]
    [ComImport]
    [Guid("9D6F564D-02A8-4DBB-B6CB-7D4A95796711")]
    public partial class FPxPositionTaxLotsServiceClass : IPxPositionTaxLotsService, FPxPositionTaxLotsService, IPxPositionTaxLotsServiceEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In][MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In][MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In][MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Request([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Requery([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        /// <summary>
        /// The result comes back as an out IPxComDictionary. IsClosedLot is passed as a signed
        /// byte, so a managed bool must be converted before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetErrorForAccountsInfo([MarshalAs(UnmanagedType.Interface)] out IPxComDictionary ppDictionary, [In] sbyte IsClosedLot);
    }
}

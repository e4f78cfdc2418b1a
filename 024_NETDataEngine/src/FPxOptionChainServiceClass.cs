/*
 * A runtime callable wrapper for a COM class that implements the IPxService contract of Init,
 * Request and Requery and sends callbacks through IPxServiceEvents. The runtime creates the COM
 * object from the Guid and forwards each extern call to it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NETDataEngine
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    [Guid("1CA75F60-9632-11D5-AE65-00B0D03A550E")]
    [TypeLibType(2)]
    [ComSourceInterfaces("NETDataEngine.IPxServiceEvents\0\0")]
    public partial class FPxOptionChainServiceClass : IPxService, FPxOptionChainService, IPxServiceEvents_Event
    {
        /// <summary>
        /// Init receives the connection and the engine as untyped IUnknown pointers, plus a typed
        /// trace interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In][MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In][MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In][MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Request([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Requery([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }
}

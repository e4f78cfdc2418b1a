/*
 * A runtime callable wrapper for a COM class that implements the IPxService contract, with
 * callbacks through IPxPositionsServiceEvents. Construction activates the COM object by the Guid,
 * and the runtime forwards each extern call to it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NETDataEngine
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("NETDataEngine.IPxPositionsServiceEvents\0\0")]
    [Guid("79C0B980-98AE-11D5-815D-00B0D03A2659")]
    [ComImport]
    [TypeLibType(2)]
    public partial class FPxPositionsServiceClass : IPxService, FPxPositionsService, IPxPositionsServiceEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In][MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In][MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In][MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        /// <summary>
        /// InternalCall together with extern means there is no managed body. The call goes to the
        /// COM object, and a failing HRESULT surfaces as a managed exception.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Request([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Requery([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }
}

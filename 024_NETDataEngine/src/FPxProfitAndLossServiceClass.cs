/*
 * Exposes a natively implemented profit and loss service to .NET through COM interop. The class
 * holds no managed code: the runtime forwards its three extern calls to the COM object created
 * from the CLSID in the Guid attribute, and events arrive through the IPxServiceEvents source
 * interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace NETDataEngine
{

    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("56D5D887-DFB4-4618-8E09-5FD6F25FBC70")]
    [ComSourceInterfaces("NETDataEngine.IPxServiceEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public partial class FPxProfitAndLossServiceClass : IPxService, FPxProfitAndLossService, IPxServiceEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void Init([In] [MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In] [MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In] [MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        /// <summary>
        /// The request dictionary goes in as an interface pointer, and the result comes back as a
        /// bare IUnknown typed as object, which the caller must cast to the interface it expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        virtual public extern object Request([In] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        virtual public extern object Requery([In] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }
}

/*
 * Gives .NET access to a natively implemented symbol lookup service through COM interop. Its three
 * extern methods are forwarded by the runtime to the COM object named by the Guid attribute. It
 * shares the IPxService interface and the IPxServiceEvents source interface with the profit and
 * loss service class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace NETDataEngine
{

    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("0A50CC21-96EB-11D5-8332-00B0D0663639")]
    [ComSourceInterfaces("NETDataEngine.IPxServiceEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public partial class FPxSymbolLookUpServiceClass : IPxService, FPxSymbolLookUpService, IPxServiceEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        virtual public extern void Init([In] [MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In] [MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In] [MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        /// <summary>
        /// Returns an untyped IUnknown as object, so callers must cast it to the interface they
        /// need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        virtual public extern object Request([In] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        virtual public extern object Requery([In] [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }
}

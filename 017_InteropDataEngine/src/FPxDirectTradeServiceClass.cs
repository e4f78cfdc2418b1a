/*
 * Declares a COM class that new creates through its Guid. Besides Init, Request and Requery, it
 * implements a streaming interface whose calls forward directly to the COM object.
 */
namespace Interop.DataEngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("64D26984-CF96-4EC1-95BF-DF5522A6579A"), ComSourceInterfaces("Interop.DataEngine.IPxDirectTradeServiceEvents\0\0")]
    [ComImport]
    public partial class FPxDirectTradeServiceClass : IPxService, FPxDirectTradeService, IPxDirectTradeServiceEvents_Event, IPxStreamingService
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        /// <summary>
        /// Activate and Deactivate take no arguments. Any state they affect is kept inside the COM
        /// object, and this wrapper holds none.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Activate();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Deactivate();
        /// <summary>
        /// The field list goes as a single BSTR. The COM component defines its format, and nothing
        /// here checks it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SubscribeForFpsFields([In, MarshalAs(UnmanagedType.BStr)] string fields);
    }
}

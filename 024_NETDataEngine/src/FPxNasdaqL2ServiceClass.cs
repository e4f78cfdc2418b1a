/*
 * A runtime callable wrapper for a COM streaming service. The Guid is the CLSID the runtime
 * activates on construction. Because the extern methods have no managed body, every call is
 * marshalled to the COM object. ComSourceInterfaces names the event interface whose callbacks the
 * object raises, and the double null ends that list.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NETDataEngine
{
    [ComImport]
    [Guid("59ACF1C0-957C-11D5-8146-00B0D03B1F64")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("NETDataEngine.IPxNasdaqL2ServiceEvents\0\0")]
    public partial class FPxNasdaqL2ServiceClass : IPxService, FPxNasdaqL2Service, IPxNasdaqL2ServiceEvents_Event, IPxStreamingService
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In][MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In][MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In][MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        /// <summary>
        /// Request and Requery hand back a bare IUnknown typed as object, so the caller has to cast
        /// it to the interface it expects.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Request([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Requery([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Activate();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Deactivate();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SubscribeForFpsFields([In][MarshalAs(UnmanagedType.BStr)] string fields);
    }
}

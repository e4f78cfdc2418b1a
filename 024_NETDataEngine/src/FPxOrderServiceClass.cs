/*
 * A runtime callable wrapper for a COM service that extends the Init, Request and Requery pattern
 * with a time query and a void RequeryAsync. Its callbacks arrive through IPxOrderServiceEvents.
 * Construction activates the COM object by the Guid, and each extern method runs in that object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NETDataEngine
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("NETDataEngine.IPxOrderServiceEvents\0\0")]
    [TypeLibType(2)]
    [Guid("C44C8B47-8049-11D5-95FB-0050DAB76BC5")]
    [ComImport]
    public partial class FPxOrderServiceClass : IPxOrderService, FPxOrderService, IPxOrderServiceEvents_Event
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
        /// Because the object return is marshalled as Struct, the value arrives as a COM VARIANT
        /// and is converted to the matching boxed managed type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetDratefenTime();
        /// <summary>
        /// It takes the same dictionary as Requery but returns no object to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RequeryAsync([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }
}

/*
 * A runtime callable wrapper for a COM class. Creating an instance activates the COM object named
 * by the Guid, and the runtime forwards each extern call to that object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NETDataEngine
{
    [ComImport]
    [Guid("E576CE8F-4A46-40C8-BB06-0A42096228E4")]
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("NETDataEngine.IPxMultiLegQuoteServiceEvents\0\0")]
    public partial class FPxMultiLegQuoteServiceClass : IPxMultiLegQuoteService, FPxMultiLegQuoteService, IPxMultiLegQuoteServiceEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In][MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        /// <summary>
        /// The request's id comes back through an out int rather than as a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Request([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict, out int requestId);
    }
}

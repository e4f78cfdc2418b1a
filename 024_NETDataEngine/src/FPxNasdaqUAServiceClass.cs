/*
 * A runtime callable wrapper for a COM service that gets single values by key and reads or saves
 * whole records as IPxComDictionary objects. It implements no event interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NETDataEngine
{
    /// <summary>
    /// TypeLibType value 2 is the FCanCreate flag. It marks the class as creatable, so the runtime
    /// can activate it by this Guid.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("5F6CA2C5-21E6-4ED3-9B16-A090406420D3")]
    [ComImport]
    [TypeLibType(2)]
    public class FPxNasdaqUAServiceClass : IPxNasdaqUAService, FPxNasdaqUAService
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In][MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In][MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In][MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        /// <summary>
        /// The key is passed in as a null-terminated UTF-16 string (LPWStr). The value returns as a
        /// BSTR, which the marshaller converts to a string and frees.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetItem([In][MarshalAs(UnmanagedType.LPWStr)] string pItemKey, [MarshalAs(UnmanagedType.BStr)] out string pVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReadRecord([MarshalAs(UnmanagedType.Interface)] out IPxComDictionary ppIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveRecord([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveDTUAInformation([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateWealthLabUA([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }
}

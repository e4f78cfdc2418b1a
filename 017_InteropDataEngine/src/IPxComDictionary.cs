/*
 * Declares the COM interface through which managed code reads and edits a native string
 * dictionary: lookups by VARIANT key, enumeration, inserting and erasing string entries,
 * flattening to one string, cloning, and links to parent and root dictionaries. The runtime
 * marshals each call, passing strings in as UTF-16 pointers and returning BSTRs as managed
 * strings.
 */
namespace Interop.DataEngine
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because the interface is IUnknown-based, calls bind by vtable slot in declaration order, so
    /// inserting, removing or reordering members shifts every later slot and calls the wrong native
    /// method; the Guid is the IID requested through QueryInterface.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("7CC5D640-4F0C-4BFA-94F1-81EAA56F4DB4")]
    public interface IPxComDictionary
    {
        [DispId(0x60010000)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Index and the result both travel as VARIANTs, so the key may be any VARIANT-convertible
        /// value.
        /// </summary>
        [DispId(0)]
        object this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        /// <summary>
        /// The custom marshaler wraps the native IEnumVARIANT as an IEnumerator, which lets foreach
        /// walk the dictionary.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_flattened([MarshalAs(UnmanagedType.LPWStr), In] string pPrefix);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_flattened2([MarshalAs(UnmanagedType.LPWStr), In] string pPrefix, [In] bool bURLEncode, [In] bool bIgnoreMissing);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Erase([MarshalAs(UnmanagedType.LPWStr), In] string key);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Insert([MarshalAs(UnmanagedType.LPWStr), In] string key, [MarshalAs(UnmanagedType.LPWStr), In] string value);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPxComDictionary Clone();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Init([MarshalAs(UnmanagedType.LPWStr), In] string szTemplate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetParent([MarshalAs(UnmanagedType.Interface), In] IPxComDictionary pChild);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CopyInto([MarshalAs(UnmanagedType.Interface), In] IPxComDictionary pDestination);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPxComDictionary GetParent();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPxComDictionary GetRoot();
    }
}

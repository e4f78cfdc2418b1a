/*
 * Declares an imported COM interface, bound by its GUID, through which managed code works with a
 * native object that maps string keys to values. The object supports lookup, enumeration, editing,
 * cloning and parent and root links. The interface derives only from IUnknown, so each call goes
 * through a vtable slot taken in declaration order. Members must therefore not be reordered,
 * removed or inserted in the middle. Strings go in as null-terminated wide strings and come back
 * as BSTRs, which the interop marshaler copies into managed strings and frees.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NETDataEngine
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("7CC5D640-4F0C-4BFA-94F1-81EAA56F4DB4")]
    public interface IPxComDictionary
    {
        [DispId(1610678272)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Both the index and the result cross as VARIANTs, so the index may be any value a VARIANT
        /// can hold. DispId 0 marks this as the default member.
        /// </summary>
        [DispId(0)]
        object this[[In, MarshalAs(UnmanagedType.Struct)] object Index]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)] get;
        }

        /// <summary>
        /// The custom marshaler wraps the native IEnumVARIANT in a managed IEnumerator, which lets
        /// managed code iterate the object with foreach.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler,
            MarshalType =
                "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_flattened([In, MarshalAs(UnmanagedType.LPWStr)] string pPrefix);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_flattened2([In, MarshalAs(UnmanagedType.LPWStr)] string pPrefix, [In] bool bURLEncode,
            [In] bool bIgnoreMissing);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Erase([In, MarshalAs(UnmanagedType.LPWStr)] string key);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Insert([In, MarshalAs(UnmanagedType.LPWStr)] string key, [In, MarshalAs(UnmanagedType.LPWStr)] string value);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPxComDictionary Clone();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Init([In, MarshalAs(UnmanagedType.LPWStr)] string szTemplate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetParent([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pChild);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void CopyInto([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pDestination);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPxComDictionary GetParent();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IPxComDictionary GetRoot();
    }
}

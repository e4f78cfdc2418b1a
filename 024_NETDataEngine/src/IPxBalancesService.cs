/*
 * Declares the IUnknown-based COM interface for an unmanaged balances service. Init supplies two
 * connection objects, an engine and a trace sink. Request, Requery and AccountInfo take an
 * IPxComDictionary and return untyped IUnknown results. The setters pass an account number and
 * integer flags. Calls bind by vtable position, so the member order must not change.
 */
namespace NETDataEngine
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("7B54E7A7-05EC-44DD-8533-67F693E54AC7"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IPxBalancesService
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIConnectionShape, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object AccountInfo([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        /// <summary>
        /// Unlike the LPWStr strings in the other interfaces, this account number is marshalled as
        /// a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetAccountNumber([In, MarshalAs(UnmanagedType.BStr)] string strAcctNum);
        /// <summary>
        /// The flag crosses as a plain 32-bit int, so managed callers pass a number, not a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetBalanceToolVisiblity([In] int bIsVisible);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetRapidBalances([In] int bIsRapidBal);
    }
}

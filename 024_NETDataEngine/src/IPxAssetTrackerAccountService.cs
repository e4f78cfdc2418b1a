/*
 * Declares the COM interface, bound by its GUID, through which managed code drives an unmanaged
 * asset-tracker account service. It covers setup with connection, engine and trace objects,
 * adding, updating and deleting accounts and transactions, account and non-quotable security
 * lookups, and quote updates. Because the interface derives only from IUnknown, each call goes
 * through the vtable slot that matches the method's position, so the members must stay in this
 * order.
 */
namespace NETDataEngine
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("0883BEDF-467A-428A-BA3A-23A564326F14"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IPxAssetTrackerAccountService
    {
        /// <summary>
        /// Connection and engine arrive as bare IUnknown pointers, while the trace sink is
        /// marshalled as the typed IPxCTrace interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        [MethodImpl(MethodImplOptions.InternalCall)]
        sbyte AddATAccount([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddATTransaction([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        /// <summary>
        /// The account number is passed as a null-terminated UTF-16 pointer, not as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteATAccount([In, MarshalAs(UnmanagedType.LPWStr)] string pAccountNo);
        /// <summary>
        /// The result comes back as an untyped IUnknown, so callers must cast it to the interface
        /// they expect.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object GetATAccountInformation([In, MarshalAs(UnmanagedType.LPWStr)] string pAccountNo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        sbyte UpdateATAccountInformation([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void QuoteAllPositions();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DeleteATTransaction([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        object GetNonQuotableSecurities([In, MarshalAs(UnmanagedType.LPWStr)] string pAccountNo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateQuote([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }
}

/*
 * Declares three COM-imported classes that bind .NET callers to native services for asset tracker
 * accounts, balances and currency detail. None of the classes has a managed body, so the runtime
 * forwards every call to the native object created from the class's Guid. Each class also names an
 * event source interface, and .NET code subscribes to that object's events through the matching
 * _Event interface. Data crosses mostly as IPxComDictionary arguments and IUnknown results, and
 * each service receives connection objects and a trace sink through Init.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NETDataEngine
{
    [ComSourceInterfaces("NETDataEngine.IPxAssetTrackerAccountServiceEvents\0\0")]
    [Guid("2BA94368-328B-43F2-B15E-85CCEF39F991")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public partial class FPxAssetTrackerAccountServiceClass : IPxAssetTrackerAccountService, FPxAssetTrackerAccountService, IPxAssetTrackerAccountServiceEvents_Event {
        /// <summary>
        /// The connection and engine arguments are marshalled as bare IUnknown pointers, so the
        /// managed side accepts any COM object here without a type check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In][MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In][MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [MarshalAs(UnmanagedType.Interface), In] IPxCTrace pIPxCTrace);
        /// <summary>
        /// The result is a single signed byte passed through as-is from the native call; this
        /// declaration gives it no further meaning.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern sbyte AddATAccount([MarshalAs(UnmanagedType.Interface), In] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddATTransaction([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        /// <summary>
        /// The account number is sent as a null-terminated UTF-16 pointer, unlike the BStr string
        /// taken by SetAccountNumber below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteATAccount([In][MarshalAs(UnmanagedType.LPWStr)] string pAccountNo);
        /// <summary>
        /// The result arrives as an IUnknown-based object, so callers must cast it to the interface
        /// they expect, and a wrong cast throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetATAccountInformation([In][MarshalAs(UnmanagedType.LPWStr)] string pAccountNo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern sbyte UpdateATAccountInformation([MarshalAs(UnmanagedType.Interface), In] IPxComDictionary pIPxCOMDict);
        /// <summary>
        /// This method takes no input, so which positions get quoted depends only on the native
        /// object's own state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void QuoteAllPositions();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteATTransaction([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetNonQuotableSecurities([In][MarshalAs(UnmanagedType.LPWStr)] string pAccountNo);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateQuote([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }

    [ComSourceInterfaces("NETDataEngine.IPxBalancesServiceEvents\0\0")]
    [Guid("A567C0E5-1E96-4A29-AEDE-08D526EEEA1E")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public partial class FPxBalancesServiceClass : IPxBalancesService, FPxBalancesService, IPxBalancesServiceEvents_Event {
        /// <summary>
        /// Unlike the other two Init methods, this one takes an extra connection-shape object
        /// between the connection and the engine, and the arguments must be passed in this order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In][MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In][MarshalAs(UnmanagedType.IUnknown)] object pIConnectionShape, [In][MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In][MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        /// <summary>
        /// Request and Requery share the same dictionary-in, IUnknown-out shape, and nothing in
        /// these declarations tells them apart.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Request([MarshalAs(UnmanagedType.Interface), In] IPxComDictionary pIPxCOMDict);
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Requery([MarshalAs(UnmanagedType.Interface), In] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object AccountInfo([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        /// <summary>
        /// The account number is marshalled as a BSTR, which carries its own length, rather than as
        /// the LPWStr used by the asset tracker methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetAccountNumber([In][MarshalAs(UnmanagedType.BStr)] string strAcctNum);
        /// <summary>
        /// The flag is a 32-bit int rather than a bool, so callers pass an integer directly and no
        /// Boolean conversion takes place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetBalanceToolVisiblity([In] int bIsVisible);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetRapidBalances([In] int bIsRapidBal);
    }

    [ComSourceInterfaces("NETDataEngine.IPxCurrencyDetailServiceEvents\0\0")]
    [Guid("CCB7A71F-1219-489B-8765-587E4CB836AD")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public partial class FPxCurrencyDetailServiceClass : IPxCurrencyDetailService, FPxCurrencyDetailService, IPxCurrencyDetailServiceEvents_Event {
        /// <summary>
        /// This Init has the same three-argument form as the asset tracker Init, without the
        /// connection-shape object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Init([In][MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In][MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In][MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object Request([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        /// <summary>
        /// Like Request above, this returns an IUnknown-based object that callers must cast before
        /// use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object Requery([MarshalAs(UnmanagedType.Interface), In] IPxComDictionary pIPxCOMDict);
    }
}

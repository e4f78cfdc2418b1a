/*
 * Declares the hidden, IUnknown-based COM callback interface through which the unmanaged balances
 * side reports balance-table, real-time, intraday, BDT, multi-margin and quick-balance updates, a
 * browser refresh, and request failures. Each of its nine methods has a delegate type with the
 * same parameter list and marshalling in the IPxBalancesServiceEvents_*EventHandler files. Slots
 * bind by position, so the method order is fixed.
 */
namespace NETDataEngine
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("94FBAB9B-8A8C-4EDA-8AAA-D92CD42A0A8C"), TypeLibType(TypeLibTypeFlags.FHidden), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IPxBalancesServiceEvents
    {
        /// <summary>
        /// The day-trader flag arrives as an int rather than a bool, and both strings are BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BalancesTableUpdate([MarshalAs(UnmanagedType.BStr)] string acctNum, [MarshalAs(UnmanagedType.BStr)] string UpdateSrc, int bIsDayTrader);
        /// <summary>
        /// Real-time data arrives as one dictionary interface rather than as separate string
        /// arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RealTimeBalancesUpdate([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void IntradayAndRealTimeBalancesUpdate([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RefershBrowserBalance();
        /// <summary>
        /// All four values, including the new balance, are delivered as BSTR strings, not as
        /// numbers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BalancesBDTUpdate([MarshalAs(UnmanagedType.BStr)] string acctNum, [MarshalAs(UnmanagedType.BStr)] string AcctType, [MarshalAs(UnmanagedType.BStr)] string DBCol, [MarshalAs(UnmanagedType.BStr)] string NewBalance);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MultiMarginBalanceUpdate([MarshalAs(UnmanagedType.BStr)] string acctNum);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void QuickBalancesUpdate([MarshalAs(UnmanagedType.BStr)] string acctNum);
        /// <summary>
        /// Besides the account, this failure callback passes a string that identifies where the
        /// request came from.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnRTBalancesFailed([MarshalAs(UnmanagedType.BStr)] string acctNum, [MarshalAs(UnmanagedType.BStr)] string bstrRequestFrom);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void QuickBalancesRequestFailed([MarshalAs(UnmanagedType.BStr)] string acctNum);
    }
}

/*
 * Delegate matching the BalancesBDTUpdate callback, passing the account, account type, column name
 * and new balance as BSTR strings.
 */
namespace NETDataEngine
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void IPxBalancesServiceEvents_BalancesBDTUpdateEventHandler([MarshalAs(UnmanagedType.BStr)] string acctNum, [MarshalAs(UnmanagedType.BStr)] string AcctType, [MarshalAs(UnmanagedType.BStr)] string DBCol, [MarshalAs(UnmanagedType.BStr)] string NewBalance);
}

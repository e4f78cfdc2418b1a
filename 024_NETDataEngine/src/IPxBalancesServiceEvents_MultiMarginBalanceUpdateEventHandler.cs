/*
 * Delegate matching MultiMarginBalanceUpdate, receiving only the account number as a BSTR.
 */
namespace NETDataEngine
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void IPxBalancesServiceEvents_MultiMarginBalanceUpdateEventHandler([MarshalAs(UnmanagedType.BStr)] string acctNum);
}

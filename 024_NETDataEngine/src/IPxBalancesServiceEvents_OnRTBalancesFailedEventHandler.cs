/*
 * Delegate matching OnRTBalancesFailed, which receives the account number and request source as
 * BSTR strings.
 */
namespace NETDataEngine
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void IPxBalancesServiceEvents_OnRTBalancesFailedEventHandler([MarshalAs(UnmanagedType.BStr)] string acctNum, [MarshalAs(UnmanagedType.BStr)] string bstrRequestFrom);
}

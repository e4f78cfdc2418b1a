/*
 * Delegate matching QuickBalancesRequestFailed, receiving only the failing account number as a
 * BSTR.
 */
namespace NETDataEngine
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void IPxBalancesServiceEvents_QuickBalancesRequestFailedEventHandler([MarshalAs(UnmanagedType.BStr)] string acctNum);
}

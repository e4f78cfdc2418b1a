/*
 * Delegate matching QuickBalancesUpdate, receiving only the account number as a BSTR string.
 */
namespace NETDataEngine
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void IPxBalancesServiceEvents_QuickBalancesUpdateEventHandler([MarshalAs(UnmanagedType.BStr)] string acctNum);
}

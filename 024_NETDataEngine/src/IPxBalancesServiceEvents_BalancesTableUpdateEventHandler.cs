/*
 * Delegate matching BalancesTableUpdate, in which the day-trader flag stays a 32-bit int.
 */
namespace NETDataEngine
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void IPxBalancesServiceEvents_BalancesTableUpdateEventHandler([MarshalAs(UnmanagedType.BStr)] string acctNum, [MarshalAs(UnmanagedType.BStr)] string UpdateSrc, int bIsDayTrader);
}

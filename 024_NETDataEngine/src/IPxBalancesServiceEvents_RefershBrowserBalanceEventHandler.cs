/*
 * Parameterless delegate matching the RefershBrowserBalance callback, excluded from COM
 * visibility.
 */
namespace NETDataEngine
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void IPxBalancesServiceEvents_RefershBrowserBalanceEventHandler();
}

/*
 * Delegate matching RealTimeBalancesUpdate, which receives the balances as an IPxComDictionary
 * interface.
 */
namespace NETDataEngine
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void IPxBalancesServiceEvents_RealTimeBalancesUpdateEventHandler([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
}

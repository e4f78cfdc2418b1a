/*
 * Delegate matching IntradayAndRealTimeBalancesUpdate, which receives the update as an
 * IPxComDictionary interface.
 */
namespace NETDataEngine
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void IPxBalancesServiceEvents_IntradayAndRealTimeBalancesUpdateEventHandler([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
}

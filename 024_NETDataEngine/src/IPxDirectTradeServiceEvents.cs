/*
 * Declares the callback interface for the direct-trade service, which reports market data for a
 * symbol, ECN data availability, failed requests and an opt-in save. It is imported as a
 * dispatchable dual interface with a fixed GUID, so its member order is fixed. Delegates are
 * declared here only for the two callbacks that take no arguments.
 */
namespace NETDataEngine
{
    /// <summary>
    /// Events:
    /// ECNAvailableData, RequestFailed, AvailableMarketsData, SaveOptIn
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("29B487DD-3D20-4646-8701-70191C1A2648")]
    public interface IPxDirectTradeServiceEvents
    {
        /// <summary>
        /// The symbol arrives as a BSTR converted to a managed string.
        /// </summary>
        void AvailableMarketsData([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string symbol);
        void ECNAvailableData();
        /// <summary>
        /// A failure carries a numeric code, a text description and the symbol it concerns, all
        /// marshaled in that positional order.
        /// </summary>
        void RequestFailed([System.Runtime.InteropServices.InAttribute()] int errorCode, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string description, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string symbol);
        void SaveOptIn();
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IPxDirectTradeServiceEvents_ECNAvailableDataEventHandler();
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IPxDirectTradeServiceEvents_SaveOptInEventHandler();
}

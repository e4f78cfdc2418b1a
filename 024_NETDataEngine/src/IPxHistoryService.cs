/*
 * Declares the imported history service interface. Callers initialise it with a connection, an
 * engine and a trace object, then request, requery or query the status of history data by passing
 * a parameter dictionary. The service can also purge stored history on either side of a boundary
 * value. Query results come back as bare IUnknown objects that callers must cast. The table-update
 * delegate matches the callback in the separate history events interface.
 */
namespace NETDataEngine
{
    /// <summary>
    /// Events:
    /// HistoryTableUpdate
    /// </summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("595408C0-A155-11D5-9661-0001023497C3")]
    [System.Runtime.InteropServices.ComImport()]
    public interface IPxHistoryService
    {
        /// <summary>
        /// The connection and engine are untyped IUnknown pointers; only the trace object is passed
        /// as a typed interface.
        /// </summary>
        void Init([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pIConnection, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pIJetEngine, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] NETDataEngine.IPxCTrace pIPxCTrace);

        /// <summary>
        /// Request, Requery and GetHistoryStatus share one shape: a dictionary goes in, and an
        /// IUnknown comes out as object.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object Request([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] NETDataEngine.IPxComDictionary pIPxCOMDict);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object Requery([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] NETDataEngine.IPxComDictionary pIPxCOMDict);

        /// <summary>
        /// The status is returned as an IUnknown rather than as a typed value, so callers must cast
        /// it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object GetHistoryStatus([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] NETDataEngine.IPxComDictionary pIPxCOMDict);
        
        /// <summary>
        /// UnmanagedType.Struct on an object parameter marshals it as a VARIANT, and ref passes a
        /// pointer to that VARIANT, so any boxed value the VARIANT can hold may be supplied.
        /// </summary>
        void PurgeBefore([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pBefore);
        void PurgeAfter([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pAfter);
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IPxHistoryServiceEvents_HistoryTableUpdateEventHandler();
}

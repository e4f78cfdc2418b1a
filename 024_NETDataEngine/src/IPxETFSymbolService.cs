/*
 * Declares the imported ETF symbol service interface: callers first hand it a connection, an
 * engine and a trace object through Init, then issue Request or Requery with a dictionary of
 * parameters. Both query methods return a bare IUnknown, so callers must cast the result. The
 * delegate declared here matches the table-update callback of the separate events interface.
 */
namespace NETDataEngine
{
    /// <summary>
    /// Events:
    /// ETFSymbolTableUpdate
    /// </summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("5FF108EB-E1C2-49BC-B202-A9A002D72485")]
    [System.Runtime.InteropServices.ComImport()]
    public interface IPxETFSymbolService
    {
        /// <summary>
        /// The connection and engine are passed as untyped IUnknown pointers, while the trace
        /// object is passed as a typed interface pointer.
        /// </summary>
        void Init([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pIConnection, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pIJetEngine, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] NETDataEngine.IPxCTrace pIPxCTrace);

        /// <summary>
        /// The result is marshaled as IUnknown and surfaces as a plain object; its concrete
        /// interface must be obtained by a cast.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object Request([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] NETDataEngine.IPxComDictionary pIPxCOMDict);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object Requery([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] NETDataEngine.IPxComDictionary pIPxCOMDict);
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IPxETFSymbolServiceEvents_ETFSymbolTableUpdateEventHandler();
}

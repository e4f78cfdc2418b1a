/*
 * Declares the imported margin calculation service interface. Init supplies the connection, engine
 * and trace object. Requery returns an IUnknown result for a parameter dictionary, and
 * InvokeCalculator takes a dictionary and returns nothing. Members sit in fixed vtable order under
 * a fixed GUID.
 */
namespace NETDataEngine 
{
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("CFE2861A-F169-443E-90E0-91B3FECB4FDE")]
    public interface IPxMarginCalcService 
    {
  
        #region Members
        /// <summary>
        /// The connection and engine are untyped IUnknown pointers; only the trace object is passed
        /// as a typed interface.
        /// </summary>
        void Init([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pIConnection, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pIJetEngine, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] NETDataEngine.IPxCTrace pIPxCTrace);

        /// <summary>
        /// The result surfaces as a plain object and must be cast to its concrete interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object Requery([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] NETDataEngine.IPxComDictionary pIPxCOMDict);

        /// <summary>
        /// Takes a parameter dictionary and returns nothing, so any outcome does not come back
        /// through this call.
        /// </summary>
        void InvokeCalculator([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] NETDataEngine.IPxComDictionary pIPxCOMDict);

        #endregion
    }
}

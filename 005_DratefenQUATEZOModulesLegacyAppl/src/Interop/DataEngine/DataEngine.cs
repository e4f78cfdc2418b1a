/*
 * Declares managed views of COM types for the data engine, marked as type identifiers so that
 * matching declarations in other assemblies count as the same type. IPxService is an
 * IUnknown-based interface with one Request call that takes a dictionary interface and returns an
 * untyped COM object, and TrackingKey fixes the integer values six tracking keys share with native
 * code.
 */
namespace Interop.DataEngine {
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// IPxService Declaration
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("C44C8B41-8049-11d5-95fb-0050dab76bc5")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxService {
        /// <summary>
        /// The result is marshalled as a bare IUnknown, so callers get an object they must cast to
        /// the interface they need, and that cast performs a COM QueryInterface. Members map to
        /// vtable slots by declaration order, so Request must remain the first member.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object Request([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Interop.DataEngine.IPxComDictionary pIPxCOMDict);
    }
    
    #region Enumerator TrackingKey
    /// <summary>
    /// TrackingKey Enumerator
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifierAttribute("C44C8B31-8049-11D5-95FB-0050DAB76BC5", "Interop.DataEngine.TrackingKey")]
    public enum TrackingKey {
        
        /// <summary>
        /// Enumerator TrackingKey.DT (0).
        /// </summary>
        DT = 0,
        
        /// <summary>
        /// Enumerator TrackingKey.MDT (1).
        /// </summary>
        MDT = 1,
        
        /// <summary>
        /// Enumerator TrackingKey.L2 (2).
        /// </summary>
        L2 = 2,
        
        /// <summary>
        /// Enumerator TrackingKey.TXL (3).
        /// </summary>
        TXL = 3,
        
        /// <summary>
        /// Enumerator TrackingKey.RB (4).
        /// </summary>
        RB = 4,
        
        /// <summary>
        /// Enumerator TrackingKey.TRACK_END (5).
        /// </summary>
        TRACK_END = 5,
    }
    #endregion
}

/*
 * Wraps a creatable COM time and sales component that implements both the generic IPxService
 * members and IPxStreamingService. The same native object therefore answers dictionary requests
 * and also takes Activate, Deactivate and field subscription calls. Every member is forwarded by
 * the runtime to the CLSID's object, and native events arrive through IPxTimeSalesServiceEvents.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.DataEngine
{
  [ComImport, Guid("9999C240-98A3-11D5-9841-00B0D066364A"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Interop.DataEngine.IPxTimeSalesServiceEvents\0\0")]
  public partial class FPxTimeSalesServiceClass : IPxService, FPxTimeSalesService, IPxTimeSalesServiceEvents_Event, IPxStreamingService
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    public virtual extern object Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    public virtual extern object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    /// <summary>
    /// Activate and Deactivate take no arguments and return nothing, so their outcome is visible
    /// only through events or later calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Activate();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Deactivate();
    /// <summary>
    /// The field list is one BSTR rather than an array, so any set of fields has to travel in that
    /// single string.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SubscribeForFpsFields([In, MarshalAs(UnmanagedType.BStr)] string fields);
  }
}

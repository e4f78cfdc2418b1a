/*
 * Wraps a creatable COM tax lot charts component that exposes only Init and Request; unlike every
 * other service wrapper here, it offers no Requery. Request takes an IPxComDictionary and returns
 * an untyped IUnknown, and events arrive through IPxTaxLotChartsServiceEvents.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.DataEngine
{
  [ComImport, ComSourceInterfaces("Interop.DataEngine.IPxTaxLotChartsServiceEvents\0\0"), Guid("EF986689-AF36-4145-A1EE-958ABC774288"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
  public partial class FPxTaxLotChartsServiceClass : IPxTaxLotChartsService, FPxTaxLotChartsService, IPxTaxLotChartsServiceEvents_Event
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    public virtual extern object Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
  }
}

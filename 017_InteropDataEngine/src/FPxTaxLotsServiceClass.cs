/*
 * Wraps a creatable COM tax lots component through the generic IPxService members Init, Request
 * and Requery. This is the same member set as the symbol lookup wrapper, but it raises its own
 * IPxTaxLotsServiceEvents events. Request and Requery take an IPxComDictionary and return an
 * untyped IUnknown that callers cast to the interface they need.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.DataEngine
{
  [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("813FABCE-68EF-4759-95B9-3AF1EB44C492"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Interop.DataEngine.IPxTaxLotsServiceEvents\0\0")]
  public partial class FPxTaxLotsServiceClass : IPxService, FPxTaxLotsService, IPxTaxLotsServiceEvents_Event
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    public virtual extern object Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    public virtual extern object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
    }
}

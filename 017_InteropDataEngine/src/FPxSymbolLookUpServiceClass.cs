/*
 * Wraps a creatable COM symbol lookup component behind the generic IPxService members. Init
 * supplies two untyped COM objects and a trace interface. Request and Requery each take an
 * IPxComDictionary and return an untyped IUnknown the caller must cast. Events come through the
 * shared IPxServiceEvents interface rather than a service-specific one.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.DataEngine
{
  [ComImport, ComSourceInterfaces("Interop.DataEngine.IPxServiceEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("0A50CC21-96EB-11D5-8332-00B0D0663639"), ClassInterface(ClassInterfaceType.None)]
  public partial class FPxSymbolLookUpServiceClass : IPxService, FPxSymbolLookUpService, IPxServiceEvents_Event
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

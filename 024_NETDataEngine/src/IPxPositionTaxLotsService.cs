/*
 * Declares an imported IUnknown-based COM interface whose four methods are called through the
 * vtable in declaration order, so they must not be reordered, and whose failing HRESULTs surface
 * as exceptions.
 */
namespace NETDataEngine {

using System.Runtime.InteropServices;

[Guid("B9F9C162-73D4-48E7-9B88-DA2C7E161B5D")]
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPxPositionTaxLotsService
{
  void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
  [return: MarshalAs(UnmanagedType.IUnknown)]
  object Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
  [return: MarshalAs(UnmanagedType.IUnknown)]
  object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
  /// <summary>
  /// The result dictionary comes back through an out parameter, and the closed-lot flag is passed
  /// as a signed byte.
  /// </summary>
  void GetErrorForAccountsInfo([MarshalAs(UnmanagedType.Interface)] out IPxComDictionary ppDictionary, [In] sbyte IsClosedLot);
}

}

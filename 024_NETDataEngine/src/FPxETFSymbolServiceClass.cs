/*
 * Wraps the creatable COM class for the ETF symbol service, so new creates the object from the
 * class GUID. Init passes it a connection, a pIJetEngine object and a trace sink. Request and
 * Requery each pass a dictionary and return an untyped COM object. Events arrive through the
 * IPxETFSymbolServiceEvents source interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NETDataEngine
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("B2F6C401-4508-4E23-BE41-DDC38EAC868D")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComSourceInterfaces(typeof(IPxETFSymbolServiceEvents))]
	public partial class FPxETFSymbolServiceClass : IPxETFSymbolService, FPxETFSymbolService, IPxETFSymbolServiceEvents_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
	}
}

/*
 * Wraps the creatable COM class for the margin service, with events sent through
 * IPxMarginServiceEvents. Request, Requery and RequestMarginCallHistory share one shape. Each
 * takes an IPxComDictionary and returns the COM result as an untyped IUnknown object, which
 * callers cast to the interface they need.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NETDataEngine
{
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("F2DED63C-CC64-419C-BA31-31FA1325B3DF")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComSourceInterfaces(typeof(IPxMarginServiceEvents))]
	[ComImport]
	public partial class FPxMarginServiceClass : IPxMarginService, FPxMarginService, IPxMarginServiceEvents_Event
	{
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
		/// <summary>
		/// Takes the same dictionary type as Request, and which keys it reads is up to the COM
		/// object.
		/// </summary>
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object RequestMarginCallHistory([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
	}
}

/*
 * Wraps the creatable COM class for the history service and its event interface. GetHistoryStatus,
 * Request and Requery each take an IPxComDictionary and return an untyped IUnknown result.
 * PurgeAfter and PurgeBefore each take a single bound value. The managed side checks no arguments,
 * and a failing HRESULT from the COM object is raised as an exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NETDataEngine
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces(typeof(IPxHistoryServiceEvents))]
	[Guid("AF9B8060-A15A-11D5-9661-0001023497C3")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public partial class FPxHistoryServiceClass : IPxHistoryService, FPxHistoryService, IPxHistoryServiceEvents_Event
	{
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object GetHistoryStatus([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
		/// <summary>
		/// The bound is marshaled as a VARIANT passed by reference, so it can carry any type a
		/// VARIANT holds, and how it is read is left to the COM object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PurgeAfter([In, MarshalAs(UnmanagedType.Struct)] ref object pAfter);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PurgeBefore([In, MarshalAs(UnmanagedType.Struct)] ref object pBefore);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
	}
}

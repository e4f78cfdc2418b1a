/*
 * Wraps a creatable COM class, identified by the class GUID, that implements the service,
 * direct-trade, event and streaming interfaces. Constructing it with new creates the COM object,
 * and each extern method passes its call straight to that object. Request and Requery take an
 * IPxComDictionary and return an untyped COM object. Event subscriptions go through the
 * IPxDirectTradeServiceEvents source interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NETDataEngine
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("64D26984-CF96-4EC1-95BF-DF5522A6579A")]
	[ComSourceInterfaces(typeof(IPxDirectTradeServiceEvents))]
	[ClassInterface(ClassInterfaceType.None)]
	public partial class FPxDirectTradeServiceClass : IPxService, FPxDirectTradeService, IPxDirectTradeServiceEvents_Event, IPxStreamingService
	{
		/// <summary>
		/// The result comes back as a raw IUnknown, so callers cast it to the interface they
		/// expect; a wrong cast throws InvalidCastException.
		/// </summary>
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object Request([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Activate();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Deactivate();
		/// <summary>
		/// The field list is passed as one BSTR, and nothing on the managed side parses or checks
		/// it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SubscribeForFpsFields([In, MarshalAs(UnmanagedType.BStr)] string fields);
	}
}

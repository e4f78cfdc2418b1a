/*
 * Wraps the creatable COM class for the instant-message service. Init supplies the connection, the
 * pIJetEngine object and a trace sink. GetStatus, UpdateCalendar and GetVoipPhoneNumber take enum
 * arguments tagged with ComAliasName, which keeps the type library's alias names, and these enums
 * are passed as their integer values.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NETDataEngine
{
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("E42A2E7B-917C-4173-A672-6E778174A921")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComSourceInterfaces(typeof(IPxInstantMessageServiceEvents))]
	[ComImport]
	public partial class FPxInstantMessageServiceClass : IPxInstantMessageService, FPxInstantMessageService, IPxInstantMessageServiceEvents_Event
	{
		/// <summary>
		/// Returns a signed byte and fills two out values, an unsigned secToNextStatus and a
		/// signed-byte pbIsEntitled, and the COM object writes both.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern sbyte GetStatus([In, ComAliasName("NETDataEngine.CustomerContactType")] CustomerContactType contactType, out uint secToNextStatus, out sbyte pbIsEntitled);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateCalendar([In, ComAliasName("NETDataEngine.CustomerContactType")] CustomerContactType contactType);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
		/// <summary>
		/// Nothing is returned from this call, and callReason crosses to COM as its integer value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetVoipPhoneNumber([In, ComAliasName("NETDataEngine.CustomerContactReason")] CustomerContactReason callReason);
	}
}

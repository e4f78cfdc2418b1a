/*
 * Exposes a COM class, identified by its GUID, as a managed type whose methods have no managed
 * bodies. Each extern InternalCall method is forwarded by the runtime to the COM object, with
 * strings marshaled as BSTR and interface or IUnknown arguments passed as COM pointers. The class
 * also implements the events interface, so managed code can subscribe to the object's source
 * events.
 */
namespace NETDataEngine
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

#pragma warning disable 1591

	[ComImport, Guid("C44C8B44-8049-11D5-95FB-0050DAB76BC5"), TypeLibType((short) 2), ClassInterface((short) 0), ComSourceInterfaces("NETDataEngine.IPxAccountServiceEvents\0\0")]
	public partial class FPxAccountServiceClass : IPxAccountService, FPxAccountService, IPxAccountServiceEvents_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetAccountDisplayColumnName();
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Init([MarshalAs(UnmanagedType.IUnknown), In] object pIConnection, [MarshalAs(UnmanagedType.IUnknown), In] object pIJetEngine, [MarshalAs(UnmanagedType.Interface), In] IPxCTrace pIPxCTrace);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool IsMultiCurrency();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object Request([MarshalAs(UnmanagedType.Interface), In] IPxComDictionary pIPxCOMDict);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object Requery([MarshalAs(UnmanagedType.Interface), In] IPxComDictionary pIPxCOMDict);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetSeedMultiCurrencyAccount([MarshalAs(UnmanagedType.BStr), In] string p_bstrAcct_Num);
	}
}

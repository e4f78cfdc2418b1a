/*
 * Declares managed bindings for COM services that handle multi-leg quotes, margin, orders and the
 * Nasdaq UA data, plus the event interfaces and handler delegates through which those services
 * call back. Every interface is ComImport and IUnknown-based, so the runtime sends each call
 * through the object's vtable, and the attributes decide how each argument crosses the boundary.
 * The services share IPxCTrace and IPxComDictionary as parameter types, and several Init methods
 * take the connection and Jet engine only as opaque IUnknown objects.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NETDataEngine
{
	/// <summary>
	/// The Guid must equal the native interface's IID, or QueryInterface fails and the cast to this
	/// interface throws.
	/// </summary>
	[Guid("DDAA5C9B-6EC2-4B9B-BD68-83CCBE03C87F")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPxMultiLegQuoteService
	{
		/// <summary>
		/// Methods of an IUnknown-based interface map to vtable slots in the order they are
		/// declared, so reordering, inserting or removing a member would send calls to the wrong
		/// native method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Init([In][MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Request([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict, out int requestId);
	}
	
	/// <summary>
	/// The callback interface the multi-leg quote service raises events on; a sink object
	/// implements it.
	/// </summary>
	[Guid("F8A6A6FB-4DB4-4A7C-BEDB-51E3FCF40743")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType((System.Int16)0x10)]
	public interface IPxMultiLegQuoteServiceEvents
	{
		/// <summary>
		/// The update arrives as one BSTR, and the marshaler turns it into a managed string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void MultiLegQuoteUpdate([In][MarshalAs(UnmanagedType.BStr)] string p_sFlatQuoteDictionary);
	}
	
	/// <summary>
	/// Request, Requery and RequestMarginCallHistory return results only as untyped IUnknown
	/// objects, which the caller must cast to the interface it expects.
	/// </summary>
	[Guid("BA431BF8-ACE2-44B2-9D0C-110A850098DF")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPxMarginService
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Init([In][MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In][MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In][MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
		/// <summary>
		/// The return value is marshalled as an IUnknown pointer and wrapped in a runtime-callable
		/// wrapper, so it has no more specific static type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)] 
		object Request([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)] 
		object Requery([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)] 
		object RequestMarginCallHistory([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
	}
	
	/// <summary>
	/// The delegate copies the parameter list of IPxOrderServiceEvents.OrdersAsyncUpdate, so the
	/// two must change together; ComVisible(false) keeps it out of any exported type library.
	/// </summary>
	[ComVisible(false)]
	public delegate void IPxOrderServiceEvents_OrdersAsyncUpdateEventHandler([In][MarshalAs(UnmanagedType.IUnknown)] object pIRecordSet, [In] Int32 lastOpensCount, [In] Int32 lastFillsCount, [In] Int32 lastPartialsCount, [In] Int32 lastVerifiedCancelsCount, [In] Int32 bIsError, [In] Int32 bCancelableOrderPresent, [In] Int32 bIsPrivateUpdate, [In] Int32 bRequestQuotes, [In] Int32 bRestoreGrid);
	
	[Guid("4D3CC5A1-90BA-11D5-9607-0050DAB76BC5")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPxOrderService
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Init([In][MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In][MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In][MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)] 
		object Request([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)] 
		object Requery([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
		/// <summary>
		/// UnmanagedType.Struct on an object return means the native side returns a VARIANT, which
		/// is unpacked into whatever boxed managed value it holds.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)] 
		object GetDratefenTime();
		/// <summary>
		/// Unlike Requery, this returns nothing, so no result comes back from this call itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RequeryAsync([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
	}
	
	[Guid("43296696-1F1C-49F9-9A8E-7F07B6B35C30")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPxNasdaqUAService
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Init([In][MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In][MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In][MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
		/// <summary>
		/// The key goes in as a null-terminated UTF-16 pointer, and the value comes back as a BSTR
		/// that the marshaler copies into a string and frees.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetItem([In][MarshalAs(UnmanagedType.LPWStr)] string pItemKey, [MarshalAs(UnmanagedType.BStr)] out string pVal);
		/// <summary>
		/// The dictionary is allocated by the native side and handed out through the out parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ReadRecord([MarshalAs(UnmanagedType.Interface)] out IPxComDictionary ppIPxCOMDict);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SaveRecord([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SaveDTUAInformation([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UpdateWealthLabUA([In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
	}
	
	[ComVisible(false)]
	public delegate void IPxNasdaqL2ServiceEvents_ReadyToStreamEventHandler();
	
	/// <summary>
	/// The handler returns the window handle through the out parameter as a 32-bit integer.
	/// </summary>
	[ComVisible(false)]
	public delegate void IPxNasdaqL2ServiceEvents_GetHwndEventHandler(out Int32 hwnd);
	
	[Guid("C77703D0-971B-11D5-A890-0060B0C13141")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType((System.Int16)0x10)]
	public interface IPxOrderServiceEvents
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OrdersTableUpdate([In][MarshalAs(UnmanagedType.BStr)] string sAcctList);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OrdersExecutionTableUpdate([In][MarshalAs(UnmanagedType.BStr)] string sAcctList);
		/// <summary>
		/// The count and b-prefixed arguments all travel as 32-bit integers, not as marshalled
		/// booleans.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OrdersAsyncUpdate([In][MarshalAs(UnmanagedType.IUnknown)] object pIRecordSet, [In] System.Int32 lastOpensCount, [In] System.Int32 lastFillsCount, [In] System.Int32 lastPartialsCount, [In] System.Int32 lastVerifiedCancelsCount, [In] System.Int32 bIsError, [In] System.Int32 bCancelableOrderPresent, [In] System.Int32 bIsPrivateUpdate, [In] System.Int32 bRequestQuotes, [In] System.Int32 bRestoreGrid);
	}
	
	/// <summary>
	/// ComAliasName only records the type-library name of the parameter type; it does not change
	/// how the value is marshalled.
	/// </summary>
	[ComVisible(false)]
	public delegate void IPxMetricsServiceEvents_MetricsServiceUpdateEventHandler([In][ComAliasName("NETDataEngine.MetricsNotify")] MetricsNotify ehint);
	
	[Guid("48BE7703-F340-4DC2-88CE-06DC650A0853")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType((System.Int16)0x10)]
	public interface IPxMetricsServiceEvents
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void MetricsServiceUpdate([ComAliasName("NETDataEngine.MetricsNotify")][In] MetricsNotify ehint);
	}
	
	[Guid("D8D1C5D6-1FAD-46DA-B3D6-BA9CCF50B907")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[TypeLibType((System.Int16)0x10)]
	public interface IPxPortfolioServiceEvents
	{
		/// <summary>
		/// The hint value goes by value, and the account number goes as a BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PortfolioServiceUpdate([In][ComAliasName("NETDataEngine.PortfolioNotify")] PortfolioNotify ehint, [In][MarshalAs(UnmanagedType.BStr)] string acctNum);
	}
}

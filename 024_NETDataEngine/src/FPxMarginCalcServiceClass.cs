/*
 * Wraps the creatable COM class for the margin calculator service. Init passes the connection, the
 * pIJetEngine object and a trace sink. Requery returns an untyped IUnknown for a dictionary, while
 * InvokeCalculator takes a dictionary and returns nothing to its caller.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NETDataEngine
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComSourceInterfaces(typeof(IPxMarginCalcServiceEvents))]
	[ComImport]
	[Guid("935C884D-EC5B-40D9-8243-C28F8340D1CC")]
	public partial class FPxMarginCalcServiceClass : IPxMarginCalcService, FPxMarginCalcService, IPxMarginCalcServiceEvents_Event
	{
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object Requery([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InvokeCalculator([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
	}
}

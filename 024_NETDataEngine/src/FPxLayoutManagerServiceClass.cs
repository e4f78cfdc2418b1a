/*
 * Wraps the creatable COM class for the layout manager service. GetLayouts and GetLayoutComponents
 * read layouts, the delete methods remove them by layout ID, and the save methods store them from
 * IPxComDictionary arguments. SaveLayouts and SaveLayoutComponents return a BSTR string.
 * GetWindowSizes takes an szSQL string and returns its record set through an out parameter.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NETDataEngine
{
	/// <summary>
	/// Unlike the other service wrappers here, this class has no ComSourceInterfaces attribute and
	/// is not partial, so it exposes no COM events.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("F4258C01-C00D-11D5-8157-00B0D03B1F6C")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class FPxLayoutManagerServiceClass : IPxLayoutManagerService, FPxLayoutManagerService
	{
		/// <summary>
		/// Returns an untyped IUnknown, which callers cast to the interface the COM object
		/// provides.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object GetLayouts();
		[return: MarshalAs(UnmanagedType.IUnknown)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern object GetLayoutComponents([In, MarshalAs(UnmanagedType.BStr)] string szLayoutID);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Init([In, MarshalAs(UnmanagedType.IUnknown)] object pIConnection, [In, MarshalAs(UnmanagedType.IUnknown)] object pIJetEngine, [In, MarshalAs(UnmanagedType.Interface)] IPxCTrace pIPxCTrace);
		/// <summary>
		/// Deletes by layout ID, and DeleteLayoutComponents takes the same ID. Nothing here ties
		/// the two calls together, so callers decide whether to call both.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DeleteLayout([In, MarshalAs(UnmanagedType.BStr)] string szLayoutID);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SaveLayoutSeed([In, MarshalAs(UnmanagedType.BStr)] string szLayoutID, [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pSeedDictionary);
		/// <summary>
		/// The BSTR result is converted to a managed string, and its content comes from the COM
		/// object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string SaveLayouts([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DeleteLayoutComponents([In, MarshalAs(UnmanagedType.BStr)] string szLayoutID);
		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern string SaveLayoutComponents([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateOrderPostion([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
		/// <summary>
		/// The dictionary comes first and the ID second here, the reverse of SaveLayoutSeed, which
		/// takes the ID first.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SaveLayoutComponentSeed([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pSeedDictionary, [In, MarshalAs(UnmanagedType.BStr)] string szID);
		/// <summary>
		/// The record set comes back through an out parameter as IUnknown rather than as a return
		/// value, and szSQL is passed on as a BSTR without any check here.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetWindowSizes([In, MarshalAs(UnmanagedType.BStr)] string szSQL, [MarshalAs(UnmanagedType.IUnknown)] out object ppRecordSet);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SaveMDIFrameSize([In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pIPxCOMDict);
	}
}

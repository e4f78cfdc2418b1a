/*
 * Declares a hidden COM interface, called by IUnknown vtable slot order, whose Init takes an
 * application container and whose other members open trade tools, load settings, update a trade
 * quantity held in a dictionary, and report a default-ticket flag.
 */
namespace Interop.SelbeVex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("2335B67A-45A9-4A08-BB9B-A28BC2BA3417"), TypeLibType(TypeLibTypeFlags.FHidden), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPxTradeUtil
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Init([MarshalAs(UnmanagedType.Interface), In] IPxApplicationContainer IPxApplicationContainer);
        /// <summary>
        /// The last two parameters are optional and default to CONTEXT_DEFAULT and a zero window
        /// handle, so a caller may stop after bPreFill.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ActivateTradeTool([MarshalAs(UnmanagedType.BStr), In] string bszToolID, [In] short nTab, [MarshalAs(UnmanagedType.Interface), In] IPxComDictionary pDictionary, [In] bool bInNewWindow, [In] bool bPreFill, [In, ComAliasName("Interop.SelbeVex.CallerContext")] CallerContext Context = CallerContext.CONTEXT_DEFAULT, [In] int lhWndTool = 0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void LoadSettings();
        /// <summary>
        /// The dictionary is passed by reference in both directions, so the native side may hand
        /// back a different dictionary object from the one it received.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateTradeQuantity([MarshalAs(UnmanagedType.Interface), In, Out] ref IPxComDictionary pDictionary, [In, ComAliasName("Interop.SelbeVex.CallerContext")] CallerContext Context = CallerContext.CONTEXT_DEFAULT);
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsDTDefaultTicket();
    }
}

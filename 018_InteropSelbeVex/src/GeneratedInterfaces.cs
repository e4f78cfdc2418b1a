// The event interface ISelbeVexEvents, read from its sink helper (IID from its provider's Init).
using System;
using System.Runtime.InteropServices;

namespace Interop.SelbeVex
{
    /// <summary>
    /// InterfaceIsIUnknown means the source calls these methods through the vtable in the order
    /// declared here, not by dispatch IDs, so reordering, adding or removing a method moves every
    /// later call onto the wrong method.
    /// </summary>
    [ComImport, Guid("F2E3D4BA-F3DC-48AF-9A93-C57203287262"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface ISelbeVexEvents
    {
        void ActivateTool([In, MarshalAs(UnmanagedType.BStr)] string bszToolID, [In] short nTab, [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pDictionary, [In] bool bInNewWindow, [In] int lhWndTool);
        void WindowSeedChanged([In] int hWnd, [In, MarshalAs(UnmanagedType.BStr)] string windowTitle, [In, MarshalAs(UnmanagedType.BStr)] string seedString);
        /// <summary>
        /// With no MarshalAs, a bool in a COM interface method marshals as VARIANT_BOOL.
        /// </summary>
        void WindowLinkChanged([In] int hWnd, [In] bool isLinked);
        void WindowDataChanged([In] int hWnd, [In, MarshalAs(UnmanagedType.BStr)] string windowTitle);
        void DisplayTradingRisks();
        void ClosePortfolioView();
        void RbSpecialEvent([In] int hWnd, [In] int id, [In, MarshalAs(UnmanagedType.BStr)] string bszPayload);
    }
}

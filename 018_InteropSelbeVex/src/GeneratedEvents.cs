// Event delegates and the _Event interfaces of the event interfaces, one delegate per event method.
using System;
using System.Runtime.InteropServices;

namespace Interop.SelbeVex
{
    /// <summary>
    /// Each delegate repeats the parameters and marshaling of the ISelbeVexEvents method of the
    /// same name, so a handler receives the values exactly as the source passes them;
    /// ComVisible(false) keeps the delegates out of what COM sees.
    /// </summary>
    [ComVisible(false)] public delegate void ISelbeVexEvents_ActivateToolEventHandler([In, MarshalAs(UnmanagedType.BStr)] string bszToolID, [In] short nTab, [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pDictionary, [In] bool bInNewWindow, [In] int lhWndTool);
    [ComVisible(false)] public delegate void ISelbeVexEvents_WindowSeedChangedEventHandler([In] int hWnd, [In, MarshalAs(UnmanagedType.BStr)] string windowTitle, [In, MarshalAs(UnmanagedType.BStr)] string seedString);
    [ComVisible(false)] public delegate void ISelbeVexEvents_WindowDataChangedEventHandler([In] int hWnd, [In, MarshalAs(UnmanagedType.BStr)] string windowTitle);
    [ComVisible(false)] public delegate void ISelbeVexEvents_RbSpecialEventEventHandler([In] int hWnd, [In] int id, [In, MarshalAs(UnmanagedType.BStr)] string bszPayload);

    /// <summary>
    /// ComEventInterface ties this interface to the source interface ISelbeVexEvents and to
    /// ISelbeVexEvents_EventProvider; adding a handler to one of these events on a COM object makes
    /// the runtime create that provider to carry the subscription.
    /// </summary>
    [ComEventInterface(typeof(ISelbeVexEvents), typeof(ISelbeVexEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface ISelbeVexEvents_Event
    {
        event ISelbeVexEvents_ActivateToolEventHandler ActivateTool;
        event ISelbeVexEvents_WindowSeedChangedEventHandler WindowSeedChanged;
        event ISelbeVexEvents_WindowLinkChangedEventHandler WindowLinkChanged;
        event ISelbeVexEvents_WindowDataChangedEventHandler WindowDataChanged;
        event ISelbeVexEvents_DisplayTradingRisksEventHandler DisplayTradingRisks;
        event ISelbeVexEvents_ClosePortfolioViewEventHandler ClosePortfolioView;
        event ISelbeVexEvents_RbSpecialEventEventHandler RbSpecialEvent;
    }
}

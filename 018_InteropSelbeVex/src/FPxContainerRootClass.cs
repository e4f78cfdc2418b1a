/*
 * Wraps a COM coclass that hosts tools, dialogs, reports, printing and session notifications.
 * Managed code creates it with new, and the runtime creates the COM object registered under the
 * class GUID. Every method is an extern stub, and the runtime forwards each call to the matching
 * interface slot on that COM object. No managed state is kept, so any needed call order, and
 * everything the tools share, is enforced by the COM object rather than here. Results come back
 * through out parameters, and a failing HRESULT surfaces as an exception because no method uses
 * PreserveSig.
 */
namespace Interop.SelbeVex
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// FCanCreate with ComImport and the Guid makes new FPxContainerRootClass() create the COM
    /// object for this CLSID, and construction throws a COMException if that class is not
    /// registered. ClassInterfaceType.None means no class interface is generated, so callers reach
    /// the members through the three listed interfaces. The ComSourceInterfaces string is a
    /// null-separated list ended by a double null, and here it names the single event interface
    /// ISelbeVexEvents.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("AD978A90-EEB3-46CC-BF84-9836C72F76E5")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Interop.SelbeVex.ISelbeVexEvents\0\0")]
    [ComImport]
    public class FPxContainerRootClass : IPxApplicationContainerEx, FPxContainerRoot, IPxDataEngineEvents
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ActivateTool([In, MarshalAs(UnmanagedType.BStr)] string bszToolID, [In] short nTab, [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pDictionary, [In] bool bInNewWindow, [In] int lhWndTool = 0);
        /// <summary>
        /// ActivateTool above gives lhWndTool a default of 0, so callers that omit it pass 0
        /// across. GetIsToolActive returns its flag as an sbyte rather than a bool, so callers
        /// compare it with zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetIsToolActive([In, MarshalAs(UnmanagedType.BStr)] string bszToolID, out sbyte pbIsActive);
        /// <summary>
        /// The label arrives as a BSTR, which the marshaler copies into a managed string.
        /// GetToolPictureFromID below returns the picture as a plain int, not as an object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetToolLabelFromID([In, MarshalAs(UnmanagedType.BStr)] string bstrToolID, [MarshalAs(UnmanagedType.BStr)] out string pbstrToolLabel);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetToolPictureFromID([In, MarshalAs(UnmanagedType.BStr)] string bstrToolID, out int pPicture);
        /// <summary>
        /// UpdateToolDisplayStyle and UpdateToolOrder pass nothing. All of their effect lives
        /// inside the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateToolDisplayStyle();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateToolOrder();
        /// <summary>
        /// UpdateLayoutOrder takes a single flag, bPrefsOnly, as its only input.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateLayoutOrder([In] bool bPrefsOnly);
        /// <summary>
        /// All layout names travel in one BSTR. How they are separated is decided by the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteLayouts([In, MarshalAs(UnmanagedType.BStr)] string bstrLayoutNames);
        /// <summary>
        /// CanAccept takes the same tool ID, short index and dictionary shape as ActivateTool, but
        /// it returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CanAccept([In, MarshalAs(UnmanagedType.BStr)] string bszToolID, [In] short nIndex, [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pDictionary);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateSeedDictionary([In, MarshalAs(UnmanagedType.BStr)] string bszSourceToolID, [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pDictionary);
        /// <summary>
        /// GetDataEngine, GetCTrace and GetSeedDictionary each return an interface pointer wrapped
        /// in a runtime callable wrapper. The COM object stays referenced until that wrapper is
        /// released or collected.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetDataEngine([MarshalAs(UnmanagedType.Interface)] out IPxDataEngine ppDataEngine);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetCTrace([MarshalAs(UnmanagedType.Interface)] out IPxCTrace ppCTrace);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSeedDictionary([MarshalAs(UnmanagedType.Interface)] out IPxComDictionary ppSeedDictionary);
        /// <summary>
        /// Color scheme, font size and display name are all exchanged as strings through Get/Set
        /// pairs, including the font size.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetColorScheme([MarshalAs(UnmanagedType.BStr)] out string pvtColorScheme);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetColorScheme([In, MarshalAs(UnmanagedType.BStr)] string vtColorScheme);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetFontSize([MarshalAs(UnmanagedType.BStr)] out string pvtFontSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFontSize([In, MarshalAs(UnmanagedType.BStr)] string vtFontSize);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetDisplayName([MarshalAs(UnmanagedType.BStr)] out string pvtDisplayName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDisplayName([In, MarshalAs(UnmanagedType.BStr)] string vtDisplayName);
        /// <summary>
        /// EnableExportMenuItem takes a plain int. EnableCSVExportMenuItems takes the ExportCSV
        /// enum, which is marshaled as its underlying integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnableExportMenuItem([In] int vtEnable);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnableCSVExportMenuItems([In, ComAliasName("Interop.SelbeVex.ExportCSV")] ExportCSV nEnable);
        /// <summary>
        /// The PrintHelper variants share the first three flags and the report, passed as IUnknown.
        /// Each later variant adds parameters: PrintHelper2 adds a second report for CSV export,
        /// and PrintHelper3 adds the visible column names and their order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PrintHelper([In] bool bPrintPreview, [In] bool bShowPageLayout, [In] bool bShowPrinterDialog, [In, MarshalAs(UnmanagedType.IUnknown)] object report, [In, MarshalAs(UnmanagedType.BStr)] string outputFileName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PrintHelper2([In] bool bPrintPreview, [In] bool bShowPageLayout, [In] bool bShowPrinterDialog, [In, MarshalAs(UnmanagedType.IUnknown)] object report, [In, MarshalAs(UnmanagedType.IUnknown)] object reportForCSVExport, [In, MarshalAs(UnmanagedType.BStr)] string outputFileName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PrintHelper3([In] bool bPrintPreview, [In] bool bShowPageLayout, [In] bool bShowPrinterDialog, [In, MarshalAs(UnmanagedType.IUnknown)] object report, [In, MarshalAs(UnmanagedType.IUnknown)] object reportForCSVExport, [In, MarshalAs(UnmanagedType.BStr)] string outputFileName, [In, MarshalAs(UnmanagedType.BStr)] string visibleColNamesAndOrder);
        /// <summary>
        /// PrintHelper4 adds a column-width area and flags for prompting for a file and showing a
        /// progress dialog. It also carries a yes-to-all flag in through inYesAll and back out
        /// through outYesAll.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PrintHelper4([In] bool bPrintPreview, [In] bool bShowPageLayout, [In] bool bShowPrinterDialog, [In, MarshalAs(UnmanagedType.IUnknown)] object report, [In, MarshalAs(UnmanagedType.IUnknown)] object reportForCSVExport, [In, MarshalAs(UnmanagedType.BStr)] string outputFileName, [In, MarshalAs(UnmanagedType.BStr)] string visibleColNamesAndOrder, [In] int areaForColumnWidth, [In] bool promptForFile, [In] bool displayCRProgressDlg, [In] bool inYesAll, out bool outYesAll);
        /// <summary>
        /// EnablePrintMenuItem and EnablePrintPreviewMenuItem take an int enable value, like
        /// EnableExportMenuItem.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnablePrintMenuItem([In] int vtEnable);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnablePrintPreviewMenuItem([In] int vtEnable);
        /// <summary>
        /// UnmanagedType.Struct marshals vtSeed as a VARIANT. The result comes back as a bare
        /// IUnknown object, which the caller must cast to the interface it needs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSeedRecordSet([In, MarshalAs(UnmanagedType.BStr)] string bszToolID, [In, MarshalAs(UnmanagedType.Struct)] object vtSeed, [MarshalAs(UnmanagedType.IUnknown)] out object ppUnknown);
        /// <summary>
        /// DisplayHelpTopic pairs a tool ID and a topic ID with the same dictionary type that the
        /// tool-activation methods use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DisplayHelpTopic([In, MarshalAs(UnmanagedType.BStr)] string bszToolID, [In, MarshalAs(UnmanagedType.BStr)] string bszTopicID, [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pDictionary);
        /// <summary>
        /// The report is passed as IUnknown, as in the PrintHelper family.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LaunchPrintPreview([In, MarshalAs(UnmanagedType.IUnknown)] object report);
        /// <summary>
        /// ApplyColumnPrefs applies a column list to a report and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ApplyColumnPrefs([In, MarshalAs(UnmanagedType.IUnknown)] object report, [In, MarshalAs(UnmanagedType.BStr)] string bszColumnList);
        /// <summary>
        /// ApplyColumnPrefs2 also returns visibleColNamesAndOrder. That string has the same name
        /// and type as the input parameter of PrintHelper3 and PrintHelper4.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ApplyColumnPrefs2([In, MarshalAs(UnmanagedType.IUnknown)] object report, [In, MarshalAs(UnmanagedType.BStr)] string bszColumnList, [MarshalAs(UnmanagedType.BStr)] out string visibleColNamesAndOrder);
        /// <summary>
        /// Reports selects its target by tool ID, report-type string and tab index, using the same
        /// short tab type as ActivateTool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Reports([In, MarshalAs(UnmanagedType.BStr)] string bszToolID, [In, MarshalAs(UnmanagedType.BStr)] string bszReportType, [In] short nTab);
        /// <summary>
        /// GetDatabaseName, GetPassword and GetSSN return BSTRs. The marshaler copies each one into
        /// a managed string and frees the native copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetDatabaseName([MarshalAs(UnmanagedType.BStr)] out string pvtDatabaseName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPassword([MarshalAs(UnmanagedType.BStr)] out string pvtPassword);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSSN([MarshalAs(UnmanagedType.BStr)] out string pvtSSN);
        /// <summary>
        /// The zombie flag arrives as an int, whereas GetIsToolActive uses an sbyte for its flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetZombieState(out int pbZombie);
        /// <summary>
        /// The ExportMenus enum comes back as its underlying integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLastSelectedExportMenu([ComAliasName("Interop.SelbeVex.ExportMenus")] out ExportMenus plastSelectedExportMenu);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetLastExportPath([MarshalAs(UnmanagedType.BStr)] out string pExportPath);
        /// <summary>
        /// PurgeAlertSound, ExitApplicationAsync and InvokeWealthLab take no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PurgeAlertSound();
        /// <summary>
        /// LPWStr passes a null-terminated UTF-16 pointer instead of a BSTR. That is also the
        /// convention for the three InvokeISpreadsPro arguments below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WakeApplicationAsync([In, MarshalAs(UnmanagedType.LPWStr)] string userContext);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExitApplicationAsync();
        /// <summary>
        /// The target, symbol and expiration are three separate wide strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InvokeISpreadsPro([In, MarshalAs(UnmanagedType.LPWStr)] string wsTarget, [In, MarshalAs(UnmanagedType.LPWStr)] string wsSymbol, [In, MarshalAs(UnmanagedType.LPWStr)] string wsExpiration);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InvokeWealthLab();
        /// <summary>
        /// The show flag is an int, not a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ShowISpreadsProHelpMenu([In] int bShow);
        /// <summary>
        /// Only IsEligibleforISpreadPro returns a level, as a PxIspEntitlementLevel enum. The other
        /// IsEligible methods have no out parameter, so the only failure signal they can give is an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsEligibleforISpreadPro([ComAliasName("Interop.SelbeVex.PxIspEntitlementLevel")] out PxIspEntitlementLevel ispEntitlementLevel);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsEligibleForInstantMessage();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsEligibleForVoip();
        /// <summary>
        /// These Show methods take the container interface explicitly instead of using this object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ShowOptionCalendar([MarshalAs(UnmanagedType.Interface)] IPxApplicationContainer pApplicationContainer);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ShowETFProspectus([MarshalAs(UnmanagedType.Interface)] IPxApplicationContainer pApplicationContainer, [MarshalAs(UnmanagedType.Interface)] IPxComDictionary pDictionary);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ShowBalanceHelp([MarshalAs(UnmanagedType.Interface)] IPxApplicationContainer pApplicationContainer, [MarshalAs(UnmanagedType.BStr)] string bszLinkName);
        /// <summary>
        /// The floating-mode flag returns as a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsQUATEZOInFloatingMode(out bool pbFloatingMode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetAppContainerForBrowserFrame([MarshalAs(UnmanagedType.Interface)] IPxApplicationContainer pApplicationContainer);
        /// <summary>
        /// SetMultiCurrencyAccountInfo takes no input. Its Get counterpart returns a dictionary
        /// together with an sbyte result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetMultiCurrencyAccountInfo();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetMultiCurrencyAccountInfo([MarshalAs(UnmanagedType.Interface)] out IPxComDictionary ppDictionary, out sbyte result);
        /// <summary>
        /// GetDefaultTradeAccountInfo returns its data only as a dictionary.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetDefaultTradeAccountInfo([MarshalAs(UnmanagedType.Interface)] out IPxComDictionary ppDictionary);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsEligibleforWealthLab();
        /// <summary>
        /// Menu item visibility is read, and toolbar visibility set, by tool ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetMenuItemVisible([In, MarshalAs(UnmanagedType.BStr)] string bszToolID, out bool pbMenuItem);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetToolBarVisible([In, MarshalAs(UnmanagedType.BStr)] string bszToolID, [In] bool bVisible);
        /// <summary>
        /// ppDisp is marked both In and Out, so the callee may replace the IDispatch object and the
        /// new one is copied back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ShowImPopup([In] bool bIsActive, [In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object ppDisp);
        /// <summary>
        /// ShowBroswerFramePopup takes ppDisp by reference but marks it In only.
        /// ShowTradeErrorBroswerPopup below does the same.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ShowBroswerFramePopup([In, MarshalAs(UnmanagedType.IDispatch)] ref object ppDisp);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CloseBroswerFramePopup();
        /// <summary>
        /// GetTradeUtil returns another wrapped interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetTradeUtil([MarshalAs(UnmanagedType.Interface)] out IPxTradeUtil ppTradeUtil);
        /// <summary>
        /// The main frame window handle travels as a 32-bit int. SetMainFrameWHWnd below is its
        /// setter, with different capitalization.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetMainFrameWHWND(out int plMainFrameWHWND);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ShowTradeErrorBroswerPopup([In, MarshalAs(UnmanagedType.IDispatch)] ref object ppDisp);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CloseTradeErrorBroswerPopup();
        /// <summary>
        /// DisplayTradingRisks and ClosePortfolioView take no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DisplayTradingRisks();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClosePortfolioView();
        /// <summary>
        /// RbSpecialEvent carries a window handle, a numeric id and a BSTR payload.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RbSpecialEvent([In] int hWnd, [In] int id, [In, MarshalAs(UnmanagedType.BStr)] string bszPayload);
        /// <summary>
        /// ActivateToolEx adds bLinked and a parent handle to ActivateTool's inputs. It returns the
        /// tool window handle through phWndTool instead of taking it as an input.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ActivateToolEx([In, MarshalAs(UnmanagedType.BStr)] string bszToolID, [In] short nTab, [In, MarshalAs(UnmanagedType.Interface)] IPxComDictionary pDictionary, [In] bool bInNewWindow, [In] bool bLinked, [In] int parentHWND, out int phWndTool);
        /// <summary>
        /// DeactivateTool takes a window handle of the same int width that ActivateToolEx returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeactivateTool([In] int hWnd);
        /// <summary>
        /// ActivateDialog returns a window handle. DeactivateDialog, OnDialogOK and OnDialogCancel
        /// identify the dialog by iDialogId instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ActivateDialog([In] int parentHWND, [In] int iDialogId, [In] int iPageId, out int phWndTool);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeactivateDialog([In] int iDialogId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnDialogOK([In] int iDialogId);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnDialogCancel([In] int iDialogId);
        /// <summary>
        /// OnUserDbOpened and OnUserDbClosed take no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnUserDbOpened();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnUserDbClosed();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetMainFrameWHWnd([In] int parentHWND);
        /// <summary>
        /// CanClose is the only method here that returns a value directly rather than through an
        /// out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CanClose([In] int parentHWND);
        /// <summary>
        /// GetFTrace returns IPxTrace, while GetCTrace returns IPxCTrace.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetFTrace([MarshalAs(UnmanagedType.Interface)] out IPxTrace ppFTrace);
        /// <summary>
        /// The seed values for LaunchOTP travel in a single BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LaunchOTP([MarshalAs(UnmanagedType.BStr)] string seedValues);
        /// <summary>
        /// SyncDatabase takes the source and target database names, each paired with its own
        /// password string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SyncDatabase([MarshalAs(UnmanagedType.BStr)] string szSourceDatabase, [MarshalAs(UnmanagedType.BStr)] string szSourcePassword, [MarshalAs(UnmanagedType.BStr)] string szTargetDatabase, [MarshalAs(UnmanagedType.BStr)] string szTargetPassword);
        /// <summary>
        /// CheckListOfIndicesTradeAndWatchlist, QuoteAllATPositions and CheckStrikePrice take no
        /// arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CheckListOfIndicesTradeAndWatchlist();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void QuoteAllATPositions();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CheckStrikePrice();
        /// <summary>
        /// The token returns as a BSTR copied into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSecurityToken([MarshalAs(UnmanagedType.BStr)] out string securityToken);
        /// <summary>
        /// The LoginStatusCodes enum is passed as its underlying integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoginComplete([In, ComAliasName("Interop.SelbeVex.LoginStatusCodes")] LoginStatusCodes loginStatusCode);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LineDropped();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CredentialsTimedout();
        /// <summary>
        /// RequestStarted carries a priority and a request string. RequestComplete reports the same
        /// priority along with a count of outstanding requests.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RequestStarted([In] int lPriority, [In, MarshalAs(UnmanagedType.BStr)] string bszRequest);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RequestComplete([In] int lPriority, [In] int lOutstandingRequests);
        /// <summary>
        /// bDisconnected is an int flag, not a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LogoutComplete([In] int bDisconnected);
        /// <summary>
        /// ConfigurationReceived takes an int. LoginRequired below takes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConfigurationReceived([In] int lConfigReceived);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoginRequired();
    }
}

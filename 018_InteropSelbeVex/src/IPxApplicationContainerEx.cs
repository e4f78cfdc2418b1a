/*
 * Declares a COM interface that managed code uses to call into a native application host: it opens
 * and closes tools and dialogs, reads and writes display settings, drives printing and export, and
 * hands out related native objects. There is no managed body here; every member is a vtable call
 * that the runtime's COM interop layer marshals to the native object. A caller gets the interface
 * by casting a COM object, and each call converts its arguments as the attributes direct. Because
 * no method sets PreserveSig, a failing HRESULT is raised as an exception instead of being
 * returned, so results arrive only through out parameters or CanClose's return value.
 */
namespace Interop.SelbeVex {
    using System.Runtime.CompilerServices;
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The Guid is the interface ID that QueryInterface receives when a COM object is cast to this
    /// type. If the object does not support it, the cast throws InvalidCastException. IsIUnknown
    /// means calls go straight through vtable slots with no IDispatch lookup, so slot order follows
    /// declaration order: inserting, removing or reordering members shifts every later slot and
    /// makes calls land on the wrong native method.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("62AAF9C4-30A0-477B-9A29-4CBE365B6C86")]
    [ComImport]
    public interface IPxApplicationContainerEx : IPxApplicationContainer
    {
        /// <summary>
        /// The bool crosses as a two-byte VARIANT_BOOL, the default for COM interfaces, and nTab is
        /// a 16-bit short. The default of 0 for lhWndTool is compiled into each caller that omits
        /// it, so the native side always receives an explicit value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ActivateTool([In][MarshalAs(UnmanagedType.BStr)] string bszToolID, [In] short nTab, [MarshalAs(UnmanagedType.Interface), In] IPxComDictionary pDictionary, [In] bool bInNewWindow, [In] int lhWndTool=0);
        /// <summary>
        /// The flag comes back as a raw signed byte rather than a converted bool, so callers must
        /// test the byte themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetIsToolActive([MarshalAs(UnmanagedType.BStr), In] string bszToolID, out sbyte pbIsActive);
        /// <summary>
        /// The native BSTR is copied into a managed string and then freed by the marshaler, so the
        /// caller owns nothing unmanaged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetToolLabelFromID([MarshalAs(UnmanagedType.BStr), In] string bstrToolID, [MarshalAs(UnmanagedType.BStr)] out string pbstrToolLabel);
        /// <summary>
        /// The result is a plain 32-bit integer with no conversion to a managed picture object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetToolPictureFromID([MarshalAs(UnmanagedType.BStr), In] string bstrToolID, out int pPicture);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UpdateToolDisplayStyle();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UpdateToolOrder();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UpdateLayoutOrder([In] bool bPrefsOnly);
        /// <summary>
        /// All names travel in one BSTR, so any separator format is fixed by the native
        /// implementation rather than by this declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DeleteLayouts([MarshalAs(UnmanagedType.BStr), In] string bstrLayoutNames);
        /// <summary>
        /// No value comes back. The outcome is visible only as an exception from a failing HRESULT
        /// or through whatever the native side does to the dictionary object passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CanAccept([MarshalAs(UnmanagedType.BStr), In] string bszToolID, [In] short nIndex, [MarshalAs(UnmanagedType.Interface), In] IPxComDictionary pDictionary);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UpdateSeedDictionary([MarshalAs(UnmanagedType.BStr), In] string bszSourceToolID, [MarshalAs(UnmanagedType.Interface), In] IPxComDictionary pDictionary);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetDataEngine([MarshalAs(UnmanagedType.Interface)] out IPxDataEngine ppDataEngine);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetCTrace([MarshalAs(UnmanagedType.Interface)] out IPxCTrace ppCTrace);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetSeedDictionary([MarshalAs(UnmanagedType.Interface)] out IPxComDictionary ppSeedDictionary);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetColorScheme([MarshalAs(UnmanagedType.BStr)] out string pvtColorScheme);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetColorScheme([MarshalAs(UnmanagedType.BStr), In] string vtColorScheme);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetFontSize([MarshalAs(UnmanagedType.BStr)] out string pvtFontSize);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetFontSize([MarshalAs(UnmanagedType.BStr), In] string vtFontSize);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetDisplayName([MarshalAs(UnmanagedType.BStr)] out string pvtDisplayName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetDisplayName([MarshalAs(UnmanagedType.BStr), In] string vtDisplayName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EnableExportMenuItem([In] int vtEnable);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EnableCSVExportMenuItems([In][ComAliasName("Interop.SelbeVex.ExportCSV")] ExportCSV nEnable);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PrintHelper([In] bool bPrintPreview, [In] bool bShowPageLayout, [In] bool bShowPrinterDialog, [MarshalAs(UnmanagedType.IUnknown), In] object report, [MarshalAs(UnmanagedType.BStr), In] string outputFileName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PrintHelper2([In] bool bPrintPreview, [In] bool bShowPageLayout, [In] bool bShowPrinterDialog, [MarshalAs(UnmanagedType.IUnknown), In] object report, [MarshalAs(UnmanagedType.IUnknown), In] object reportForCSVExport, [MarshalAs(UnmanagedType.BStr), In] string outputFileName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PrintHelper3([In] bool bPrintPreview, [In] bool bShowPageLayout, [In] bool bShowPrinterDialog, [MarshalAs(UnmanagedType.IUnknown), In] object report, [MarshalAs(UnmanagedType.IUnknown), In] object reportForCSVExport, [MarshalAs(UnmanagedType.BStr), In] string outputFileName, [MarshalAs(UnmanagedType.BStr), In] string visibleColNamesAndOrder);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PrintHelper4([In] bool bPrintPreview, [In] bool bShowPageLayout, [In] bool bShowPrinterDialog, [MarshalAs(UnmanagedType.IUnknown), In] object report, [MarshalAs(UnmanagedType.IUnknown), In] object reportForCSVExport, [MarshalAs(UnmanagedType.BStr), In] string outputFileName, [MarshalAs(UnmanagedType.BStr), In] string visibleColNamesAndOrder, [In] int areaForColumnWidth, [In] bool promptForFile, [In] bool displayCRProgressDlg, [In] bool inYesAll, out bool outYesAll);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EnablePrintMenuItem([In] int vtEnable);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EnablePrintPreviewMenuItem([In] int vtEnable);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetSeedRecordSet([MarshalAs(UnmanagedType.BStr), In] string bszToolID, [MarshalAs(UnmanagedType.Struct), In] object vtSeed, [MarshalAs(UnmanagedType.IUnknown)] out object ppUnknown);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DisplayHelpTopic([MarshalAs(UnmanagedType.BStr), In] string bszToolID, [MarshalAs(UnmanagedType.BStr), In] string bszTopicID, [MarshalAs(UnmanagedType.Interface), In] IPxComDictionary pDictionary);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void LaunchPrintPreview([MarshalAs(UnmanagedType.IUnknown), In] object report);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ApplyColumnPrefs([MarshalAs(UnmanagedType.IUnknown), In] object report, [MarshalAs(UnmanagedType.BStr), In] string bszColumnList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ApplyColumnPrefs2([MarshalAs(UnmanagedType.IUnknown), In] object report, [MarshalAs(UnmanagedType.BStr), In] string bszColumnList, [MarshalAs(UnmanagedType.BStr)] out string visibleColNamesAndOrder);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Reports([MarshalAs(UnmanagedType.BStr), In] string bszToolID, [MarshalAs(UnmanagedType.BStr), In] string bszReportType, [In] short nTab);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetDatabaseName([MarshalAs(UnmanagedType.BStr)] out string pvtDatabaseName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetPassword([MarshalAs(UnmanagedType.BStr)] out string pvtPassword);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetSSN([MarshalAs(UnmanagedType.BStr)] out string pvtSSN);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetZombieState(out int pbZombie);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetLastSelectedExportMenu([ComAliasName("Interop.SelbeVex.ExportMenus")] out ExportMenus plastSelectedExportMenu);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetLastExportPath([MarshalAs(UnmanagedType.BStr)] out string pExportPath);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PurgeAlertSound();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void WakeApplicationAsync([MarshalAs(UnmanagedType.LPWStr), In] string userContext);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ExitApplicationAsync();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void InvokeISpreadsPro([MarshalAs(UnmanagedType.LPWStr), In] string wsTarget, [MarshalAs(UnmanagedType.LPWStr), In] string wsSymbol, [MarshalAs(UnmanagedType.LPWStr), In] string wsExpiration);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void InvokeWealthLab();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowISpreadsProHelpMenu([In] int bShow);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IsEligibleforISpreadPro([ComAliasName("Interop.SelbeVex.PxIspEntitlementLevel")] out PxIspEntitlementLevel ispEntitlementLevel);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IsEligibleForInstantMessage();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IsEligibleForVoip();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowOptionCalendar([MarshalAs(UnmanagedType.Interface), In] IPxApplicationContainer pApplicationContainer);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowETFProspectus([MarshalAs(UnmanagedType.Interface), In] IPxApplicationContainer pApplicationContainer, [MarshalAs(UnmanagedType.Interface), In] IPxComDictionary pDictionary);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowBalanceHelp([MarshalAs(UnmanagedType.Interface), In] IPxApplicationContainer pApplicationContainer, [MarshalAs(UnmanagedType.BStr), In] string bszLinkName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IsQUATEZOInFloatingMode(out bool pbFloatingMode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetAppContainerForBrowserFrame([MarshalAs(UnmanagedType.Interface), In] IPxApplicationContainer pApplicationContainer);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetMultiCurrencyAccountInfo();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetMultiCurrencyAccountInfo([MarshalAs(UnmanagedType.Interface)] out IPxComDictionary ppDictionary, out sbyte result);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetDefaultTradeAccountInfo([MarshalAs(UnmanagedType.Interface)] out IPxComDictionary ppDictionary);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void IsEligibleforWealthLab();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetMenuItemVisible([MarshalAs(UnmanagedType.BStr), In] string bszToolID, out bool pbMenuItem);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetToolBarVisible([MarshalAs(UnmanagedType.BStr), In] string bszToolID, [In] bool bVisible);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowImPopup([In] bool bIsActive, [MarshalAs(UnmanagedType.IDispatch), Out, In] ref object ppDisp);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowBroswerFramePopup([MarshalAs(UnmanagedType.IDispatch), In] ref object ppDisp);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CloseBroswerFramePopup();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetTradeUtil([MarshalAs(UnmanagedType.Interface)] out IPxTradeUtil ppTradeUtil);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetMainFrameWHWND(out int plMainFrameWHWND);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowTradeErrorBroswerPopup([MarshalAs(UnmanagedType.IDispatch), In] ref object ppDisp);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CloseTradeErrorBroswerPopup();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DisplayTradingRisks();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClosePortfolioView();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RbSpecialEvent([In] int hWnd, [In] int id, [MarshalAs(UnmanagedType.BStr), In] string bszPayload);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ActivateToolEx([MarshalAs(UnmanagedType.BStr), In] string bszToolID, [In] short nTab, [MarshalAs(UnmanagedType.Interface), In] IPxComDictionary pDictionary, [In] bool bInNewWindow, [In] bool bLinked, [In] int parentHWND, out int phWndTool);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DeactivateTool([In] int hWnd);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ActivateDialog([In] int parentHWND, [In] int iDialogId, [In] int iPageId, out int phWndTool);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DeactivateDialog([In] int iDialogId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnDialogOK([In] int iDialogId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnDialogCancel([In] int iDialogId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnUserDbOpened();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnUserDbClosed();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetMainFrameWHWnd([In] int parentHWND);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CanClose([In] int parentHWND);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetFTrace([MarshalAs(UnmanagedType.Interface)] out IPxTrace ppFTrace);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void LaunchOTP([MarshalAs(UnmanagedType.BStr)] string seedValues);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SyncDatabase([MarshalAs(UnmanagedType.BStr)] string szSourceDatabase, [MarshalAs(UnmanagedType.BStr)] string szSourcePassword, [MarshalAs(UnmanagedType.BStr)] string szTargetDatabase, [MarshalAs(UnmanagedType.BStr)] string szTargetPassword);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CheckListOfIndicesTradeAndWatchlist();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void QuoteAllATPositions();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CheckStrikePrice();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetSecurityToken([MarshalAs(UnmanagedType.BStr)] out string securityToken);
    }
}

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.SelbeVex
{
	/// <summary>
	/// The IUnknown-based interface is bound by vtable slot, so members must stay in the same order
	/// as the native interface. Reordering, inserting or removing a member would make every later
	/// call land on the wrong native method. Because PreserveSig is not set, a failing HRESULT is
	/// raised as a COMException instead of being returned.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComImport()]
	[Guid("7419D8B0-A57D-11D5-934B-0050DAE3C458")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPxApplicationContainer
	{
		/// <summary>
		/// lhWndTool is a 32-bit int, so a window handle passed here must fit in 32 bits. The
		/// default of 0 is compiled into each caller, not read from the native side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ActivateTool([In][MarshalAs(UnmanagedType.BStr)] string bszToolID, [In] short nTab, [In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pDictionary, [In] bool bInNewWindow, [In] int lhWndTool = 0);
		/// <summary>
		/// The flag comes back as a single signed byte rather than a bool, so callers should test
		/// it against zero.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetIsToolActive([In][MarshalAs(UnmanagedType.BStr)] string bszToolID, out sbyte pbIsActive);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetToolLabelFromID([In][MarshalAs(UnmanagedType.BStr)] string bstrToolID, [MarshalAs(UnmanagedType.BStr)] out string pbstrToolLabel);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetToolPictureFromID([In][MarshalAs(UnmanagedType.BStr)] string bstrToolID, [Out] out int pPicture);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UpdateToolDisplayStyle();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UpdateToolOrder();
		/// <summary>
		/// Plain bool parameters on a COM interface marshal as VARIANT_BOOL by default, where true
		/// is -1 and false is 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UpdateLayoutOrder([In] bool bPrefsOnly);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DeleteLayouts([In][MarshalAs(UnmanagedType.BStr)] string bstrLayoutNames);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CanAccept([In][MarshalAs(UnmanagedType.BStr)] string bszToolID, [In] short nIndex, [In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pDictionary);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void UpdateSeedDictionary([In][MarshalAs(UnmanagedType.BStr)] string bszSourceToolID, [In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pDictionary);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetDataEngine([MarshalAs(UnmanagedType.Interface)] out IPxDataEngine ppDataEngine);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetCTrace([MarshalAs(UnmanagedType.Interface)] out IPxCTrace ppCTrace);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetSeedDictionary([MarshalAs(UnmanagedType.Interface)] out IPxComDictionary ppSeedDictionary);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetColorScheme([MarshalAs(UnmanagedType.BStr)] out string pvtColorScheme);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetColorScheme([In][MarshalAs(UnmanagedType.BStr)] string vtColorScheme);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetFontSize([MarshalAs(UnmanagedType.BStr)] out string pvtFontSize);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetFontSize([In][MarshalAs(UnmanagedType.BStr)] string vtFontSize);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetDisplayName([MarshalAs(UnmanagedType.BStr)] out string pvtDisplayName);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetDisplayName([In][MarshalAs(UnmanagedType.BStr)] string vtDisplayName);
		/// <summary>
		/// The enable flag is a 32-bit int, unlike the bool flags elsewhere in this interface, and
		/// it is passed through as is.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void EnableExportMenuItem([In] int vtEnable);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void EnableCSVExportMenuItems([In][ComAliasName("Interop.SelbeVex.ExportCSV")] ExportCSV nEnable);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PrintHelper([In] bool bPrintPreview, [In] bool bShowPageLayout, [In] bool bShowPrinterDialog, [In][MarshalAs(UnmanagedType.IUnknown)] object report, [In][MarshalAs(UnmanagedType.BStr)] string outputFileName);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PrintHelper2([In] bool bPrintPreview, [In] bool bShowPageLayout, [In] bool bShowPrinterDialog, [In][MarshalAs(UnmanagedType.IUnknown)] object report, [In][MarshalAs(UnmanagedType.IUnknown)] object reportForCSVExport, [In][MarshalAs(UnmanagedType.BStr)] string outputFileName);
		/// <summary>
		/// The numbered print helpers each add trailing parameters to the one before. Each one
		/// keeps its own vtable slot, so the older ones must stay declared even if they are no
		/// longer called.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PrintHelper3([In] bool bPrintPreview, [In] bool bShowPageLayout, [In] bool bShowPrinterDialog, [In][MarshalAs(UnmanagedType.IUnknown)] object report, [In][MarshalAs(UnmanagedType.IUnknown)] object reportForCSVExport, [In][MarshalAs(UnmanagedType.BStr)] string outputFileName, [In][MarshalAs(UnmanagedType.BStr)] string visibleColNamesAndOrder);
		/// <summary>
		/// inYesAll carries the caller's "yes to all" choice in, and outYesAll returns the updated
		/// choice. A caller running a batch should feed outYesAll into the next call's inYesAll.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PrintHelper4([In] bool bPrintPreview, [In] bool bShowPageLayout, [In] bool bShowPrinterDialog, [In][MarshalAs(UnmanagedType.IUnknown)] object report, [In][MarshalAs(UnmanagedType.IUnknown)] object reportForCSVExport, [In][MarshalAs(UnmanagedType.BStr)] string outputFileName, [In][MarshalAs(UnmanagedType.BStr)] string visibleColNamesAndOrder, [In] int areaForColumnWidth, [In] bool promptForFile, [In] bool displayCRProgressDlg, [In] bool inYesAll, out bool outYesAll);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void EnablePrintMenuItem([In] int vtEnable);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void EnablePrintPreviewMenuItem([In] int vtEnable);
		/// <summary>
		/// UnmanagedType.Struct marshals the seed as a VARIANT, so it must be a type that can be
		/// converted to a VARIANT. The record set comes back as a raw IUnknown that the caller must
		/// cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetSeedRecordSet([In][MarshalAs(UnmanagedType.BStr)] string bszToolID, [In][MarshalAs(UnmanagedType.Struct)] object vtSeed, [Out][MarshalAs(UnmanagedType.IUnknown)] out object ppUnknown);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DisplayHelpTopic([In][MarshalAs(UnmanagedType.BStr)] string bszToolID, [In][MarshalAs(UnmanagedType.BStr)] string bszTopicID, [In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pDictionary);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void LaunchPrintPreview([In][MarshalAs(UnmanagedType.IUnknown)] object report);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ApplyColumnPrefs([In][MarshalAs(UnmanagedType.IUnknown)] object report, [In][MarshalAs(UnmanagedType.BStr)] string bszColumnList);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ApplyColumnPrefs2([In][MarshalAs(UnmanagedType.IUnknown)] object report, [In][MarshalAs(UnmanagedType.BStr)] string bszColumnList, [MarshalAs(UnmanagedType.BStr)] out string visibleColNamesAndOrder);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Reports([In][MarshalAs(UnmanagedType.BStr)] string bszToolID, [In][MarshalAs(UnmanagedType.BStr)] string bszReportType, [In] short nTab);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetDatabaseName([MarshalAs(UnmanagedType.BStr)] out string pvtDatabaseName);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetPassword([MarshalAs(UnmanagedType.BStr)] out string pvtPassword);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetSSN([MarshalAs(UnmanagedType.BStr)] out string pvtSSN);
		/// <summary>
		/// The zombie state is returned as a 32-bit int, not a bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetZombieState([Out] out int pbZombie);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetLastSelectedExportMenu([Out][ComAliasName("Interop.SelbeVex.ExportMenus")] out ExportMenus plastSelectedExportMenu);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetLastExportPath([Out][MarshalAs(UnmanagedType.BStr)] out string pExportPath);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PurgeAlertSound();
		/// <summary>
		/// This parameter is marshalled as LPWStr rather than BSTR, matching a native wide-string
		/// pointer. Changing it to BStr would break the call convention.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void WakeApplicationAsync([In][MarshalAs(UnmanagedType.LPWStr)] string userContext);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ExitApplicationAsync();
		/// <summary>
		/// All three arguments are LPWStr for the same reason as WakeApplicationAsync.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void InvokeISpreadsPro([In][MarshalAs(UnmanagedType.LPWStr)] string wsTarget, [In][MarshalAs(UnmanagedType.LPWStr)] string wsSymbol, [In][MarshalAs(UnmanagedType.LPWStr)] string wsExpiration);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void InvokeWealthLab();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ShowISpreadsProHelpMenu([In] int bShow);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void IsEligibleforISpreadPro([Out][ComAliasName("Interop.SelbeVex.PxIspEntitlementLevel")] out PxIspEntitlementLevel ispEntitlementLevel);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void IsEligibleForInstantMessage();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void IsEligibleForVoip();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ShowOptionCalendar([In][MarshalAs(UnmanagedType.Interface)] IPxApplicationContainer pApplicationContainer);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ShowETFProspectus([In][MarshalAs(UnmanagedType.Interface)] IPxApplicationContainer pApplicationContainer, [In][MarshalAs(UnmanagedType.Interface)] IPxComDictionary pDictionary);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ShowBalanceHelp([In][MarshalAs(UnmanagedType.Interface)] IPxApplicationContainer pApplicationContainer, [In][MarshalAs(UnmanagedType.BStr)] string bszLinkName);
		/// <summary>
		/// Unlike the VARIANT_BOOL inputs, this out bool has no MarshalAs, so it uses the interop
		/// default for bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void IsQUATEZOInFloatingMode([Out] out bool pbFloatingMode);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetAppContainerForBrowserFrame([In][MarshalAs(UnmanagedType.Interface)] IPxApplicationContainer pApplicationContainer);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetMultiCurrencyAccountInfo();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetMultiCurrencyAccountInfo([MarshalAs(UnmanagedType.Interface)] out IPxComDictionary ppDictionary, out sbyte result);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetDefaultTradeAccountInfo([MarshalAs(UnmanagedType.Interface)] out IPxComDictionary ppDictionary);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void IsEligibleforWealthLab();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetMenuItemVisible([In][MarshalAs(UnmanagedType.BStr)] string bszToolID, out bool pbMenuItem);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetToolBarVisible([In][MarshalAs(UnmanagedType.BStr)] string bszToolID, [In] bool bVisible);
		/// <summary>
		/// ppDisp is passed by reference as an IDispatch, so the native side may replace the object
		/// the caller passed in.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ShowImPopup([In] bool bIsActive, [Out][MarshalAs(UnmanagedType.IDispatch)][In] ref object ppDisp);
		/// <summary>
		/// This is passed by reference as well, so the caller's variable may be replaced by the
		/// native side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ShowBroswerFramePopup([In][MarshalAs(UnmanagedType.IDispatch)] ref object ppDisp);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CloseBroswerFramePopup();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetTradeUtil([MarshalAs(UnmanagedType.Interface)] out IPxTradeUtil ppTradeUtil);
		/// <summary>
		/// The main frame handle comes back as a 32-bit int, so a caller needing an IntPtr must
		/// convert it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetMainFrameWHWND(out int plMainFrameWHWND);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ShowTradeErrorBroswerPopup([In][MarshalAs(UnmanagedType.IDispatch)] ref object ppDisp);
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CloseTradeErrorBroswerPopup();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void DisplayTradingRisks();
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ClosePortfolioView();
		/// <summary>
		/// hWnd is a 32-bit int like the other handles in this interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RbSpecialEvent([In] int hWnd, [In] int id, [In][MarshalAs(UnmanagedType.BStr)] string bszPayload);
	}
}

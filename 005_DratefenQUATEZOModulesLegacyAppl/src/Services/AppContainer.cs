using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using System.Windows;
using System.Windows.Forms;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.BusinessObjects;
using Dratefen.QUATEZO.Modules.Commons.Extensions;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Extensions;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Model;
using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Service;
using Tellevex.Kali.Common.Util;
using Interop;
using Interop.SelbeVex;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    using Commons = Dratefen.QUATEZO.Modules.Commons;

    /// <summary>
    /// One shared instance per MEF container. Every importer uses the same COM root, window map and
    /// pending-title queue.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IAppContainer))]
    public class AppContainer : IAppContainer, IInitializeService, IInitialize, ISelbeVexEvents, IDisposable
    {
        private const string URL_TAG = "URL";
        private const string ACCOUNT_NUM_TAG = "ACCT_NUM";
        private const string ACCOUNT_TAG = "ACCOUNT";
        private const string SC_CODE_TAG = "SC_CODE";
        private const string SYMBOLS_TAG = "symbols";
        private const string SYMBOL_TAG = "SYMBOL";
        private const string SEC_TYPE_TAG = "SEC_TYPE";
        private const string ORDER_TYPE_TAG = "ORDER_TYPE";
        private const string HELP_TAG = "HELP";
        private const string URL_KEY_TAG = "URLKEY";
        private bool _disposed;
        private IPxApplicationContainerEx _containerRoot;
        private IPxCTrace _trace;
        private IPxTrace _fTrace;
        private IPxDataEngine _dataEngine;
        private int _adviseCookie;
        private IConnectionPoint _connectionPoint;
        private bool _bReady;
        private Context _globalContext;
        private Dictionary<int, HwndWindowItem> hwndWindowList;
        private Dictionary<int, String> pendingTitleUpdates;

        /// <summary>
        /// These names are compared to ParentWindow.ToString(). If a view model class or namespace
        /// is renamed, the match stops without any error.
        /// </summary>
        String WATCHLIST = "Dratefen.QUATEZO.Modules.Legacy.WatchList.ViewModels.WatchListViewModel";
        String DIRECT_TRADE = "Dratefen.QUATEZO.Modules.Legacy.DirectedTrading.ViewModels.DirectedTradingViewModel";
        String MARGIN_CALCULATOR = "Dratefen.QUATEZO.Modules.Legacy.MarginCalculator.ViewModels.MarginCalculatorViewModel";
        String ACCOUNTS = "Dratefen.QUATEZO.Modules.Legacy.Account.ViewModels.AccountsViewModel";

        /// <summary>
        /// Keys copied unchanged from a dictionary the legacy side sends into the Context of the
        /// tool it opens. A key that is absent from the incoming dictionary is skipped.
        /// </summary>
        string[] _comDictToContext = new string[] {
            "ACCT_TYPE_CODE",                   //Added for Mmargin Calculator Request
            "ASSET_CATEGORY",
            "ASSET_ID",                         //Added as seed input AssetId
            "CORE_ACCOUNT_IND",                 //Added for Mmargin Calculator Request
            "CUSIP",                            //belongs to prefs dialog to be displayed after News viewer ENTER
            "FBSI_SYMBOL_ID",
            "FI_ADJ_COST",
            "FOREIGN_POSITION_IND",             //Added as seed input foreign position flag
            "FUND_NUMBER_ID",
            "POSITION_TYPE_CODE",               //Added as seed input position type code
            "QUOTE_REQUEST_ID",                 //Added for Mmargin Calculator Request
            "REQUEST_TYPE_ID",                  //Added for Mmargin Calculator Request
            "SAVE_ORDER_TYPE",                  //Added for Mmargin Calculator Request, might be ORDER_TYPE mistake
            ORDER_TYPE_TAG,                     //Added for Mmargin Calculator Request
            "BROKERAGE_ACCT_TYPE",              //Added for DirectedTrading
            "BROKERAGE_ACCOUNT_TYPE",           //Added for DirectedTrading
            "BROKERAGE_ORDER_ACTION",           //Added for DirectedTrading
            "SECURITY_ID",                      //Added for DirectedTrading
        };

        [ImportingConstructor]
        public AppContainer(Context globalContext)
        {
            // Until Initialize runs, ContainerRoot returns null, so the constructor never creates
            // the COM object.
            _bReady = false;
            _globalContext = globalContext;

            // If GlobalContext.Symbols is still null after initialization, create a new default instance
            if (_globalContext.Symbols == null)
            {
                _globalContext.Symbols = new ObservableCollection<Symbol> { };
            }
            // Only the first item of each add is forwarded to the legacy seed under SYMBOL. Items
            // with an empty ticker are not forwarded.
            _globalContext.Symbols.CollectionChanged += (s, e) =>
            {
                if (e.NewItems != null && e.NewItems.Count > 0)
                {
                    Symbol symbol = e.NewItems[0] as Symbol;
                    if (!string.IsNullOrEmpty(symbol.Ticker) && ContainerRoot != null)
                    {
                        //Update Scratchpad
                        IPxComDictionary seedDictionary = (IPxComDictionary)Activator.CreateInstance(Type.GetTypeFromCLSID(
                        new Guid("7A88A58C-8E20-43E9-869C-0BB42E2DD158")));
                        seedDictionary.Insert(SYMBOL_TAG, symbol.Ticker);
                        ContainerRoot.UpdateSeedDictionary("from RB", seedDictionary);
                    }
                }
            };
        }

        #region Implementation of IService

        [Import] private Lazy<ILogger> Logger { get; set; }
        [Import] private Lazy<IViewLocator> ViewLocator { get; set; }
        [Import] private Lazy<ILayoutService> LayoutService { get; set; }

        public bool Initialize(ConfigurationDictionary properties)
        {
            _bReady = true;
            pendingTitleUpdates = new Dictionary<int, String>();
            hwndWindowList = new Dictionary<int, HwndWindowItem>();
            MainFrameWnd = Commons.Extensions.WindowExtensions.GetWindowHandle(Commons.Extensions.WindowExtensions.GetMainWindow());

            ContainerRoot.SetMainFrameWHWnd(MainFrameWnd.Value);
            return true;
        }

        public void FinalizeService()
        {
            // Clearing the flag first stops ContainerRoot and the service getters from re-creating
            // the COM object during and after shutdown.
            _bReady = false;

            if (_containerRoot != null)
            {
                // Unsubscribe while the root is still referenced; the connection point belongs to
                // it.
                UnadviseToEvents();

                MainFrameWnd = null;
                _trace = null;
                _fTrace = null;
                _dataEngine = null;
                _containerRoot = null;
            }

            if (pendingTitleUpdates != null)
            {
                pendingTitleUpdates.Clear();
                pendingTitleUpdates = null;
            }
               

            if (hwndWindowList != null)
            {
                hwndWindowList.Clear();
                hwndWindowList = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // _disposed keeps a second Dispose from running FinalizeService again.
            if (!_disposed)
            {
                if (disposing)
                {
                    FinalizeService();
                }
            }

            //unmanaged resources
            _bReady = false;
            _disposed = true;
        }

        #endregion

        #region Implementation of IAppContainer

        /// <summary>
        /// Created on first access while ready. That first access also subscribes this instance to
        /// the bridge events.
        /// </summary>
        private IPxApplicationContainerEx ContainerRoot
        {
            get
            {
                if (_bReady && _containerRoot == null)
                {
                    // The field is assigned before AdviseToEvents runs, because AdviseToEvents
                    // reads ContainerRoot again; with the field still null, that read would create
                    // a second COM object.
                    _containerRoot =
                        (FPxContainerRoot)Activator.CreateInstance(Type.GetTypeFromCLSID(
                        new Guid("AD978A90-EEB3-46CC-BF84-9836C72F76E5")));

                    AdviseToEvents();
                }
                return _containerRoot;
            }
        }

        public IPxCTrace Trace
        {
            get
            {
                // Fetched once and cached. It is null while not ready, and FinalizeService drops
                // it.
                if (_trace == null && _bReady)
                    ContainerRoot.GetCTrace(out _trace);

                return _trace;
            }
        }

        public IPxTrace FTrace
        {
            get
            {
                if (_fTrace == null && _bReady)
                    ContainerRoot.GetFTrace(out _fTrace);

                return _fTrace;
            }
        }

        public IPxDataEngine DataEngine
        {
            get
            {
                if (_dataEngine == null && _bReady)
                    ContainerRoot.GetDataEngine(out _dataEngine);

                return _dataEngine;
            }
        }

        public int? MainFrameWnd { get; set; }

        public void OnUserOpened(UserInformation user)
        {
            try
            {
                if (ContainerRoot != null)
                {
                    ContainerRoot.OnUserDbOpened();
                    ContainerRoot.SetDisplayName(user.UserName);
                }
                else
                {
                    Logger.Value.Error(MethodBase.GetCurrentMethod(), "Container root not initialized");
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        public void SyncDatabase(UserInformation user, string dbPassword)
        {
            try
            {
                string templateDatabase = "pxUserTemplate.mdb";
                string templatePassword = "";

                if (ContainerRoot != null)
                {
                    // A null password is sent as an empty string.
                    if (dbPassword == null) dbPassword = "";
                    ContainerRoot.SyncDatabase(templateDatabase, templatePassword, user.DatabaseName, dbPassword);
                }
                else
                {
                    Logger.Value.Error(MethodBase.GetCurrentMethod(), "Container root not initialized");
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        public void OnBeginProcess()
        {
            try
            {
                if (ContainerRoot != null)
                {
                    ContainerRoot.QuoteAllATPositions();
                    ContainerRoot.CheckListOfIndicesTradeAndWatchlist();
                    ContainerRoot.CheckStrikePrice();
                }
                else
                {
                    Logger.Value.Error(MethodBase.GetCurrentMethod(), "Container root not initialized");
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        public void OnUserClosed()
        {
            try
            {
                if (ContainerRoot != null)
                {
                    ContainerRoot.OnUserDbClosed();
                }
                else
                {
                    Logger.Value.Error(MethodBase.GetCurrentMethod(), "Container root not initialized");
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        public void ActivateDialog(int dialogId, Context context, int parentHwnd, out int hwndDialog)
        {
            hwndDialog = 0;
            if (ContainerRoot != null)
            {
                // Without a context the dialog opens on tab 0. If the root is missing, hwndDialog
                // stays 0.
                if (context != null)
                    ContainerRoot.ActivateDialog(parentHwnd, dialogId, context.TabIndex, out hwndDialog);
                else
                    ContainerRoot.ActivateDialog(parentHwnd, dialogId, 0, out hwndDialog);
            }
            else
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), "Container root not initialized");
            }
        }

        public void DeactivateDialog(int dialogId)
        {
            if (ContainerRoot != null)
            {
                ContainerRoot.DeactivateDialog(dialogId);
            }
            else
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), "Container root not initialized");
            }
        }

        public void DialogOKClicked(int dialogId)
        {
            if (ContainerRoot != null)
            {
                ContainerRoot.OnDialogOK(dialogId);
            }
            else
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), "Container root not initialized");
            }
        }

        public void DialogCancelClicked(int dialogId)
        {
            if (ContainerRoot != null)
            {
                ContainerRoot.OnDialogCancel(dialogId);
            }
            else
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), "Container root not initialized");
            }
        }

        // Need a seed file name for backwards compatability with the legacy AppConatiner
        public void ActivateTool(string toolId, Context context, bool newWindow, HwndToolHost parent, ref int hwndTool)
        {
            // Without a context the tool is treated as linked. With a context but no IsLinked
            // entry it is treated as unlinked.
            bool? isLinked = true;
            string seedFileName = string.Empty;
            string seedString = string.Empty;

            // For a new window the handle starts at 0, so an early return cannot hand back a
            // handle from an earlier call. Otherwise the caller's value stays until ActivateToolEx
            // overwrites it.
            if (newWindow)
            {
                hwndTool = 0;
            }

            try
            {
                if (ContainerRoot == null)
                {
                    Logger.Value.Error(MethodBase.GetCurrentMethod(), "Container root not initialized");
                    return;
                }

                // Create dictionary seed for interop
                IPxComDictionary comDict = (IPxComDictionary)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("7A88A58C-8E20-43E9-869C-0BB42E2DD158")));

                if (context != null)
                {
                    if (context["IsLinked"] != null)
                    {
                        isLinked = context["IsLinked"] as bool?;
                    }
                    else
                    {
                        isLinked = false;
                    }

                    // Build seed dictionary based on context
                    if (!string.IsNullOrEmpty(context["LayoutSeed"] as string)) 
                    {
                        seedFileName = context["LayoutSeed"] as string;
                        if (isLinked == true)
                        {
                            // A seed without "=" is a URL-encoded seed and is decoded before Init.
                            // One that already contains "=" is a key=value string and goes to Init
                            // as is.
                            if (!seedFileName.Contains("="))
                            {
                                // Seed file, we need to load seed into a dictionary 
                                string seedDictionaryMsg = String.Empty;
                                UrlHelper.DecodeUrl(seedFileName, out seedDictionaryMsg);
                                comDict.Init(seedDictionaryMsg);
                            }
                            else
                            {
                                // DictEntry seed
                                comDict.Init(seedFileName);
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(context["ComSeedDict"] as string))
                    {
                        //News Viewer Seed URL parameters. 
                        seedString = context["ComSeedDict"] as string;
                        String windowName = string.Empty;
                        windowName = context["WindowName"] as String;
                        // Chart seeds can arrive with a leading "&". It is cut off before parsing,
                        // so "&A=1" becomes "A=1".
                        if (windowName == "Dratefen.QUATEZO.Modules.Legacy.Chart" && seedString.StartsWith("&"))
                        {
                            //Special treatment required to seperate ComSeedDict and Context
                            seedString = seedString.Substring(1);
                        }
                        if (!seedString.Contains("="))
                        {
                            // Seed file, we need to load seed into a dictionary 
                            string seedDictionaryMsg = String.Empty;
                            UrlHelper.DecodeUrl(seedString, out seedDictionaryMsg); 
                            comDict.Init(seedDictionaryMsg);
                        }
                        else
                        {
                            // DictEntry seed
                            comDict.Init(seedString);
                        }
                    }
                    else if (string.IsNullOrEmpty(context["ComSeedDict"] as string))
                    {
                        //even though ComSeedDict exists,
                        //for Home page JustNews window some case it doesn't contains entire seed data as LayoutSeed
                        //One example, React Ticker Seed file doesn't contains entire Ticker for startup event
                        if (!string.IsNullOrEmpty(context["LayoutSeed"] as string))
                        {
                            seedFileName = context["LayoutSeed"] as string;
                            if (!seedFileName.Contains("="))
                            {
                                // Seed file, we need to load seed into a dictionary 
                                string seedDictionaryMsg = String.Empty;
                                UrlHelper.DecodeUrl(seedFileName, out seedDictionaryMsg);
                                comDict.Init(seedDictionaryMsg);
                            }
                            else
                            {
                                // DictEntry seed
                                comDict.Init(seedFileName);
                            }
                        }
                        if (!string.IsNullOrEmpty(context.AccountNumber))
                        {
                            comDict.Insert(ACCOUNT_NUM_TAG, context.AccountNumber);
                        }
                        if (!string.IsNullOrEmpty(context["NEWS_STORY_POPUP"] as string) && context["NEWS_STORY_POPUP"].ToString() == "Y")
                        {
                            comDict.Insert(SYMBOL_TAG, context[SYMBOL_TAG].ToString());
                            comDict.Insert("STORYID", context["STORYID"].ToString());
                            comDict.Insert("STORYTEXT", context["STORYTEXT"].ToString());
                            comDict.Insert("HEADLINE", context["HEADLINE"].ToString());
                            comDict.Insert("SYMBOLLIST", context["SYMBOLLIST"].ToString());
                            comDict.Insert("NEWSTYPE", context["NEWSTYPE"].ToString());
                            comDict.Insert("SECTORS", context["SECTORS"].ToString());
                            comDict.Insert("KEYWORDS", context["KEYWORDS"].ToString());
                            comDict.Insert("REQUESTOR", context["REQUESTOR"].ToString());
                        }

                        //Preference Dialog is required new seed data SEC_TYPE
                        //which is so-called SCCode. This requirement is not required for BOND
                        if (context.Symbols != null && context.Symbols.Count > 0)
                        {
                            // Only the first symbol is sent. Its ScCode is written under both
                            // SC_CODE and SEC_TYPE.
                            if (!string.IsNullOrEmpty(context.Symbols[0].ScCode))
                            {
                                comDict.Insert(SC_CODE_TAG, context.Symbols[0].ScCode);
                                comDict.Insert(SEC_TYPE_TAG, context.Symbols[0].ScCode);
                            }
                            if (!string.IsNullOrEmpty(context.Symbols[0].Ticker))
                            {
                                comDict.Insert(SYMBOL_TAG, context.Symbols[0].Ticker);
                                //Restored original seed data because Preference dialog did not display after pressing ENTER from News Viewer.
                                //If SYMBOLL exist, append as seed data.
                            }
                        }
                    }
                }

                if (Logger.Value.IsMaskEnabled(TraceMask.Debug))
                {
                    var str = String.Format("~~~~~~ActivateTool(to COM): {0}\r\nTab={1}\r\nnewWindow={2}\r\nlinked={3}",
                        toolId, context != null ? context.TabIndex : 0, newWindow, isLinked);
                    String displayAll = null;
                    string outbString = comDict.get_flattened(displayAll);
                    Logger.Value.Debug(MethodBase.GetCurrentMethod(), str + " Dict: " + outbString);
                }

                // A null isLinked counts as unlinked here. That happens when IsLinked holds a
                // non-bool value.
                bool inIsLinked = isLinked == true;
                // Window handles are kept as Int32 here, which matches the COM interface and the
                // keys of hwndWindowList and pendingTitleUpdates.
                ContainerRoot.ActivateToolEx(toolId, (short)(context != null ? context.TabIndex : 0), comDict, newWindow, inIsLinked, parent.ParentHwnd.ToInt32(), out hwndTool);

                // Only the first activation of a handle registers a record and writes
                // LocalContext. Re-activating a handle that is already known changes neither. A
                // title queued by WindowSeedChanged before the handle was known is applied here
                // and dropped from the queue.
                if (!hwndWindowList.ContainsKey(hwndTool))
                {
                    HwndWindowItem record = new HwndWindowItem(hwndTool, parent);
                    if (pendingTitleUpdates.ContainsKey(hwndTool))
                    {
                        record.toolTitle = pendingTitleUpdates[hwndTool];
                        pendingTitleUpdates.Remove(hwndTool);

                        UpdateWindowTitle(record);
                    }

                    if ((record.ParentHost != null) && (record.ParentHost.ParentWindow != null) && (record.ParentHost.ParentWindow.LocalContext != null))
                    {
                        bool isSeedPersistant = false;
                        if (record.ParentHost.ParentWindow.LocalContext.ContainsKey("IsSeedPersistant"))
                        {
                            isSeedPersistant = (bool)record.ParentHost.ParentWindow.LocalContext["IsSeedPersistant"];
                        }

                        // Only an unlinked window whose LocalContext sets IsSeedPersistant keeps
                        // its ComSeedDict. Every other window gets an empty ComSeedDict and its
                        // Symbols cleared. UpdateContext applies the same rule later.
                        if ((isLinked != true) && (isSeedPersistant != false))
                        {
                            record.ParentHost.ParentWindow.LocalContext["ComSeedDict"] = seedString;
                        }
                        else
                        {
                            record.ParentHost.ParentWindow.LocalContext["ComSeedDict"] = string.Empty;

                            if (record.ParentHost.ParentWindow.LocalContext.Symbols != null)
                            {
                                record.ParentHost.ParentWindow.LocalContext.Symbols.Clear();
                            }

                        }
                        record.ParentHost.ParentWindow.LocalContext["IsLinked"] = inIsLinked;
                        // LayoutSeed is stored even when it was not applied, as happens for an
                        // unlinked tool.
                        record.ParentHost.ParentWindow.LocalContext["LayoutSeed"] = seedFileName;
                    }
                    hwndWindowList.Add(hwndTool, record);
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        //Added for launching OTP from TradeLadder. User could has to press Show Lists button ten more times in order to show the login fram of OTP
        // which took almost 2 minutes long. This code snippet let Trading Ladder window to be closed and all other processes such as logout clicked, mutex killed,
        // All windows closed on AT window.
        public void LaunchOTP()
        {
            try
            {
                if (ContainerRoot != null)
                {
                    ContainerRoot.InvokeISpreadsPro("", "", "");
                }
                else
                {
                    Logger.Value.Error(MethodBase.GetCurrentMethod(), "Container root not initialized");
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        /// <summary>
        /// Removing the record means later seed events for this handle go to the pending-title
        /// queue instead of a window.
        /// </summary>
        public void DeactivateTool(System.Runtime.InteropServices.HandleRef hwnd)
        {
            try
            {
                if (ContainerRoot != null)
                {
                    ContainerRoot.DeactivateTool(hwnd.Handle.ToInt32());
                    if (hwndWindowList.ContainsKey(hwnd.Handle.ToInt32()))
                    {
                        hwndWindowList.Remove(hwnd.Handle.ToInt32());
                    }
                }
                else
                {
                    Logger.Value.Error(MethodBase.GetCurrentMethod(), "Container root not initialized");
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

        /// <summary>
        /// Returns true when the root is missing or the COM call throws, so a tool can still close
        /// then.
        /// </summary>
        public bool CanCloseTool(IntPtr hwnd)
        {
            bool result = true;
            try
            {
                if (ContainerRoot != null)
                {
                    result = ContainerRoot.CanClose(hwnd.ToInt32());
                }
                else
                {
                    Logger.Value.Error(MethodBase.GetCurrentMethod(), "Container root not initialized");
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }

            return result;
        }

        /// <summary>
        /// Returns an empty string when the root is missing or the call fails.
        /// </summary>
        public string GetSecurityToken()
        {
            string token = string.Empty;
            try
            {
                if (ContainerRoot != null)
                {
                    ContainerRoot.GetSecurityToken(out token);
                }
                else
                {
                    Logger.Value.Error(MethodBase.GetCurrentMethod(), "Container root not initialized");
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }

            return token;
        }

        #endregion

        #region Private Methods

        private void AdviseToEvents()
        {
            try
            {
                // Subscribes only once. The cookie is kept because Unadvise needs it.
                if (_connectionPoint == null && ContainerRoot != null)
                {
                    Guid iid_ISelbeVexEvents = typeof(ISelbeVexEvents).GUID;

                    IConnectionPointContainer container = (IConnectionPointContainer)ContainerRoot;
                    if (container != null)
                    {
                        container.FindConnectionPoint(ref iid_ISelbeVexEvents, out _connectionPoint);

                        if (_connectionPoint != null)
                        {
                            _connectionPoint.Advise(this, out _adviseCookie);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A failure here is only written to the console and leaves the root without event
                // callbacks.
                Console.WriteLine(e);
            }
        }

        private void UnadviseToEvents()
        {
            // Resetting both fields lets a later ContainerRoot creation subscribe again.
            if (_connectionPoint != null && _adviseCookie != 0)
            {
                _connectionPoint.Unadvise(_adviseCookie);
                _connectionPoint = null;
                _adviseCookie = 0;
            }
        }

        #endregion

        #region Implementation of ISelbeVexEvents

        /// <summary>
        /// Called by the legacy side to open a view. It builds a fresh Context from the COM
        /// dictionary and hands it to the view locator.
        /// </summary>
        public void ActivateTool(string toolName, short tab, IPxComDictionary comDict, bool newWindow, int lhWndTool)
        {
            Context context = new Context();
            context.TabIndex = tab;

            string outbString = "";
            String displayAll = null;

            // The whole incoming dictionary is flattened into ComSeedDict before the individual
            // keys are mapped. The opened view gets both the raw seed and the typed fields.
            outbString = comDict.get_flattened(displayAll);
            context["ComSeedDict"] = outbString;

            if (Logger.Value.IsMaskEnabled(TraceMask.Debug))
            {
                var str = String.Format("~~~~~~ActivateTool(from COM): {0}\r\nTab={1}\r\nnewWindow={2}\r\nlhWndTool={3}",
                    toolName, tab, newWindow, lhWndTool);

                str = str + "\r\nDictionary => " + outbString;
                IPxComDictionary parentDict = comDict.GetParent();
                if (parentDict != null)
                {
                    outbString = parentDict.get_flattened(displayAll);
                    str = str + "\r\nnParent Dictionary => " + outbString;
                }
                else
                {
                    str = str + "\r\nParent Dictionary => --is empty--";
                }

                Logger.Value.Debug(MethodBase.GetCurrentMethod(), str);
            }

            if (comDict != null)
            {
                dynamic value;
                // HELP is handled here. It shows the help topic, or nothing if the HELP key is
                // absent, and never opens a view.
                if (toolName == HELP_TAG)
                {
                    if (comDict.Contains(HELP_TAG))
                    {
                        value = comDict[HELP_TAG];
                        CustomHelpProvider.DisplayHelp(HelpNavigator.Topic, (string)value);
                    }
                    return;
                }

                // Temporarily map distinct values that have dependencies on the compiled app container while we refactor
                if (comDict.Contains(ACCOUNT_NUM_TAG))
                {
                    value = comDict[ACCOUNT_NUM_TAG];
                    context.AccountNumber = (string)value;
                }
                if (comDict.Contains(ACCOUNT_TAG))
                {
                    value = comDict[ACCOUNT_TAG];
                    context.AccountNumber = (string)value;
                }
                if (comDict.Contains(ORDER_TYPE_TAG))
                {
                    value = comDict[ORDER_TYPE_TAG];
                    context.OrderType = (string)value;
                }
                if (comDict.Contains(URL_TAG))
                {
                    value = comDict[URL_TAG];
                    context.Url = (string)value;
                }
                //Lets put a lot of the seed value in context. 
                //View Profile needs ACCT_NUM to be available in the context.
                //Due to change of position level profile viewer.
                foreach (string name in _comDictToContext)
                {
                    if (comDict.Contains(name))
                    {
                        value = comDict[name];
                        context[name] = value;
                    }
                }
                // SYMBOL and symbols each add one Symbol, so a seed with both gives two entries.
                // For SYMBOL, SC_CODE takes precedence over SEC_TYPE.
                if (comDict.Contains(SYMBOL_TAG)) //required from RB for ENTER key on news
                {
                    Symbol symbol = new Symbol();
                    value = comDict[SYMBOL_TAG];
                    symbol.Ticker = (string)value;

                    //Contains convension between cosmetic symbol(Ticker) and internal symbol(ScCode)
                    if (comDict.Contains(SC_CODE_TAG))
                    {
                        value = comDict[SC_CODE_TAG];
                        symbol.ScCode = (string)value;
                    }
                    else if (comDict.Contains(SEC_TYPE_TAG))
                    {
                        value = comDict[SEC_TYPE_TAG];
                        symbol.ScCode = (string)value;
                    }

                    if (context.Symbols == null)
                    {
                        context.Symbols = new ObservableCollection<Symbol> { };
                    }
                    context.Symbols.Add(symbol);
                }
                if (comDict.Contains(SYMBOLS_TAG))
                {
                    Symbol symbol = new Symbol();
                    value = comDict[SYMBOLS_TAG];
                    symbol.Ticker = (string)value;

                    if (context.Symbols == null)
                    {
                        context.Symbols = new ObservableCollection<Symbol> { };
                    }
                    context.Symbols.Add(symbol);
                }
                if (comDict.Contains(URL_KEY_TAG))
                {
                    {
                        value = comDict[URL_KEY_TAG];
                        toolName = (String)value;
                        context[URL_KEY_TAG] = toolName; //URL=string from AT and pxVia was not reaching Dratefen.QUATEZO.Modules.Legacy.News.ViewModels.NewsViewModel
                    }
                }
                // Seed Context with hexkeys from AT
                //Added the news handling into the seed interface
                //added the FIND_LINKED key in the seed interface
                if (comDict.Contains("FIND_LINKED"))
                {
                    // Only "Y" gives true; any other value gives false.
                    context["FindLinked"] = (string)comDict["FIND_LINKED"] == "Y" ? true : false;
                }
            }

            ViewLocator.Value.AddViewEx(toolName, context, newWindow, null);
        }

        #endregion

        /// <summary>
        /// Streaming titles only reach windows that are already registered. Updates for unknown
        /// handles are dropped, not queued.
        /// </summary>
        public void WindowDataChanged(int hWnd, string windowTitle)
        {
            HwndWindowItem record = null;
            if (hwndWindowList.TryGetValue(hWnd, out record))
            {
                record.toolTitle = windowTitle;
                // isStreaming keeps ShortTitle unchanged, except for the four view models listed
                // in UpdateWindowTitle.
                UpdateWindowTitle(record, true);
            }
        }

        /// <summary>
        /// This handles three cases. For a known handle it updates title, seed and link state. For
        /// a handle already queued it replaces the queued title. For any other handle it queues a
        /// title until ActivateTool registers that handle.
        /// </summary>
        public void WindowSeedChanged(int hWnd, string windowTitle, string seedString)
        {
            var message = String.Format("~~~~~~SetWindowTitle: wnd={0} title={1}",
                hWnd, windowTitle);

            HwndWindowItem record = null;
            if (hwndWindowList.TryGetValue(hWnd, out record))
            {
                record.toolTitle = windowTitle;
                if (!string.IsNullOrEmpty(seedString))
                {
                    record.SeedString = seedString;
                }
                // A window whose LocalContext has no IsLinked entry is treated as linked.
                bool? isLinked = true;
                if (record.ParentHost.ParentWindow.LocalContext["IsLinked"] != null)
                {
                    isLinked = record.ParentHost.ParentWindow.LocalContext["IsLinked"] as bool?;
                }
                record.IsLinked = isLinked.Value;
                // DirectedTrading windows keep their title on seed changes; only WindowDataChanged
                // updates it.
                if (record.ParentHost.ParentWindow.ToString() != this.DIRECT_TRADE)
                {
                    UpdateWindowTitle(record);
                }
                UpdateContext(record);

                //ENTER key pressed in Watchlist
                //Headline was quoted after selecting a report from Watchlist window
                if (isLinked == true && !string.IsNullOrEmpty(seedString) && LayoutService.Value.CurrentLayout != null && LayoutService.Value.CurrentLayout.Properties != null && LayoutService.Value.CurrentLayout.Properties.Context != null)
                {
                    LayoutService.Value.CurrentLayout.Properties.Context["LayoutSeed"] = seedString;
                    // The comparison ignores case, so a seed that differs only in case does not
                    // rewrite the global value.
                    if (!_globalContext.ContainsKey("LayoutSeed") || !_globalContext["LayoutSeed"].ToString().Equals(seedString, StringComparison.InvariantCultureIgnoreCase))
                    {
                        //Update LayoutSeed & GlobalContext for windows not containing persistent seed like Account
                        _globalContext["LayoutSeed"] = seedString;
                    }
                    string symbol = string.Empty;
                    if (UtilsLegacy.GetSymbolFromSeedString(seedString, out symbol))
                    {
                        _globalContext.SetSymbolEx(symbol);
                    }
                }
            }
            else if (pendingTitleUpdates.ContainsKey(hWnd))
            {
                pendingTitleUpdates[hWnd] = windowTitle;
            }
            else
            {
                //to set the title based on report headline
                if (!string.IsNullOrEmpty(seedString) && seedString.Contains("HEADLINE="))
                {
                    IPxComDictionary seedDictionary = (IPxComDictionary)Activator.CreateInstance(Type.GetTypeFromCLSID(
                    new Guid("7A88A58C-8E20-43E9-869C-0BB42E2DD158")));
                    seedDictionary.Init(seedString);
                    windowTitle = "News: " + seedDictionary["HEADLINE"];
                }

                // Add is used because this branch runs only when the handle is neither registered
                // nor already queued.
                pendingTitleUpdates.Add(hWnd, windowTitle);
            }

            Logger.Value.Debug(MethodBase.GetCurrentMethod(), message);
        }

        /// <summary>
        /// Only registered windows are updated; link changes for unknown handles are dropped.
        /// </summary>
        public void WindowLinkChanged(int hWnd, bool isLinked)
        {
            HwndWindowItem record = null;
            if (hwndWindowList.TryGetValue(hWnd, out record))
            {
                record.IsLinked = isLinked;
                UpdateContext(record);
            }
        }

        private void UpdateContext(HwndWindowItem hwndItem)
        {
            if (hwndItem != null)
            {
                if ((hwndItem.ParentHost != null) && (hwndItem.ParentHost.ParentWindow != null) && (hwndItem.ParentHost.ParentWindow.LocalContext != null))
                {
                    bool isSeedPersistant = false;
                    if (hwndItem.ParentHost.ParentWindow.LocalContext.ContainsKey("IsSeedPersistant"))
                    {
                        isSeedPersistant = (bool)hwndItem.ParentHost.ParentWindow.LocalContext["IsSeedPersistant"];
                    }

                    // Same rule as in ActivateTool, with one more condition: the record must hold
                    // a non-empty SeedString. Without one, even a persistent unlinked window is
                    // cleared.
                    if ((hwndItem.IsLinked != true) && (isSeedPersistant != false) && !string.IsNullOrEmpty(hwndItem.SeedString))
                    {
                        hwndItem.ParentHost.ParentWindow.LocalContext["ComSeedDict"] = hwndItem.SeedString;
                    }
                    else
                    {
                        hwndItem.ParentHost.ParentWindow.LocalContext["ComSeedDict"] = string.Empty;

                        if (hwndItem.ParentHost.ParentWindow.LocalContext.Symbols != null)
                        {
                            hwndItem.ParentHost.ParentWindow.LocalContext.Symbols.Clear();
                        }

                    }
                    hwndItem.ParentHost.ParentWindow.LocalContext["IsLinked"] = hwndItem.IsLinked;

                }
            }
        }
        private void UpdateWindowTitle(HwndWindowItem hwndItem, bool isStreaming = false)
        {
            // Null or blank titles are ignored, so a window keeps its last non-blank title.
            if (!String.IsNullOrWhiteSpace(hwndItem.toolTitle))
            {
                if (hwndItem != null && hwndItem.ParentHost != null && hwndItem.ParentHost.ParentWindow != null)
                {
                    // FullTitle is always set. ShortTitle is always set for the four listed view
                    // models, and for other windows only when the update is not streaming.
                    hwndItem.ParentHost.ParentWindow.FullTitle = hwndItem.toolTitle;
                    String viewModelName = hwndItem.ParentHost.ParentWindow.ToString();
                    // Watchlist, DirectedTrading, and MarginCalculate windows needs to have their headers updated with full title
                    // instead of [[ENTER]] for short title
                    // Update Winitem headers when data streams
                    if (viewModelName == this.WATCHLIST || viewModelName == this.DIRECT_TRADE || viewModelName == this.MARGIN_CALCULATOR || viewModelName == this.ACCOUNTS)
                    {
                        hwndItem.ParentHost.ParentWindow.ShortTitle = hwndItem.toolTitle;
                    }
                    if (!isStreaming)
                    {
                        hwndItem.ParentHost.ParentWindow.ShortTitle = hwndItem.toolTitle;
                    }
                }
            }
        }

        // While Language is French or Canadian Chinese, during CheckDefaultAccountNo()
        // started before the presentation of AccountingRisk dialog.
        // After the AccountingRisk pop up windows are starting, modal dialog seems to be occured by unknown reason 
        // and AccountingRisk dialog is not responded.
        // To prevent from failure of modal looping with AccountingRisk and IsProceedUserAgreement interface,
        // ST demands to separate dialog windows after IsProceedUserAgreement.
        public void DisplayTradingRisks()
        {
            // The view is created from its type name. If no instance is created, nothing is shown.
            Window dialog = ClassFactory.CreateInstance<Window>("Dratefen.QUATEZO.Modules.Login.Views.TradersRiskView");
            if (dialog != null)
            {
                // Owned by the main window and shown modally, so this call returns only when the
                // dialog closes.
                dialog.Owner = Commons.Extensions.WindowExtensions.MainWindow(dialog);
                dialog.ShowDialog();
            }
        }

        public void ClosePortfolioView()
        {
            ObservableCollection<System.Windows.Controls.UserControl> viewCollection = ViewLocator.Value.ViewsInUse;
            System.Windows.Controls.UserControl item = null;
            // The view is matched by its ToString() name. Only the first match is deleted.
            foreach (System.Windows.Controls.UserControl view in viewCollection)
            {
                if (view.ToString() == "Dratefen.QUATEZO.Modules.Legacy.Portfolio.Views.PortfolioView")
                {
                    item = view;
                    break;
                }
            }
            if (item != null)
            {
                LayoutService.Value.DeleteUIComponent(item);
            }
        }

        
        public void RbSpecialEvent(int hWnd, int eventId, string payload)
        {
            try
            {
                Logger.Value.Debug(MethodBase.GetCurrentMethod(), string.Format("~~~~~~RbSpecialEvent: wnd={0} eventId={1} payload={2}", hWnd, eventId, payload));
                // Only event 0 is handled; other ids are logged and ignored.
                switch (eventId)
                {
                    case 0: // Update the title of the chart control
                        HwndWindowItem record = null;
                        if (hwndWindowList.TryGetValue(hWnd, out record))
                        {
                            if (!string.IsNullOrWhiteSpace(payload) && (record.ParentHost != null) && (record.ParentHost.ParentWindow != null) && (record.ParentHost.ParentWindow.LocalContext != null))
                            {
                                //Converting PayLoad to the LayoutSeed equivalent
                                string seedString = string.Format("SETTINGS_NAME={0}", Uri.EscapeUriString(payload));
                                record.ParentHost.ParentWindow.LocalContext["CustomChartName"] = seedString;
                            }
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                Logger.Value.Error(MethodBase.GetCurrentMethod(), e);
            }
        }

    }
}

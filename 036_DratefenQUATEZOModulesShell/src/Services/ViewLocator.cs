using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.Extensions;
using Dratefen.QUATEZO.Modules.Commons.Metadata;
using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Util;

namespace Tellevex.Kali.Common.Service
{
    /// <summary>
    /// Creates the views the shell opens by name. A name is looked up in the window settings, which
    /// give its contract, tab and web address; a name without settings is itself the contract. A
    /// UserControl export is kept in ViewsInUse until the layout removes it; a Window export is
    /// shown as a dialog.
    /// </summary>
    [Export(typeof(IViewLocator))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ViewLocator : IViewLocator
    {
        private const string SymbolPlaceholder = "@SYMBOL@";

        private readonly Lazy<IWindowConfigService> _windowConfigService;
        private readonly Context _globalContext;
        private readonly ObservableCollection<UserControl> _viewsInUse = new ObservableCollection<UserControl>();
        private readonly Dictionary<UserControl, string> _contracts = new Dictionary<UserControl, string>();

        [ImportingConstructor]
        public ViewLocator(Lazy<IWindowConfigService> windowConfigService, Lazy<ILayoutService> layoutService, Context globalContext)
        {
            _windowConfigService = windowConfigService;
            _globalContext = globalContext;
            // AddViewEx places each view this locator creates through the layout service.
            this.SetLayoutService(windowConfigService, layoutService);
        }

        [Import]
        private Lazy<ILogger> _logger { get; set; }

        public ObservableCollection<UserControl> ViewsInUse
        {
            get { return _viewsInUse; }
        }

        /// <summary>
        /// With newWindow false, a view of the same contract already in use is handed the context
        /// and returned instead of a new one. The context gets the settings' tab and web address
        /// (with the current symbol for @SYMBOL@) and the layout's seed where it has none of its
        /// own. Returns null for a dialog and for a name nothing exports.
        /// </summary>
        public UserControl AddView(string key, Context context = null, bool newWindow = true)
        {
            WindowPropertyElement settings = _windowConfigService.Value.GetProperty(key);
            string contract = settings != null ? settings.ContractName : key;

            if (context == null)
            {
                context = new Context();
            }
            if (settings != null)
            {
                if (context.TabIndex == 0)
                {
                    context.TabIndex = settings.TabIndex;
                }
                if (context.Url == null && !string.IsNullOrEmpty(settings.UrlSeed))
                {
                    context.Url = settings.UrlSeed.Replace(SymbolPlaceholder, CurrentSymbol(context));
                }
            }
            if (context["LayoutSeed"] == null && _globalContext["LayoutSeed"] != null)
            {
                context["LayoutSeed"] = _globalContext["LayoutSeed"];
            }

            UserControl view = newWindow ? null : _viewsInUse.FirstOrDefault(v => _contracts[v] == contract);
            if (view == null)
            {
                Lazy<UserControl> viewExport = ClassFactory.Container.GetExports<UserControl>(contract).FirstOrDefault();
                if (viewExport == null)
                {
                    Lazy<Window> windowExport = ClassFactory.Container.GetExports<Window>(contract).FirstOrDefault();
                    if (windowExport != null)
                    {
                        windowExport.Value.ShowModalTool(context);
                    }
                    else
                    {
                        _logger.Value.Error(MethodBase.GetCurrentMethod(), "No view is exported as " + contract);
                    }
                    return null;
                }

                view = viewExport.Value;
                _contracts[view] = contract;
                _viewsInUse.Add(view);
                if (settings == null)
                {
                    // The name gets default window settings, so the layout keeps the view under it.
                    settings = new WindowPropertyElement();
                    settings.Name = key;
                    _windowConfigService.Value.AddProperty(key, settings);
                }
            }

            IToolWindow tool = (view as IToolWindow) ?? (view.DataContext as IToolWindow);
            if (tool != null)
            {
                tool.LocalContext = context;
            }
            return view;
        }

        /// <summary>
        /// False when the view is not in use.
        /// </summary>
        public bool RemoveView(UserControl control)
        {
            _contracts.Remove(control);
            return _viewsInUse.Remove(control);
        }

        /// <summary>
        /// Browser windows open through AddView; ILayoutService.AddBrowserWindow, the only user of
        /// such a browser, is obsolete.
        /// </summary>
        [Obsolete]
        public IBrowser getBrowserWindow()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The ticker of the context's first symbol, else of the shell's current symbol, else empty.
        /// </summary>
        private string CurrentSymbol(Context context)
        {
            ObservableCollection<Symbol> symbols = (context.Symbols != null && context.Symbols.Count > 0) ? context.Symbols : _globalContext.Symbols;
            return (symbols != null && symbols.Count > 0 && symbols[0].Ticker != null) ? symbols[0].Ticker : string.Empty;
        }
    }
}

/*
 * Main application window, exported to MEF as the IShell. Its constructor reacts to session state
 * changes on ISessionService: it reads stored window placement and Quick Access Toolbar layout
 * when the session is starting, applies them once startup succeeds, and writes them back when
 * services stop or the application reboots. It also creates and places the alert, ticker and
 * quick-balance controls in the status bar, and removes them again at logout. A close the user
 * starts is routed through the view model's EndCommand. A window hook keeps a maximized window
 * inside the monitor's work area. When the window does close, Dispose disposes the view model and
 * shuts the application down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Reflection;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Shell.ViewModels;
using Dratefen.QUATEZO.Modules.Shell.Services;
using Dratefen.QUATEZO.Modules.Commons.Utilities;
using Tellevex.Kali.Common.Util;
using Tellevex.Kali.Common.Abstractions;
using Infragistics.Windows.Ribbon;
using Dratefen.QUATEZO.Modules.Commons;

namespace Dratefen.QUATEZO.Modules.Shell.Views
{
    /// <summary>
    /// Interaction logic for ShellView.xaml
    /// </summary>
    [Export(typeof(IShell))]
    public partial class ShellView : Window, IShell, IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShellView" /> class.
        /// </summary>
        public ShellView()
        {
            // InitializeCommands must run after InitializeComponent, because it assigns commands
            // to the XAML-named buttons, which are only set by InitializeComponent.
            this.InitializeComponent();
            InitializeCommands();
        }

        /// <summary>
        /// Used both as the key when reading stored properties and as the Name written when saving,
        /// so loading and saving refer to the same stored record.
        /// </summary>
        private const string DefaultShellName = "QUATEZOMainShell";

        /// <summary>
        /// Set by Dispose(bool) so that disposing the view model and shutting down the application
        /// happen at most once.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Status bar controls. Each is null while absent. The alert control is created at
        /// AllServicesInitialized and placed after login. The other two are created when their bar
        /// is shown. All three are disposed and reset to null at logout.
        /// </summary>
        private UserControl alertControl;
        private UserControl tickerControl;
        private UserControl qbtControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShellView" /> class.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="SessionService">The session service.</param>
        [ImportingConstructor]
        public ShellView(ShellViewModel viewModel, ISessionService SessionService)
            : this()
        {
            // Any exception while wiring the handlers is logged and not rethrown, so the window is
            // still constructed.
            try
            {
                ViewModel = viewModel;
                this.DataContext = viewModel;

                // The status bar gets the same view model explicitly, alongside the window's
                // DataContext.
                StatusBar.DataContext = viewModel;

                //Handle the shell's closing event so that the session can be ended
                Closed += ShellView_Closed;
                // A close the user starts (Alt+F4, the taskbar) is cancelled and goes through
                // EndShell, which confirms, runs the shutdown sequence and logs out. The
                // application's own shutdown, after REBOOTING (ShellClose) or ApplicationClosed (a
                // deleted user), closes the window.
                Closing += (s, e) =>
                {
                    if (SessionService.CurrentState != ApplicationState.REBOOTING && SessionService.CurrentState != ApplicationState.ApplicationClosed)
                    {
                        e.Cancel = true;
                        // The window stays open. Only the shutdown states checked above let a
                        // later close through to Closed and Dispose.
                        viewModel.EndCommand.Execute(null);
                    }
                };

                // Runs on whichever thread raises PropertyChanged. STARTING, STARTUPSUCEEDED and
                // REBOOTING do their work directly on that thread. The other cases queue it to the
                // dispatcher.
                SessionService.PropertyChanged += (s, e) =>
                {
                    // Only CurrentState changes are acted on. Any other property name is ignored.
                    if (e.PropertyName.Equals("CurrentState"))
                    {
                        switch (SessionService.CurrentState)
                        {
                            case ApplicationState.Launching:
                                break;
                            case ApplicationState.ShellLoading:
                                break;
                            case ApplicationState.AllServicesInitialized:
                                // The alert control is a WPF control, so it is created on the
                                // window's dispatcher thread rather than on the thread that raised
                                // the event.
                                this.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    alertControl = ClassFactory.CreateInstance<UserControl>("Dratefen.QUATEZO.Modules.AlertNotification");
                                }));
                                break;
                            case ApplicationState.STARTING:
                                // Requests the stored properties early, so that the callback can
                                // fill ViewModel.AppProperties before STARTUPSUCEEDED applies them
                                // in LoadApplicationProperties.
                                GetApplicationProperties();
                                break;
                            case ApplicationState.STARTUPSUCEEDED:
                                // PostLoginProcess queues its work to the dispatcher, while
                                // LoadApplicationProperties runs at once on the raising thread.
                                PostLoginProcess();
                                LoadApplicationProperties();
                                break;
                            case ApplicationState.STOPPINGSERVICES:
                                // Saving reads ActualWidth, ActualHeight and IsFocused from the
                                // window, so here it is queued to the window's dispatcher.
                                this.Dispatcher.BeginInvoke(new Action(() => SaveApplicationProperties()));
                                break;
                            case ApplicationState.REBOOTING:
                                // During a reboot the save runs synchronously on the raising
                                // thread, before the handler returns.
                                SaveApplicationProperties();
                                break;
                            case ApplicationState.UserLoggedOff:
                                // Tears down all status bar controls, so the next login and bar
                                // toggles create fresh instances.
                                PostLogoutProcess();
                                break;
                        }
                    }
                };

                // The ticker and quick-balance visibility flags are applied on the dispatcher. The
                // Show methods ignore requests that would not change anything.
                viewModel.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName.Equals("IsTickerBarVisible"))
                    {
                        this.Dispatcher.BeginInvoke(new Action(() => { ShowTickerBar(viewModel.IsTickerBarVisible); }));
                    }

                    if (e.PropertyName.Equals("IsQuickBalanceBarVisible"))
                    {
                        this.Dispatcher.BeginInvoke(new Action(() => { ShowQuickBalancesBar(viewModel.IsQuickBalanceBarVisible); }));
                    }

                };

				// SourceInitialized is raised once the window's native handle exists, which is the
				// earliest point the message hook can be attached.
				this.SourceInitialized += (s, e) =>
                {
                    IntPtr handle = (new WindowInteropHelper(this)).Handle;
                    HwndSource.FromHwnd(handle).AddHook(new HwndSourceHook(WindowProc));
                };

                //Initialize DispatcherHelper
                DispatcherHelper.Initialize();
            }
            catch (Exception ex)
            {
                // Logs under the constructor's method so a failed wiring step can be traced.
                _logger.Value.Error(MethodBase.GetCurrentMethod(), ex);
            }
        }

        /// <summary>
        /// Adds the alert control at row 1, column 1 of the status panel, aligned bottom-right. It
        /// relies on the AllServicesInitialized case having created alertControl. Both pieces of
        /// work are queued with BeginInvoke at the same priority, so when that state came first its
        /// creation runs first.
        /// </summary>
        private void PostLoginProcess()
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                alertControl.SetValue(Grid.RowProperty, 1);
                alertControl.SetValue(Grid.ColumnProperty, 1);
                alertControl.HorizontalAlignment = HorizontalAlignment.Right;
                alertControl.VerticalAlignment = VerticalAlignment.Bottom;
                alertControl.Margin = new Thickness(0, 0, 0, 0);
                StatusBar.StatusPanel.Children.Add(alertControl);
            }));
        }

        /// <summary>
        /// Each control goes through the same three steps: dispose if disposable, remove from the
        /// status panel, clear the field. The null checks make a repeated logout do nothing.
        /// </summary>
        private void PostLogoutProcess()
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (alertControl != null)
                {
                    DisposeControl(alertControl);
                    StatusBar.StatusPanel.Children.Remove(alertControl);
                    alertControl = null;
                }

                if (tickerControl != null)
                {
                    DisposeControl(tickerControl);
                    StatusBar.StatusPanel.Children.Remove(tickerControl);
                    tickerControl = null;
                }

                if (qbtControl != null)
                {
                    DisposeControl(qbtControl);
                    StatusBar.StatusPanel.Children.Remove(qbtControl);
                    qbtControl = null;
                }
            }));
        }

        /// <summary>
        /// Controls that do not implement IDisposable are only removed by the callers, not
        /// released.
        /// </summary>
        private void DisposeControl(UserControl control)
        {
            if (control is IDisposable)
            {
                (control as IDisposable).Dispose();
            }
        }

        private void ShowTickerBar(bool bIsShow)
        {
            // Nothing to do when the ticker already exists and its IsVisible matches the request,
            // or when hiding is requested and no ticker exists. A hidden ticker is out of the
            // tree, so IsVisible is false and a later show passes this check.
            if ((tickerControl != null && tickerControl.IsVisible == bIsShow) || (tickerControl == null && bIsShow == false))
            {
                return;
            }

            if (bIsShow)
            {
                // Each show creates a new instance by name through ClassFactory and overwrites the
                // field. It is activated before being added at row 1, column 0.
                tickerControl = ClassFactory.CreateInstance<UserControl>("Dratefen.QUATEZO.Modules.Legacy.Ticker");
                ActivateControl(tickerControl);
                tickerControl.Margin = new Thickness(2, 10, 2, 10);
                tickerControl.SetValue(Grid.RowProperty, 1);
                tickerControl.SetValue(Grid.ColumnProperty, 0);
                StatusBar.StatusPanel.Children.Add(tickerControl);
            }
            else
            {
                // Hiding deactivates the ticker and removes it from the panel, but keeps the
                // reference until PostLogoutProcess disposes it.
                if (tickerControl != null)
                {
                    DeactivateControl(tickerControl);
                    StatusBar.StatusPanel.Children.Remove(tickerControl);
                }
            }
        }

        private void ShowQuickBalancesBar(bool bIsShow)
        {
            // Same no-op rule as ShowTickerBar: the visibility already matches, or hiding is
            // requested with no control present.
            if ((qbtControl != null && qbtControl.IsVisible == bIsShow) || (qbtControl == null && bIsShow == false))
            {
                return;
            }

            if (bIsShow)
            {
                // The quick-balance control is placed in row 0 and spans four columns, above the
                // ticker's row 1.
                qbtControl = ClassFactory.CreateInstance<UserControl>("Dratefen.QUATEZO.Modules.QuickBalances");
                ActivateControl(qbtControl);
                qbtControl.SetValue(Grid.RowProperty, 0);
                qbtControl.SetValue(Grid.ColumnProperty, 0);
                qbtControl.SetValue(Grid.ColumnSpanProperty, 4);
                StatusBar.StatusPanel.Children.Add(qbtControl);
            }
            else
            {
                if (qbtControl != null)
                {
                    DeactivateControl(qbtControl);
                    StatusBar.StatusPanel.Children.Remove(qbtControl);
                }
            }
        }

        /// <summary>
        /// The control itself is checked for IToolWindow first, then its DataContext. If neither
        /// implements it, nothing is activated.
        /// </summary>
        private void ActivateControl(UserControl control)
        {
            if (control is IToolWindow)
            {
                (control as IToolWindow).ActivatePane();
            }
            else if (control.DataContext != null && control.DataContext is IToolWindow)
            {
                (control.DataContext as IToolWindow).ActivatePane();
            }
        }

        /// <summary>
        /// Mirrors ActivateControl: the control is checked first, then its DataContext, and
        /// Deactivate is called on whichever implements IToolWindow.
        /// </summary>
        private void DeactivateControl(UserControl control)
        {
            if (control is IToolWindow)
            {
                (control as IToolWindow).Deactivate();
            }
            else if (control.DataContext != null && control.DataContext is IToolWindow)
            {
                (control.DataContext as IToolWindow).Deactivate();
            }
        }

        /// <summary>
        /// Handles the Closed event of the ShellView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ShellView_Closed(object sender, EventArgs e)
        {
            // Closed is only raised when Closing was not cancelled, that is in the REBOOTING or
            // ApplicationClosed states. Disposing here ends the application.
            Dispose();
        }

        /// <summary>
        /// Gets or sets the view model.
        /// </summary>
        /// <value>The view model.</value>
        private ShellViewModel ViewModel { get; set; }

        #region IDisposable

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Calls the private overload with true, which disposes the view model and shuts the
            // application down on the first call only.
            Dispose(true);
            // Suppresses finalization for this object; the class declares no finalizer of its own.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        private void Dispose(bool disposing)
        {
            // The disposed flag makes a second call do nothing.
            if (!disposed)
            {
                if (disposing)
                {
                    // The view model is disposed before Application.Current.Shutdown is requested.
                    ViewModel.Dispose();
                    System.Windows.Application.Current.Shutdown();
                }
            }
            disposed = true;
        }

        #endregion 

        #region Window Related Controls Events

        /// <summary>
        /// Called when header left mouse button event occured.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            // Only the left button is handled. A double click toggles between Normal and Maximized
            // and leaves a minimized window alone. DragMove still runs afterwards.
            if (e.ChangedButton == MouseButton.Left)
            {
                if (e.ClickCount == 2)
                {
                    //double click
                    if (this.WindowState == WindowState.Normal)
                    {
                        this.WindowState = WindowState.Maximized;
                    }
                    else if (this.WindowState == WindowState.Maximized)
                    {
                        this.WindowState = WindowState.Normal;
                    }
                }
                this.DragMove();
            }
        }
        #endregion

        /// <summary>
        /// Each command is registered as a class binding on Window, so its handler, which refers to
        /// this shell's view model, runs for that command in any Window of the process.
        /// </summary>
        private void InitializeCommands()
        {
            //
            //Create command for Display Layout Save button in the view and bind with xamButton
            //Display Layout Save = Ctrl-S is the shortcut
            //
            RoutedUICommand cmdLayoutSave = new RoutedUICommand("Save Layouts", "SaveLayoutsCommand", typeof(Window));
            // The button and the Ctrl+S gesture both raise the same routed command, which the
            // class binding routes to layoutSaveButton_Click.
            layoutSaveButton.Command = cmdLayoutSave;

            CommandBinding cmdbinding = new CommandBinding();
            cmdbinding.Command = cmdLayoutSave;
            cmdbinding.Executed += new ExecutedRoutedEventHandler(layoutSaveButton_Click);
            CommandManager.RegisterClassCommandBinding(typeof(Window), cmdbinding);
            cmdLayoutSave.InputGestures.Add(new KeyGesture(Key.S, ModifierKeys.Control));

            //
            //Create command for Trace and bind with xamButton
            //Trace command need Alt+Ctrl+Shift+T as the shortcut
            //
            RoutedUICommand cmdTrace = new RoutedUICommand("Trace Window", "TraceWindowCommand", typeof(Window));
            // The trace button and the Ctrl+Alt+Shift+T gesture share the command handled by
            // DisplayTraceToolButton_Click.
            DisplayTraceToolButton.Command = cmdTrace;

            cmdbinding = new CommandBinding();
            cmdbinding.Command = cmdTrace;
            cmdbinding.Executed += new ExecutedRoutedEventHandler(DisplayTraceToolButton_Click);
            CommandManager.RegisterClassCommandBinding(typeof(Window), cmdbinding);
            cmdTrace.InputGestures.Add(new KeyGesture(Key.T, ModifierKeys.Control | ModifierKeys.Alt | ModifierKeys.Shift));
        }

        private void layoutSaveButton_Click(object sender, RoutedEventArgs e)
        {
            // Saving layouts is delegated entirely to the view model.
            ViewModel.SaveLayout();
        }

        private void DisplayTraceToolButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the logger view as a modal pane, requested by its module name.
            ViewModel.AddModalPane("Dratefen.QUATEZO.Modules.Logger.View");
        }

        #region IShell

        /// <summary>
        /// Gets the Footer Panel
        /// </summary>
        public Panel Footer
        {
            // Exposes the XAML panel so IShell consumers can place content in the footer.
            get { return footerPanel; }
        }

        /// <summary>
        /// Gets the Header Panel
        /// </summary>
        public Panel Header
        {
            get { return headerPanel; }
        }

        /// <summary>
        /// Gets the Layout Panel
        /// </summary>
        public Panel LayoutPanel
        {
            get { return layoutSection; }
        }

        /// <summary>
        /// Shows the window only when it is not already active. ShowActivated makes it take
        /// activation as it appears.
        /// </summary>
        public void DisplayShell()
        {
            if (!IsActive)
            {
                ShowActivated = true;
                this.Show();
            }
        }
        #endregion

        #region Application Properties

        /// <summary>
        /// Gets or sets the Application Storage Service import.
        /// </summary>
        /// <value>The application storage service.</value>
        [Import]
        private Lazy<IApplicationStorageService> _appStorageService { get; set; }

        /// <summary>
        /// Gets or sets the Logger import
        /// </summary>
        /// <value>The Logger.</value>
        [Import]
        private Lazy<ILogger> _logger { get; set; }

        /// <summary>
        /// Gets the Application Properties from the storage service
        /// </summary>
        private void GetApplicationProperties()
        {
            // Requests the record keyed by DefaultShellName. The callback assigns AppProperties
            // only for a non-null result, so a missing record leaves AppProperties as it was, and
            // LoadApplicationProperties then does nothing.
            var request = new Request<string, ApplicationProperties>(DefaultShellName, (value) =>
                {
                    if (value != null && value.Result != null)
                    {
                        this.ViewModel.AppProperties = value.Result;
                    }
                });

            // The request runs against the imported storage service, resolved lazily on first use.
            request.Invoke(_appStorageService.Value);
        }

        /// <summary>
        /// Loads the Application Properties to the shell
        /// </summary>
        private void LoadApplicationProperties()
        {
            // Without stored properties the window keeps its default state and QAT.
            if (this.ViewModel.AppProperties != null)
            {
                if (this.ViewModel.AppProperties.WindowState == WindowState.Normal)
                {
                    // For a Normal state the window is restored first, then moved and sized to the
                    // stored bounds. Those are cast to int, so a stored Left of 100.7 becomes 100.
                    this.ViewModel.RestoreWindowCommand.Execute(null);

                    // The presentation source is null while the window has no native window yet.
                    // In that case the stored bounds are skipped, but the restore above has
                    // already run.
                    HwndSource source = (HwndSource)PresentationSource.FromVisual(this);

                    if (source != null)
                    {
                        User32.MoveWindow(source.Handle, (int)this.ViewModel.AppProperties.Left, (int)this.ViewModel.AppProperties.Top, (int)this.ViewModel.AppProperties.Width, (int)this.ViewModel.AppProperties.Height, true);
                    }
                }
                else if (this.ViewModel.AppProperties.WindowState == WindowState.Maximized)
                {
                    this.ViewModel.MaximizeWindowCommand.Execute(null);
                }
                else if (this.ViewModel.AppProperties.WindowState == WindowState.Minimized)
                {
                    this.ViewModel.MinimizeWindowCommand.Execute(null);
                }
                // Focus is restored only if the stored record says the window had it and the
                // window can take focus.
                if (this.ViewModel.AppProperties.HasFocus && this.Focusable)
                {
                    this.Focus();
                }

                // The QAT layout is applied whatever window state was stored.
                LoadQuickAccessToolbars(this.ViewModel.AppProperties.QAT);
            }
        }

        /// <summary>
        /// Saves the Application Properties.
        /// </summary>
        private void SaveApplicationProperties()
        {
            // With no AppProperties loaded, nothing is saved.
            if (this.ViewModel.AppProperties != null)
            {
                this.ViewModel.AppProperties.Name = DefaultShellName;
                this.ViewModel.AppProperties.Width = this.ActualWidth;
                this.ViewModel.AppProperties.Height = this.ActualHeight;
                this.ViewModel.AppProperties.HasFocus = this.IsFocused;
                // The QAT is stored as the comma-separated string built by GetQuickAccessToolbars.
                this.ViewModel.AppProperties.QAT = GetQuickAccessToolbars();

                var request = new Request<ApplicationProperties, bool>(this.ViewModel.AppProperties, (value) =>
                    {
                        // Only a successful save is logged. A false or null result passes
                        // silently.
                        if (value != null && value.Result)
                        {
                            _logger.Value.Info(MethodBase.GetCurrentMethod(), "Application Properties Saved Successfully");
                        }
                    });

                request.Invoke(_appStorageService.Value);
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Only the message routed to WmGetMinMaxInfo is marked handled. Every other message
        /// returns zero unhandled, so WPF processes it normally.
        /// </summary>
        private static IntPtr WindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case 0x0024:
                    WmGetMinMaxInfo(hwnd, lParam);
                    handled = true;
                    break;
            }
            return (IntPtr)0;
        }

        private static void WmGetMinMaxInfo(IntPtr hwnd, IntPtr lParam)
        {
            // Copies the MINMAXINFO structure that lParam points to, so it can be changed and
            // written back.
            User32.MINMAXINFO mmi = (User32.MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(User32.MINMAXINFO));
            int MONITOR_DEFAULTTONEAREST = 0x00000002;
            // Uses the monitor nearest the window, so a maximize always targets some display.
            IntPtr monitor = User32.MonitorFromWindow(hwnd, MONITOR_DEFAULTTONEAREST);
            if (monitor != IntPtr.Zero)
            {
                User32.MONITORINFO monitorInfo = new User32.MONITORINFO();
                User32.GetMonitorInfo(monitor, monitorInfo);
                User32.RECT rcWorkArea = monitorInfo.rcWork;
                User32.RECT rcMonitorArea = monitorInfo.rcMonitor;
                // Max position is the work area's offset from the monitor's origin, and max size
                // is the work area's extent. For a monitor of 0,0–1920,1080 with a work area of
                // 40,0–1920,1080, the window maximizes at (40,0) with size 1880×1080.
                mmi.ptMaxPosition.X = Math.Abs(rcWorkArea.Left - rcMonitorArea.Left);
                mmi.ptMaxPosition.Y = Math.Abs(rcWorkArea.Top - rcMonitorArea.Top);
                mmi.ptMaxSize.X = Math.Abs(rcWorkArea.Right - rcWorkArea.Left);
                mmi.ptMaxSize.Y = Math.Abs(rcWorkArea.Bottom - rcWorkArea.Top);
            }
            // Writes the structure back to lParam. When no monitor was found it is written back
            // unchanged.
            Marshal.StructureToPtr(mmi, lParam, true);
        }

        /// <summary>
        /// Gets the Quick Access Toolbar Layout
        /// </summary>
        /// <returns></returns>
        private string GetQuickAccessToolbars()
        {
            // Builds a comma-separated list of the QAT items' TargetId values, adding the
            // IsBelowRibbon marker when the toolbar sits below the ribbon, then drops the trailing
            // comma. Items Quotes and Orders below the ribbon give "Quotes,Orders,ISBELOWRIBBON".
            // An empty toolbar above the ribbon gives an empty string, which loading replaces with
            // DefaultQATIds.
            string qatlayoutNames = string.Empty;
            XamRibbon ribbon = UIHelper.FindChild<XamRibbon>(this.LayoutRoot, RibbonName);
            if (ribbon != null && ribbon.QuickAccessToolbar!=null )
            {
                StringBuilder sbQatlayout = new StringBuilder();
                /// Store button Tools Id in QAT, on shell launch read button Tools and add them in QAT
                foreach (var qatitem in ribbon.QuickAccessToolbar.Items)
                {
                    // Each QAT item is cast to QatPlaceholderTool, the same type
                    // LoadQuickAccessToolbars adds.
                    sbQatlayout.Append(((QatPlaceholderTool)qatitem).TargetId);
                    sbQatlayout.Append(",");
                }
                // if Quick Access toolbar is below ribbon than we need to store state in QAT string
                if (ribbon.QuickAccessToolbar.IsBelowRibbon)
                {
                    sbQatlayout.Append(IsBelowRibbon);
                    sbQatlayout.Append(",");
                }
                if (sbQatlayout.Length > 0)
                {
                    qatlayoutNames = sbQatlayout.ToString(0, sbQatlayout.Length - 1);
                }
            }
            return qatlayoutNames;
        }

        /// <summary>
        /// Loads the Quick Access Toolbars
        /// </summary>
        /// <param name="strQAT">The string QAT.</param>
        private void LoadQuickAccessToolbars(string strQAT)
        {
            // Rebuilds the QAT from the saved string. For "Quotes,Missing,ISBELOWRIBBON", Quotes
            // is added if a matching ribbon tool exists, Missing is dropped, and the marker moves
            // the toolbar below the ribbon. Without the marker the location is left unchanged.
            XamRibbon ribbon = UIHelper.FindChild<XamRibbon>(this.LayoutRoot, RibbonName);

            if (ribbon != null && ribbon.QuickAccessToolbar != null)
            {
                // Existing items are cleared first, so the result reflects only the string.
                ribbon.QuickAccessToolbar.Items.Clear();

                if (string.IsNullOrEmpty(strQAT))
                {
                    strQAT = DefaultQATIds;
                }
                string[] qatToolIds = strQAT.Split(',');

                if (qatToolIds.Count() > 0 && ribbon != null)
                {
                    QatPlaceholderTool placeholderTool;

                    foreach (string id in qatToolIds.ToList())
                    {
                        // The marker is matched case-sensitively, while tool ids are matched
                        // case-insensitively in IsButtonToolFound. The marker is also passed to
                        // that lookup below and becomes a QAT item only if some tool has that id.
                        if (id.Equals(IsBelowRibbon))
                        {
                            ribbon.QuickAccessToolbarLocation = QuickAccessToolbarLocation.BelowRibbon;
                        }

                        if (IsButtonToolFound(ribbon, id))
                        {
                            placeholderTool = new QatPlaceholderTool(id);
                            ribbon.QuickAccessToolbar.Items.Add(placeholderTool);
                        }
                    }
                }
            }
        }
        #region QatLayout

        const string QATPREFERENCES = "QUICKACCESSTOOLBAR";
        const string QATNAMES = "QUICK_ACCESS_TOOLBAR_PERSISTENCE";
        /// <summary>
        /// Name of the ribbon looked up under LayoutRoot by both the save and load of the QAT.
        /// </summary>
        const string RibbonName = "XamRibbon1";
        /// <summary>
        /// Layout used when the stored QAT string is null or empty.
        /// </summary>
        const string DefaultQATIds = "Quotes,StocksOptions";
        const string IsBelowRibbon = "ISBELOWRIBBON";

        /// <summary>
        /// Determines whether [is find Button or Menu Tool in application ribbon] [the specified ribbon].
        /// </summary>
        /// <param name="ribbon">The ribbon.</param>
        /// <param name="id">The ID of button or Menu Tool.</param>
        /// <returns>
        ///   <c>true</c> if [is find Button or Menu tool] [the specified ribbon] otherwise, <c>false</c>.
        /// </returns>
        private bool IsButtonToolFound(XamRibbon ribbon, string id)
        {
            // Searches the direct items of each group in TabsInView for a ButtonTool or MenuTool
            // with the id. It then checks the application menu's items: a MenuTool's own id, the
            // ButtonTool entries directly under it, or a top-level ButtonTool. Comparisons ignore
            // case, and tools nested more deeply are not searched.
            foreach (RibbonTabItem rpitem in ribbon.TabsInView)
            {
                foreach (RibbonGroup rgitem in rpitem.RibbonGroups)
                {
                    for (int i = 0; i <= rgitem.Items.Count - 1; i++)
                    {
                        if (rgitem.Items[i] is ButtonTool && (rgitem.Items[i] as ButtonTool).Id.Equals(id, StringComparison.OrdinalIgnoreCase))
                        {
                            return true;
                        }
                        else if (rgitem.Items[i] is MenuTool && (rgitem.Items[i] as MenuTool).Id.Equals(id, StringComparison.OrdinalIgnoreCase))
                        {
                            return true;
                        }
                        
                    }
                }
            }

            // The application menu is checked only after no tab group matched.
            for (int i = 0; i <= ribbon.ApplicationMenu.Items.Count - 1; i++)
            {
                MenuTool menutool = (ribbon.ApplicationMenu.Items[i] as MenuTool);
                if (menutool != null)
                {
                    if (menutool.Id.Equals(id, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }

                    for (int j = 0; j <= menutool.Items.Count - 1; j++)
                    {
                        if (menutool.Items[j] is ButtonTool && (menutool.Items[j] as ButtonTool).Id.Equals(id, StringComparison.OrdinalIgnoreCase))
                        {
                            return true;
                        }
                    }
                }

                ButtonTool button = (ribbon.ApplicationMenu.Items[i] as ButtonTool);
                if (button != null && button.Id.Equals(id, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            // No tab or application menu tool carries the id, so the caller skips it.
            return false;
        }
        #endregion
        #endregion
    }
}

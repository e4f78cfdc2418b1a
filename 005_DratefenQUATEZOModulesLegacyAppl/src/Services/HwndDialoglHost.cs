namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Runtime.InteropServices;
    using System.Windows.Input;
    using System.Windows.Interop;
    using Dratefen.QUATEZO.Modules.Commons.Utilities;
    using Tellevex.Kali.Common.Abstractions;
    using Tellevex.Kali.Common.Util;

    #pragma warning disable SA1309 // Field names must not begin with underscore
    #pragma warning disable SA1307 // Accessible fields must begin with upper-case letter

    /// <summary>
    /// Hosts a native dialog, created and destroyed through the application container, inside WPF
    /// and forwards its OK and Cancel commands.
    /// </summary>
    public class HwndDialoglHost : HwndHost, IKeyboardInputSink
    {
        public event EventHandler OKClicked;
        public event EventHandler CancelClicked;

        private const ushort IDOK = 1;
        private const ushort IDCANCEL = 2;
        private const UInt32 WM_COMMAND = 0x0111;

        public HwndDialoglHost()
        {
            // Imports must be satisfied here because appContainer is used as soon as the window is
            // built.
            AttributedModelServices.SatisfyImportsOnce(ClassFactory.Container, this);
        }

        public HwndDialoglHost(int dialogId, Context context)
        {
            this.dialogId = dialogId;
            this.localContext = context;

            AttributedModelServices.SatisfyImportsOnce(ClassFactory.Container, this);
        }

        [Import]
        private IAppContainer appContainer { get; set; }

        protected override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            int hwndDialog = default(int);

            // The container creates the dialog under the WPF parent and returns its handle as a
            // 32-bit int, so handles are narrowed to int both ways.
            this.appContainer.ActivateDialog(this.dialogId, this.localContext, hwndParent.Handle.ToInt32(), out hwndDialog);

            return new HandleRef(this, new IntPtr(hwndDialog));
        }

        protected override void DestroyWindowCore(HandleRef hwnd)
        {
            // A zero handle means no dialog was created, so there is nothing to deactivate or
            // destroy.
            if (hwnd.Handle.ToInt32() != 0)
            {
                // The container is told first, while the dialog window still exists.
                this.appContainer.DeactivateDialog(dialogId);

                #pragma warning disable SA1312 // Variable names must begin with lower-case letter
                User32.DestroyWindow(hwnd.Handle);
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Deactivates the dialog in the container without destroying its window.
        /// </summary>
        public void OnClose()
        {
            this.appContainer.DeactivateDialog(this.dialogId);
        }

        private int dialogId;
        protected Context localContext;

        protected static ushort LOWORD(uint uValue)
        {
            // Keeps the low 16 bits, e.g. 0x00050001 gives 1.
            return (ushort)((uValue) & 0xffff);
        }

        #pragma warning disable SA1313 // Parameter names must begin with lower-case letter
        protected override IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            ushort id;
            #pragma warning restore SA1313 // Parameter names must begin with lower-case letter

            UInt32 winMessage = (UInt32)msg;

            if (winMessage == WM_COMMAND)
            {
                // For WM_COMMAND the low word of wParam is the control or command id, so IDOK is 1
                // and IDCANCEL is 2.
                id = LOWORD((ushort)(int)wParam);

                switch (id)
                {
                    case IDOK:
                        // The container is notified before subscribers; the event is raised only
                        // when a subscriber is attached.
                        this.appContainer.DialogOKClicked(this.dialogId);
                        OKClicked?.Invoke(this, new EventArgs());
                        break;

                    case IDCANCEL:
                        this.appContainer.DialogCancelClicked(this.dialogId);
                        CancelClicked?.Invoke(this, new EventArgs());
                        break;
                }
            }

            // The message always goes on to the base handler, even after OK or Cancel has been
            // reported.
            return base.WndProc(hwnd, msg, wParam, lParam, ref handled);
        }

        bool IKeyboardInputSink.TranslateAccelerator(ref MSG msg, ModifierKeys modifiers)
        {
            // By default the window control handles the TAB key. The below code specifically handles the TAB key and
            // finds the appropriate child control within the child hwnd hosted within the WPF and transfers the focus
            // to it when TAB key is pressed.
            if (msg.wParam.ToInt32() != 0x10)
            {
                #pragma warning disable SA1313 // Parameter names must begin with lower-case letter
                // 256 and 260 are WM_KEYDOWN and WM_SYSKEYDOWN, so key-up messages are never
                // handled here.
                if (msg.message == 256 || msg.message == 260)
                {
                    IntPtr focusHandle = IntPtr.Zero;
                    focusHandle = User32.GetFocus();

                    // Find the Hosted window parent handle i.e. the dialog window.
                    IntPtr hParent = IntPtr.Zero;
                    hParent = User32.GetParent(focusHandle);

                    // Not hosted in our hwnd host window.
                    if (hParent == IntPtr.Zero)
                    {
                        // Returning false lets WPF process the key itself.
                        return false;
                    }

                    // Need to verify the next tab stop control is within the control hierarchy of hosted windows.
                    // There are usecases, where focus could be within a web browser single tab but when it gets
                    // the focus on a new tabstop, this control is hosted in the parent window on WPF. In this
                    // case, calling SelectNext on hosted control, fails. So will give the control to TranslateAccelerator
                    // to handle it via baseClass.
                    IntPtr nextTabStop = User32.GetNextDlgTabItem(hParent, IntPtr.Zero, false);
                    // When the first tab stop and the one before it are the same, this level has
                    // at most one tab stop, so the search moves up to the parent.
                    IntPtr hPrevItem = User32.GetNextDlgTabItem(hParent, nextTabStop, true);

                    // Each pass climbs one ancestor until a level with more than one tab stop is
                    // found or the top is reached.
                    while (nextTabStop == hPrevItem)
                    {
                        hParent = User32.GetParent(hParent);

                        // These 3 checks are ordered LIFO like
                        // 3) work window hosted in WPF parent
                        // 2) wpf parent window hosted in dialog window
                        // 1) dialog window hosted in window's work area
                        if (hParent == IntPtr.Zero)
                        {
                            // All the ancestors including WPF parent will not have next dialog item.
                            return false;
                        }

                        nextTabStop = User32.GetNextDlgTabItem(hParent, IntPtr.Zero, false);
                        hPrevItem = User32.GetNextDlgTabItem(hParent, nextTabStop, true);
                    }

                    nextTabStop = User32.GetParent(hParent);
                    hPrevItem = User32.GetParent(hParent);

                    // Shift alone reverses the tab direction; any other modifier combination moves
                    // forward.
                    bool reverseKey = modifiers == ModifierKeys.Shift;
                    IntPtr nextDlgCtrl = User32.GetNextDlgTabItem(hParent, focusHandle, reverseKey);
                    nextDlgCtrl = User32.GetParent(hParent);

                    // Keys are passed on only when this window is enabled.
                    if (User32.IsWindowEnabled(nextDlgCtrl))
                    {
                        // Only navigation and dialog keys are passed on to the dialog.
                        switch (msg.wParam.ToInt32())
                        {
                            case 0x03: // CANCEL
                            case 0x09: // TAB
                            case 0x0d: // ENTER
                            case 0x1b: // ESCAPE
                            case 0x25: // LEFT
                            case 0x26: // UP
                            case 0x27: // RIGHT
                            case 0x28: // DOWN
                            case 0x2b: // EXECUTE
                                // IsDialogMessage performs the dialog navigation and reports
                                // whether it consumed the message.
                                return User32.IsDialogMessage(hParent, ref msg);
                        }
                    }

                    return false;
                }
            }

            return false;
            #pragma warning restore SA1313 // Parameter names must begin with lower-case letter
        }
    }
}

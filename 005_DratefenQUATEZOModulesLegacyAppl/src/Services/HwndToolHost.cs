using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.ComponentModel.Composition;

using Tellevex.Kali.Common.Abstractions;
using Tellevex.Kali.Common.Util;

using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Commons.Utilities;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
  /// <summary>
  /// Hosts a tool's Win32 window inside WPF and handles keyboard navigation
  /// between the controls of the hosted dialog.
  /// </summary>
  public class HwndToolHost : System.Windows.Interop.HwndHost, System.Windows.Interop.IKeyboardInputSink
  {
    #region Member variables

    private const int VK_CANCEL = 3;
    private const int VK_SHIFT = 16;
    private const int WM_KEYDOWN = 256;
    private const int WM_SYSKEYDOWN = 260;

    [Import]
    protected IAppContainer appContainer { get; set; }
    protected string toolId;
    protected Context localContext;

    #endregion
 
    public HwndToolHost(string toolId, Context context = null, IToolWindow parentWindow = null)
    {
      this.toolId = toolId;
      this.ParentWindow = parentWindow;
      // A null context is replaced with an empty one, so later lookups and Merge always have an
      // object.
      if (context == null)
        context = new Context();

      localContext = context;
      // Imports are satisfied in the constructor, so appContainer is set before WPF calls
      // BuildWindowCore.
      AttributedModelServices.SatisfyImportsOnce(ClassFactory.Container, this);
    }

    public IntPtr ParentHwnd { get; protected set; }

    /// <summary>
    /// If we're opening this tool in a new window then the parent window field will be set.
    /// </summary>
    public IToolWindow ParentWindow { get; private set; }

    /// <summary>
    /// Creates the window to be hosted.
    /// </summary>
    /// <param name="hwndParent">The window handle of the parent window.</param>
    /// <returns>When overridden in a derived class, returns a System.Runtime.InteropServices.HandleRef
    /// to the hosted window.</returns>
    protected override System.Runtime.InteropServices.HandleRef BuildWindowCore(System.Runtime.InteropServices.HandleRef hwndParent)
    {
      int hwnd = 0;
      this.ParentHwnd = hwndParent.Handle;

      //Can't see how the seed context would have a possible inNewWindow flag, but just in case.
      bool needsOwnWindow = true;
      // The flag defaults to true, so a tool opens in its own window unless the context explicitly
      // holds false.
      if (localContext != null && localContext["InNewWindow"] != null)
        needsOwnWindow = (bool)localContext["InNewWindow"];

      // ActivateTool writes the tool's window handle into hwnd. A result of zero reaches
      // DestroyWindowCore as a zero handle, which is then skipped.
      appContainer.ActivateTool(toolId, localContext, needsOwnWindow, this, ref hwnd);
      IntPtr handle = new IntPtr(hwnd);
      return new System.Runtime.InteropServices.HandleRef(this, handle);
    }

    protected override void DestroyWindowCore(HandleRef hwnd)
    {
      //Deregister the tool from the ApplicationContainer before its window is destroyed.
      if (hwnd.Handle.ToInt32() != 0)
      { 
        // The tool is deactivated before DestroyWindow, so the container never holds an entry for
        // a window that no longer exists.
        appContainer.DeactivateTool(hwnd);
        User32.DestroyWindow(hwnd.Handle); //This will ensure that the controls get destroyed when the window should be destroyed.
      }
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }

    protected override IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
    {
      return base.WndProc(hwnd, msg, wParam, lParam, ref handled);
    }

    #region Public methods

    /// <summary>
    /// This allows one host to be updated with a new seed context.
    /// </summary>
    public void ChangeSeed(Context seedContext)
    {
      // The new seed is merged into the context that is kept, so keys it does not supply keep
      // their earlier values.
      localContext.Merge(seedContext);
      int hwnd = this.Handle.ToInt32();
      // Passing false reuses the window that is already hosted instead of opening another one. The
      // handle is passed by ref only to fit the signature.
      appContainer.ActivateTool(toolId, localContext, false, this, ref hwnd);
    }

    public bool CanClose()
    {
      return appContainer.CanCloseTool(Handle);
    }
    #endregion

    #region IKeyboardInputSink Members

    bool System.Windows.Interop.IKeyboardInputSink.TranslateAccelerator(ref System.Windows.Interop.MSG msg, System.Windows.Input.ModifierKeys modifiers)
    {
      IntPtr virtualKey = msg.wParam;
      // A bare Shift press is never handled here, so it reaches WPF and becomes the modifier for
      // the following Tab.
      if (virtualKey.ToInt32() == VK_SHIFT)
        return false;
      //These are the messages related to how you keep track of the keyboard keydown and keyup events. http://msdn.microsoft.com/en-us/library/dd375731(v=vs.85).aspx
      //At the time of writing this the most common messages relate to WM_KEYDOWN and WM_SYSKEYDOWN

      if (msg.message == WM_KEYDOWN || msg.message == WM_SYSKEYDOWN)
      {
        IntPtr focusHwnd, parentHwnd;
        focusHwnd = IntPtr.Zero;

        //User32 is the primary Windows API dll for interacting directly with Windows, we have an API wrapper that we use to interact more directly with things 
        //rather than trying to reinvent the wheel when it comes to something like this.
        focusHwnd = User32.GetFocus();

        // Get the dialog which holds the control that's got the focus.
        parentHwnd = IntPtr.Zero; 
        parentHwnd = User32.GetParent(focusHwnd);

        // GetParent returns zero when the focused window has no parent, or when nothing has focus;
        // then there is no dialog to navigate, so WPF handles the key.
        if (parentHwnd == IntPtr.Zero)
          return false;

        // Check for wrap around.  If wrap around, return failure to get us out 
        // of this control.  Note that this won't catch all cases.
        IntPtr nextHwnd = User32.GetNextDlgTabItem(parentHwnd, IntPtr.Zero, false);
        IntPtr prevHwnd = User32.GetNextDlgTabItem(parentHwnd, nextHwnd, true);
        // When the first and last tab stops of a dialog are the same control, that dialog cannot
        // move focus. The loop climbs to the enclosing window until one can, and gives up at the
        // top level.
        while (nextHwnd == prevHwnd)
        {
          parentHwnd = User32.GetParent(parentHwnd);
          if (parentHwnd == IntPtr.Zero)
            return false;

          nextHwnd = User32.GetNextDlgTabItem(parentHwnd, IntPtr.Zero, false);
          prevHwnd = User32.GetNextDlgTabItem(parentHwnd, nextHwnd, true);
        }

        // We are going to handle tabbing, if it's allowed.
        // Are we going forward or backward.
        bool previous = (modifiers == System.Windows.Input.ModifierKeys.Shift);

        // Shift alone selects the backward direction. Shift with Ctrl or Alt compares unequal, so
        // it moves forward.
        IntPtr nextTabStop = User32.GetNextDlgTabItem(parentHwnd, focusHwnd, previous);

        // Navigate to the next/prev control.
        if (User32.IsWindowEnabled(nextTabStop))
          switch (virtualKey.ToInt32())
          {
              case VK_CANCEL:
              case (int)ConsoleKey.Tab:
              case (int)ConsoleKey.Enter:
              case (int)ConsoleKey.Escape:
              case (int)ConsoleKey.LeftArrow:
              case (int)ConsoleKey.UpArrow:
              case (int)ConsoleKey.RightArrow:
              case (int)ConsoleKey.DownArrow:
              case (int)ConsoleKey.Execute:
                // IsDialogMessage performs the dialog's own Tab, arrow, Enter and Escape handling.
                // Its result tells WPF whether the key was consumed here.
                return User32.IsDialogMessage(parentHwnd, ref msg);
              default:
                break;
          }
      }
      return false;
    }

    #endregion
  }
}

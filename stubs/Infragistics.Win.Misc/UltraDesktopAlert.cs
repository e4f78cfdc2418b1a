// Stand-in for the Infragistics WinForms desktop alert (not served here): each Show opens a small
// borderless top-most window near the screen's corner showing the caption, text and image, and
// raises LinkClicked, DropDownButtonClicked and Closed for it. Call it on a thread that pumps
// window messages.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public delegate void DesktopAlertLinkClickedHandler(object sender, DesktopAlertLinkClickedEventArgs e);

    public delegate void DropDownButtonClickedHandler(object sender, DropDownButtonClickedEventArgs e);

    public delegate void DesktopAlertClosedHandler(object sender, DesktopAlertClosedEventArgs e);

    public class UltraDesktopAlert : Component
    {
        private static readonly Size DefaultWindowSize = new Size(300, 90);

        private readonly List<UltraDesktopAlertWindowInfo> openWindows = new List<UltraDesktopAlertWindowInfo>();

        public UltraDesktopAlert()
        {
            Appearance = new Appearance();
            CaptionAppearance = new Appearance();
            TextAppearance = new Appearance();
            AutoClose = DefaultableBoolean.True;
            AutoCloseDelay = 5000;
            CloseButtonVisible = DefaultableBoolean.True;
            DropDownButtonVisible = DefaultableBoolean.False;
            TreatCaptionAsLink = DefaultableBoolean.False;
        }

        /// <summary>Raised when the caption (if TreatCaptionAsLink) or the text of a window is clicked.</summary>
        public event DesktopAlertLinkClickedHandler DesktopAlertLinkClicked;

        public event DropDownButtonClickedHandler DropDownButtonClicked;

        /// <summary>Raised while a window closes, whether by its close button, AutoClose or Close.</summary>
        public event DesktopAlertClosedHandler DesktopAlertClosed;

        /// <summary>The window's colours, background image, opacity (AlphaLevel) and the image's and text's alignment.</summary>
        public Appearance Appearance { get; private set; }

        /// <summary>Its FontData gives the caption's font.</summary>
        public Appearance CaptionAppearance { get; private set; }

        /// <summary>Its FontData gives the text's font.</summary>
        public Appearance TextAppearance { get; private set; }

        /// <summary>Held; the window is always a popup.</summary>
        public DesktopAlertStyle Style { get; set; }

        /// <summary>Held; the window closes without animation.</summary>
        public AnimationStyle AnimationStyleAutoClose { get; set; }

        public DefaultableBoolean AutoClose { get; set; }

        /// <summary>Milliseconds a window stays open when AutoClose is True; 0 or less keeps it open.</summary>
        public int AutoCloseDelay { get; set; }

        public DefaultableBoolean CloseButtonVisible { get; set; }

        public DefaultableBoolean DropDownButtonVisible { get; set; }

        public DefaultableBoolean TreatCaptionAsLink { get; set; }

        /// <summary>Size of every window; an empty size gives a default one.</summary>
        public Size FixedSize { get; set; }

        /// <summary>LineUp: each new window opens above those still open.</summary>
        public MultipleWindowDisplayStyle MultipleWindowDisplayStyle { get; set; }

        /// <summary>
        /// Opens a window with the settings as they are now; later changes to the settings affect
        /// only later windows.
        /// </summary>
        public UltraDesktopAlertWindowInfo Show(UltraDesktopAlertShowWindowInfo showWindowInfo)
        {
            UltraDesktopAlertWindowInfo windowInfo = new UltraDesktopAlertWindowInfo(showWindowInfo.Key);
            DesktopAlertForm form = new DesktopAlertForm(this, windowInfo, showWindowInfo,
                FixedSize.IsEmpty ? DefaultWindowSize : FixedSize);
            windowInfo.DesktopAlertWindow = form;
            form.Location = NextLocation(form.Size);
            openWindows.Add(windowInfo);
            form.Show();
            return windowInfo;
        }

        /// <summary>
        /// The bottom-right corner of the work area (the one ScreenPosition), above the windows still
        /// open; when the column is full it starts again at the bottom.
        /// </summary>
        private Point NextLocation(Size size)
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            int top = area.Bottom - size.Height;
            foreach (UltraDesktopAlertWindowInfo open in openWindows)
            {
                top = Math.Min(top, open.DesktopAlertWindow.Top - size.Height);
            }
            if (top < area.Top)
                top = area.Bottom - size.Height;
            return new Point(area.Right - size.Width, top);
        }

        internal void OnLinkClicked(UltraDesktopAlertWindowInfo windowInfo, DesktopAlertLinkType linkType)
        {
            DesktopAlertLinkClickedHandler handler = DesktopAlertLinkClicked;
            if (handler != null)
                handler(this, new DesktopAlertLinkClickedEventArgs(windowInfo, linkType));
        }

        internal void OnDropDownButtonClicked(UltraDesktopAlertWindowInfo windowInfo, Rectangle buttonScreenRect)
        {
            DropDownButtonClickedHandler handler = DropDownButtonClicked;
            if (handler != null)
                handler(this, new DropDownButtonClickedEventArgs(windowInfo, buttonScreenRect));
        }

        internal void OnWindowClosed(UltraDesktopAlertWindowInfo windowInfo)
        {
            openWindows.Remove(windowInfo);
            DesktopAlertClosedHandler handler = DesktopAlertClosed;
            if (handler != null)
                handler(this, new DesktopAlertClosedEventArgs(windowInfo));
        }

        /// <summary>Closes the windows still open.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (UltraDesktopAlertWindowInfo open in openWindows.ToArray())
                {
                    open.Close();
                }
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>What one window shows, and the key that its events carry back.</summary>
    public class UltraDesktopAlertShowWindowInfo
    {
        /// <summary>Formatted text: character entities such as &amp;lt; show as the characters they stand for.</summary>
        public string Caption { get; set; }

        /// <summary>Formatted text: character entities such as &amp;lt; show as the characters they stand for.</summary>
        public string Text { get; set; }

        public string Key { get; set; }

        public Image Image { get; set; }

        public ScreenPosition ScreenPosition { get; set; }
    }

    /// <summary>A handle on one open (or closed) window.</summary>
    public class UltraDesktopAlertWindowInfo : IDisposable
    {
        internal UltraDesktopAlertWindowInfo(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }

        /// <summary>The window itself.</summary>
        public Form DesktopAlertWindow { get; internal set; }

        public bool Disposed { get; private set; }

        internal bool IsClosed { get; set; }

        /// <summary>Closes the window; Closed is raised before this returns.</summary>
        public void Close()
        {
            if (!IsClosed && DesktopAlertWindow != null)
                DesktopAlertWindow.Close();
        }

        /// <summary>Closes the window if it is open (a closed window is already released).</summary>
        public void Dispose()
        {
            if (Disposed)
                return;
            Disposed = true;
            Close();
        }
    }

    public class DesktopAlertLinkClickedEventArgs : EventArgs
    {
        internal DesktopAlertLinkClickedEventArgs(UltraDesktopAlertWindowInfo windowInfo, DesktopAlertLinkType linkType)
        {
            WindowInfo = windowInfo;
            LinkType = linkType;
        }

        public UltraDesktopAlertWindowInfo WindowInfo { get; private set; }

        public DesktopAlertLinkType LinkType { get; private set; }
    }

    public class DropDownButtonClickedEventArgs : EventArgs
    {
        internal DropDownButtonClickedEventArgs(UltraDesktopAlertWindowInfo windowInfo, Rectangle buttonScreenRect)
        {
            WindowInfo = windowInfo;
            ButtonScreenRect = buttonScreenRect;
        }

        public UltraDesktopAlertWindowInfo WindowInfo { get; private set; }

        /// <summary>The drop-down button's bounds in screen coordinates.</summary>
        public Rectangle ButtonScreenRect { get; private set; }
    }

    public class DesktopAlertClosedEventArgs : EventArgs
    {
        internal DesktopAlertClosedEventArgs(UltraDesktopAlertWindowInfo windowInfo)
        {
            WindowInfo = windowInfo;
        }

        public UltraDesktopAlertWindowInfo WindowInfo { get; private set; }
    }

    public enum DesktopAlertLinkType
    {
        Caption,
        Text
    }

    public enum DesktopAlertStyle
    {
        Popup
    }

    public enum MultipleWindowDisplayStyle
    {
        LineUp
    }

    public enum ScreenPosition
    {
        BottomRight
    }
}

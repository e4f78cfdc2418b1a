// Stand-in for the Infragistics WinForms desktop alert's window (not served here): a borderless
// top-most form that shows the caption, text and image with the alert's settings, closes on its
// close button or after the auto-close delay, and reports clicks to its UltraDesktopAlert.
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    internal class DesktopAlertForm : Form
    {
        private const int Pad = 6;
        private const int ButtonSize = 18;

        private readonly UltraDesktopAlert alert;
        private readonly UltraDesktopAlertWindowInfo windowInfo;
        private readonly Timer closeTimer;

        public DesktopAlertForm(UltraDesktopAlert alert, UltraDesktopAlertWindowInfo windowInfo,
            UltraDesktopAlertShowWindowInfo info, Size size)
        {
            this.alert = alert;
            this.windowInfo = windowInfo;
            Appearance appearance = alert.Appearance;

            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            ClientSize = size;
            // Caption and text are only entity-decoded here, so formatting tags in them appear as
            // literal characters; the Infragistics alert treats its caption and text as formatted
            // text and renders such markup.
            Text = WebUtility.HtmlDecode(info.Caption ?? string.Empty);
            Opacity = Math.Max(0, Math.Min(255, (int)appearance.AlphaLevel)) / 255.0;
            BackColor = appearance.BackColor.IsEmpty ? SystemColors.Info : appearance.BackColor;
            if (appearance.ImageBackground != null)
            {
                BackgroundImage = appearance.ImageBackground;
                BackgroundImageLayout = ImageLayout.Stretch;
            }
            Color foreColor = appearance.ForeColor.IsEmpty ? SystemColors.InfoText : appearance.ForeColor;

            // Buttons stand at the top right, the caption left of them, the body below.
            int right = ClientSize.Width - Pad;
            if (alert.CloseButtonVisible == DefaultableBoolean.True)
            {
                Button close = NewButton("\u00D7", ref right);
                close.Click += (sender, e) => Close();
            }
            if (alert.DropDownButtonVisible == DefaultableBoolean.True)
            {
                Button dropDown = NewButton("\u25BE", ref right);
                dropDown.Click += (sender, e) =>
                    alert.OnDropDownButtonClicked(windowInfo, dropDown.RectangleToScreen(dropDown.ClientRectangle));
            }

            Font captionFont = alert.CaptionAppearance.FontData.ToFont(Font);
            Label caption;
            if (alert.TreatCaptionAsLink == DefaultableBoolean.True)
            {
                LinkLabel link = new LinkLabel();
                link.LinkClicked += (sender, e) => alert.OnLinkClicked(windowInfo, DesktopAlertLinkType.Caption);
                caption = link;
            }
            else
            {
                caption = new Label();
                caption.ForeColor = foreColor;
            }
            caption.Text = Text;
            caption.Font = captionFont;
            caption.AutoEllipsis = true;
            caption.UseMnemonic = false;
            caption.BackColor = Color.Transparent;
            int captionHeight = Math.Max(captionFont.Height + 2, ButtonSize);
            caption.Bounds = new Rectangle(Pad, Pad, Math.Max(0, right - Pad), captionHeight);
            Controls.Add(caption);

            Rectangle body = new Rectangle(Pad, Pad + captionHeight + 2, ClientSize.Width - 2 * Pad,
                ClientSize.Height - captionHeight - 3 * Pad);
            Rectangle textArea = body;
            if (info.Image != null)
            {
                Size imageSize = new Size(Math.Min(info.Image.Width, body.Width), Math.Min(info.Image.Height, body.Height));
                int x = appearance.ImageHAlign == HAlign.Right ? body.Right - imageSize.Width : body.Left;
                int y = appearance.ImageVAlign == VAlign.Bottom
                    ? body.Bottom - imageSize.Height
                    : body.Top + (body.Height - imageSize.Height) / 2;
                PictureBox picture = new PictureBox();
                picture.Image = info.Image;
                picture.SizeMode = PictureBoxSizeMode.Zoom;
                picture.BackColor = Color.Transparent;
                picture.Bounds = new Rectangle(new Point(x, y), imageSize);
                Controls.Add(picture);
                int textWidth = Math.Max(0, body.Width - imageSize.Width - Pad);
                textArea = appearance.ImageHAlign == HAlign.Right
                    ? new Rectangle(body.Left, body.Top, textWidth, body.Height)
                    : new Rectangle(body.Right - textWidth, body.Top, textWidth, body.Height);
            }

            // The text is the window's other link: clicking it is reported as a Text link.
            Label text = new Label();
            text.Text = WebUtility.HtmlDecode(info.Text ?? string.Empty);
            text.Font = alert.TextAppearance.FontData.ToFont(Font);
            text.ForeColor = foreColor;
            text.BackColor = Color.Transparent;
            text.UseMnemonic = false;
            text.AutoEllipsis = true;
            text.Cursor = Cursors.Hand;
            text.TextAlign = TextAlignment(appearance.TextHAlign, appearance.TextVAlign);
            text.Bounds = textArea;
            text.Click += (sender, e) => alert.OnLinkClicked(windowInfo, DesktopAlertLinkType.Text);
            Controls.Add(text);

            // When the delay runs out, this stub closes the window at once with no animation, and
            // it ignores AnimationStyleAutoClose. The Infragistics alert plays its auto-close
            // animation before the window goes.
            if (alert.AutoClose == DefaultableBoolean.True && alert.AutoCloseDelay > 0)
            {
                closeTimer = new Timer();
                closeTimer.Interval = alert.AutoCloseDelay;
                closeTimer.Tick += (sender, e) => Close();
                closeTimer.Start();
            }
        }

        /// <summary>The window opens without taking the focus from the application.</summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (closeTimer != null)
            {
                closeTimer.Stop();
                closeTimer.Dispose();
            }
            windowInfo.IsClosed = true;
            base.OnFormClosed(e);
            alert.OnWindowClosed(windowInfo);
        }

        private Button NewButton(string glyph, ref int right)
        {
            Button button = new Button();
            button.Text = glyph;
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.BackColor = Color.Transparent;
            button.TabStop = false;
            button.Bounds = new Rectangle(right - ButtonSize, Pad, ButtonSize, ButtonSize);
            right -= ButtonSize + 2;
            Controls.Add(button);
            return button;
        }

        private static ContentAlignment TextAlignment(HAlign hAlign, VAlign vAlign)
        {
            if (vAlign == VAlign.Bottom)
                return hAlign == HAlign.Right ? ContentAlignment.BottomRight : ContentAlignment.BottomLeft;
            return hAlign == HAlign.Right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
        }
    }
}

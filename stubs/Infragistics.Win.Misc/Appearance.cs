// Stand-in for the Infragistics WinForms appearance types (not served here): plain holders of the
// colours, image, alignment, transparency and font that the desktop alert windows are drawn with.
using System.Drawing;

namespace Infragistics.Win
{
    public class Appearance
    {
        public Appearance()
        {
            AlphaLevel = 255;
            FontData = new FontData();
        }

        /// <summary>Opacity of the window drawn with this appearance, 0 (invisible) to 255 (opaque).</summary>
        public short AlphaLevel { get; set; }

        public Image ImageBackground { get; set; }

        public Alpha ImageBackgroundAlpha { get; set; }

        public Color BackColor { get; set; }

        public Color ForeColor { get; set; }

        public HAlign TextHAlign { get; set; }

        public VAlign TextVAlign { get; set; }

        public HAlign ImageHAlign { get; set; }

        public VAlign ImageVAlign { get; set; }

        public FontData FontData { get; private set; }
    }

    public class FontData
    {
        public string Name { get; set; }

        public float SizeInPoints { get; set; }

        /// <summary>The font named here, with what is not set taken from the fallback.</summary>
        internal Font ToFont(Font fallback)
        {
            return new Font(string.IsNullOrEmpty(Name) ? fallback.FontFamily.Name : Name,
                SizeInPoints > 0 ? SizeInPoints : fallback.SizeInPoints);
        }
    }

    public enum Alpha
    {
        Opaque
    }

    public enum DefaultableBoolean
    {
        True,
        False
    }

    public enum HAlign
    {
        Left,
        Right
    }

    public enum VAlign
    {
        Middle,
        Bottom
    }

    public enum AnimationStyle
    {
        Slide
    }

    public enum DropDownPosition
    {
        BelowAndRight
    }
}

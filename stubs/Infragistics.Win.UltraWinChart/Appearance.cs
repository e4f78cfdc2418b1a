// Stand-in for the Infragistics chart's appearance types (not served here): plain holders of what
// is set on them.
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
    public class LineChartAppearance
    {
        public bool MidPointAnchors { get; set; }

        public int Thickness { get; set; }

        public bool TreatDateTimeAsString { get; set; }
    }

    public class ChartDataAppearance
    {
        public object DataSource { get; set; }
    }

    public class TooltipsAppearance
    {
        public TooltipDisplay Display { get; set; }
    }

    public class ColorAppearance
    {
        public Color ColorBegin { get; set; }

        public Color ColorEnd { get; set; }

        public ColorModels ModelStyle { get; set; }
    }

    public class AxisAppearances
    {
        private readonly AxisAppearance x = new AxisAppearance();
        private readonly AxisAppearance y = new AxisAppearance();
        private readonly AxisAppearance x2 = new AxisAppearance();
        private readonly AxisAppearance y2 = new AxisAppearance();

        public AxisAppearance X { get { return x; } }

        public AxisAppearance Y { get { return y; } }

        public AxisAppearance X2 { get { return x2; } }

        public AxisAppearance Y2 { get { return y2; } }
    }

    public class AxisAppearance
    {
        private readonly AxisLabelAppearance labels = new AxisLabelAppearance();
        private readonly GridLinesAppearance majorGridLines = new GridLinesAppearance();
        private readonly GridLinesAppearance minorGridLines = new GridLinesAppearance();

        public AxisAppearance()
        {
            Visible = true;
        }

        public AxisLabelAppearance Labels { get { return labels; } }

        public AxisTickStyle TickmarkStyle { get; set; }

        public double TickmarkInterval { get; set; }

        public double TickmarkPercentage { get; set; }

        public int Extent { get; set; }

        public int LineThickness { get; set; }

        public bool Visible { get; set; }

        public Color LineColor { get; set; }

        public GridLinesAppearance MajorGridLines { get { return majorGridLines; } }

        public GridLinesAppearance MinorGridLines { get { return minorGridLines; } }
    }

    public class AxisLabelAppearance
    {
        /// <summary>The format a label takes when none is set: the item's own label.</summary>
        public const string DefaultItemFormatString = "<ITEM_LABEL>";

        public AxisLabelAppearance()
        {
            Visible = true;
            ItemFormatString = DefaultItemFormatString;
        }

        public AxisItemLabelFormat ItemFormat { get; set; }

        public string ItemFormatString { get; set; }

        public bool Visible { get; set; }

        public TextOrientation Orientation { get; set; }

        public void ResetItemFormatString()
        {
            ItemFormatString = DefaultItemFormatString;
        }
    }

    public class GridLinesAppearance
    {
        public bool Visible { get; set; }
    }

    /// <summary>How a chart message (such as the empty chart text) is written.</summary>
    public class LabelStyle
    {
        public Font Font { get; set; }

        public bool FontSizeBestFit { get; set; }

        public StringAlignment HorizontalAlign { get; set; }

        public StringAlignment VerticalAlign { get; set; }
    }
}

// Stand-in for the Infragistics chart's shared styles, events and label renderer contract (not
// served here), with the members the chart's users name.
using System;
using System.Collections;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Shared.Styles
{
    public enum ChartType
    {
        LineChart
    }

    public enum AxisItemLabelFormat
    {
        Custom
    }

    public enum AxisTickStyle
    {
        Percentage,
        DataInterval
    }

    public enum TextOrientation
    {
        VerticalLeftFacing
    }

    public enum ColorModels
    {
        ExcelStyle_CustomColors
    }

    public enum TooltipDisplay
    {
        MouseMove
    }
}

namespace Infragistics.UltraChart.Shared.Events
{
    public delegate void ChartDataInvalidEventHandler(object sender, ChartDataInvalidEventArgs e);

    /// <summary>Raised when the chart has no valid data; LabelStyle styles the text it shows.</summary>
    public class ChartDataInvalidEventArgs : EventArgs
    {
        private readonly LabelStyle labelStyle = new LabelStyle();

        public ChartDataInvalidEventArgs(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }

        public LabelStyle LabelStyle
        {
            get { return labelStyle; }
        }
    }
}

namespace Infragistics.UltraChart.Resources
{
    /// <summary>Renders an axis label from its context (the key "ITEM_LABEL" holds the item's label).</summary>
    public interface IRenderLabel
    {
        string ToString(Hashtable context);
    }
}

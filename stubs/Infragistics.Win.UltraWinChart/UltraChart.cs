// Stand-in for the Infragistics WinForms UltraChart (not served here): a plain control that keeps
// the data, axes and appearance set on it and draws nothing. Refresh with no data raises
// InvalidDataReceived, where the chart would show its EmptyChartText.
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.Win.UltraWinChart
{
    public class UltraChart : Control
    {
        private readonly ChartDataAppearance data = new ChartDataAppearance();
        private readonly TooltipsAppearance tooltips = new TooltipsAppearance();
        private readonly ColorAppearance colorModel = new ColorAppearance();
        private AxisAppearances axis = new AxisAppearances();

        public event ChartDataInvalidEventHandler InvalidDataReceived;

        public string EmptyChartText { get; set; }

        public ChartType ChartType { get; set; }

        public LineChartAppearance LineChart { get; set; }

        /// <summary>Label renderers (IRenderLabel) by the name an ItemFormatString names as &lt;NAME&gt;.</summary>
        public Hashtable LabelHash { get; set; }

        public ChartDataAppearance Data
        {
            get { return data; }
        }

        public TooltipsAppearance Tooltips
        {
            get { return tooltips; }
        }

        public ColorAppearance ColorModel
        {
            get { return colorModel; }
        }

        public AxisAppearances Axis
        {
            get { return axis; }
        }

        public void ResetData()
        {
            data.DataSource = null;
        }

        public void ResetAxis()
        {
            axis = new AxisAppearances();
        }

        public override void Refresh()
        {
            base.Refresh();
            DataTable table = data.DataSource as DataTable;
            if (data.DataSource == null || (table != null && table.Rows.Count == 0))
            {
                ChartDataInvalidEventHandler handler = InvalidDataReceived;
                if (handler != null)
                    handler(this, new ChartDataInvalidEventArgs(EmptyChartText));
            }
        }
    }
}

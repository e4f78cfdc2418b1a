using System.ComponentModel.Composition;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Model;

namespace Dratefen.QUATEZO.Modules.Legacy.Chart.ViewModels
{
    /// <summary>
    /// View model of the chart tool; the native window is hosted through its ContentHost.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ChartViewModel : LegacyBaseViewModel
    {
        /// <summary>
        /// Identifier passed to HwndToolHost when the pane is first activated.
        /// </summary>
        private const string ChartID = "8A141C57-4C84-4a30-9582-09B57439C9EA:CHARTS";

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartViewModel"/> class.
        /// </summary>
        public ChartViewModel()
            : base(ChartID)
        {
        }

        /// <summary>
        /// Before the native chart is created, a named custom chart ("SETTINGS_NAME=...") is
        /// appended to the seed after "&amp;"; AppContainer cuts that "&amp;" off when the seed was empty.
        /// </summary>
        public override void ActivatePane()
        {
            if (this.ContentHost == null && this.LocalContext != null && !string.IsNullOrEmpty(this.LocalContext["CustomChartName"] as string))
            {
                this.LocalContext["WindowName"] = "Dratefen.QUATEZO.Modules.Legacy.Chart";
                this.LocalContext["ComSeedDict"] = this.LocalContext["ComSeedDict"] + "&" + this.LocalContext["CustomChartName"];
            }
            base.ActivatePane();
        }
    }
}

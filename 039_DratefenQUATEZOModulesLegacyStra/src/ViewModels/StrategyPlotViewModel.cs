namespace Dratefen.QUATEZO.Modules.Legacy.StrategyPlot.ViewModels
{
	using System.ComponentModel.Composition;
	using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Model;

	/// <summary>
	/// View model of the strategy plot tool; the native window is hosted through its ContentHost.
	/// </summary>
	[Export]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class StrategyPlotViewModel : LegacyBaseViewModel
	{
		/// <summary>
		/// Identifier passed to HwndToolHost when the pane is first activated.
		/// </summary>
		private const string StrategyPlotID = "8A141C57-4C84-4a30-9582-09B57439C9EA:STRATEGYPLOT";

		/// <summary>
		/// Initializes a new instance of the <see cref="StrategyPlotViewModel"/> class.
		/// </summary>
		public StrategyPlotViewModel()
			: base(StrategyPlotID)
		{
		}
	}
}

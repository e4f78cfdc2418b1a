namespace Dratefen.QUATEZO.Modules.Legacy.StrategyPlot.Views
{
	using Dratefen.QUATEZO.Modules.Legacy.StrategyPlot.ViewModels;
	using System.ComponentModel.Composition;
	using System.Windows.Controls;

	/// <summary>
	/// This is the main view for the StrategyPlot workflow.
	/// </summary>
	[Export("Dratefen.QUATEZO.Modules.Legacy.StrategyPlot", typeof(UserControl))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public partial class StrategyPlotView : UserControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="StrategyPlotView"/> class.
		/// </summary>
		/// <param name="viewModel">The view model for the application.</param>
		[ImportingConstructor]
		public StrategyPlotView(StrategyPlotViewModel viewModel)
		{
			// Loads the XAML markup; it must run before anything touches the view's content.
			this.InitializeComponent();
			// Child elements inherit this DataContext, so bindings declared in the markup resolve
			// against the injected view model.
			this.DataContext = viewModel;
		}
	}
}

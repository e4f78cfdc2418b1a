/*
 * Exports a WPF UserControl to MEF under a named contract, with a new instance per import, and
 * binds its XAML to a view model the container injects.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using Dratefen.QUATEZO.Modules.Legacy.OrderStatus.ViewModels;

namespace Dratefen.QUATEZO.Modules.Legacy.OrderStats.Views
{
    /// <summary>
    /// Legacy Order Stats view.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export("Dratefen.QUATEZO.Modules.Legacy.OrderStats", typeof(UserControl))]
    public partial class OrderStatsView : UserControl
    {
        /// <summary>
        /// MEF calls this constructor and supplies the view model from the container.
        /// </summary>
        [ImportingConstructor]
        public OrderStatsView(OrderStatsViewModel viewModel)
        {
            this.InitializeComponent();
            // XAML bindings resolve against this view model.
            this.DataContext = viewModel;
        }
    }
}

/*
 * Exports the order screen to MEF as a UserControl under a contract name, creating a new instance
 * for each import.
 */
namespace Dratefen.QUATEZO.Modules.Legacy.Order.Views
{
    using System.ComponentModel.Composition;
    using System.Windows.Controls;

    using ViewModels;

    [Export("Dratefen.QUATEZO.Modules.Legacy.Order",typeof(UserControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class OrderView : UserControl
    {
        /// <summary>
        /// MEF supplies the view model when it composes this view.
        /// </summary>
        [ImportingConstructor]
        public OrderView(OrderViewModel viewModel)
        {
            this.InitializeComponent();
            this.DataContext = viewModel;
        }
    }
}

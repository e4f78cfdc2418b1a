namespace Dratefen.QUATEZO.Modules.Legacy.Order.ViewModels
{
    using System.ComponentModel.Composition;
    using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Model;

    /// <summary>
    /// View model of the order tool; the native window is hosted through its ContentHost.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class OrderViewModel : LegacyBaseViewModel
    {
        /// <summary>
        /// Identifier passed to HwndToolHost when the pane is first activated.
        /// </summary>
        private const string OrderID = "8A141C57-4C84-4a30-9582-09B57439C9EA:ORDER";

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderViewModel"/> class.
        /// </summary>
        public OrderViewModel()
            : base(OrderID)
        {
        }
    }
}

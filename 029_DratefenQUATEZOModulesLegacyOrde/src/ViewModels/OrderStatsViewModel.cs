using System.ComponentModel.Composition;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Model;

namespace Dratefen.QUATEZO.Modules.Legacy.OrderStatus.ViewModels
{
    /// <summary>
    /// View model of the order stats tool; the native window is hosted through its ContentHost.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class OrderStatsViewModel : LegacyBaseViewModel
    {
        /// <summary>
        /// Identifier passed to HwndToolHost when the pane is first activated.
        /// </summary>
        private const string OrderStatsID = "8A141C57-4C84-4a30-9582-09B57439C9EA:ORDERSTATS";

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderStatsViewModel"/> class.
        /// </summary>
        public OrderStatsViewModel()
            : base(OrderStatsID)
        {
        }
    }
}

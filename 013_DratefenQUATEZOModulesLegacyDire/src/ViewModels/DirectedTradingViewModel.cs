using System.ComponentModel.Composition;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Model;

namespace Dratefen.QUATEZO.Modules.Legacy.DirectedTrading.ViewModels
{
    /// <summary>
    /// View model of the directed trading tool; the native window is hosted through its ContentHost.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DirectedTradingViewModel : LegacyBaseViewModel
    {
        /// <summary>
        /// Identifier passed to HwndToolHost when the pane is first activated.
        /// </summary>
        private const string DirectedTradingID = "8A141C57-4C84-4a30-9582-09B57439C9EA:DIRECTTRADE";

        /// <summary>
        /// Initializes a new instance of the <see cref="DirectedTradingViewModel"/> class.
        /// </summary>
        public DirectedTradingViewModel()
            : base(DirectedTradingID)
        {
        }
    }
}

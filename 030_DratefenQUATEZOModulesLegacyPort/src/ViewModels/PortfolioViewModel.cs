using System.ComponentModel.Composition;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Model;

namespace Dratefen.QUATEZO.Modules.Legacy.Portfolio.ViewModels
{
    /// <summary>
    /// View model of the portfolio tool; the native window is hosted through its ContentHost.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class PortfolioViewModel : LegacyBaseViewModel
    {
        /// <summary>
        /// Identifier passed to HwndToolHost when the pane is first activated.
        /// </summary>
        private const string PortfolioID = "8A141C57-4C84-4a30-9582-09B57439C9EA:PORTFOLIO";

        /// <summary>
        /// Initializes a new instance of the <see cref="PortfolioViewModel"/> class.
        /// </summary>
        public PortfolioViewModel()
            : base(PortfolioID)
        {
        }
    }
}

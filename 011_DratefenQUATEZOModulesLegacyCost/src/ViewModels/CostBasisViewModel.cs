using System.ComponentModel.Composition;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Model;

namespace Dratefen.QUATEZO.Modules.Legacy.CostBasis.ViewModels
{
    /// <summary>
    /// View model of the cost basis tool; the native window is hosted through its ContentHost.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CostBasisViewModel : LegacyBaseViewModel
    {
        /// <summary>
        /// Identifier passed to HwndToolHost when the pane is first activated.
        /// </summary>
        private const string CostBasisID = "8A141C57-4C84-4a30-9582-09B57439C9EA:COSTBASIS";

        /// <summary>
        /// Initializes a new instance of the <see cref="CostBasisViewModel"/> class.
        /// </summary>
        public CostBasisViewModel()
            : base(CostBasisID)
        {
        }
    }
}

using System.ComponentModel.Composition;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Model;

namespace Dratefen.QUATEZO.Modules.Legacy.MarginCalculator.ViewModels
{
    /// <summary>
    /// View model of the margin calculator tool; the native window is hosted through its ContentHost.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class MarginCalculatorViewModel : LegacyBaseViewModel
    {
        /// <summary>
        /// Identifier passed to HwndToolHost when the pane is first activated.
        /// </summary>
        private const string MarginCalculatorID = "8A141C57-4C84-4a30-9582-09B57439C9EA:MARGINCALCULATOR";

        /// <summary>
        /// Initializes a new instance of the <see cref="MarginCalculatorViewModel"/> class.
        /// </summary>
        public MarginCalculatorViewModel()
            : base(MarginCalculatorID)
        {
        }
    }
}

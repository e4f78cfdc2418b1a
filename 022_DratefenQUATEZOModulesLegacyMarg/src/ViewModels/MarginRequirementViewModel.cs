using System.ComponentModel.Composition;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Model;

namespace Dratefen.QUATEZO.Modules.Legacy.MarginRequirement.ViewModels
{
    /// <summary>
    /// View model of the margin requirement tool; the native window is hosted through its ContentHost.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class MarginRequirementViewModel : LegacyBaseViewModel
    {
        /// <summary>
        /// Identifier passed to HwndToolHost when the pane is first activated.
        /// </summary>
        private const string MarginRequirementID = "8A141C57-4C84-4a30-9582-09B57439C9EA:MARGINREQUIREMENT";

        /// <summary>
        /// Initializes a new instance of the <see cref="MarginRequirementViewModel"/> class.
        /// </summary>
        public MarginRequirementViewModel()
            : base(MarginRequirementID)
        {
        }
    }
}

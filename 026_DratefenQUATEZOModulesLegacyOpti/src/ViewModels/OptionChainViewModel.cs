using System.ComponentModel.Composition;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Model;

namespace Dratefen.QUATEZO.Modules.Legacy.OptionChain.ViewModels
{
    /// <summary>
    /// View model of the option chain tool; the native window is hosted through its ContentHost.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class OptionChainViewModel : LegacyBaseViewModel
    {
        /// <summary>
        /// Identifier passed to HwndToolHost when the pane is first activated.
        /// </summary>
        private const string OptionChainID = "8A141C57-4C84-4a30-9582-09B57439C9EA:OPTIONCHAIN";

        /// <summary>
        /// Initializes a new instance of the <see cref="OptionChainViewModel"/> class.
        /// </summary>
        public OptionChainViewModel()
            : base(OptionChainID)
        {
        }
    }
}

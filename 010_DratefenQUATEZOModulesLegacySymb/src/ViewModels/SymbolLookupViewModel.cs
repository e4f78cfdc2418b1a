using System.ComponentModel.Composition;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Model;

namespace Dratefen.QUATEZO.Modules.Legacy.SymbolLookup.ViewModels
{
    /// <summary>
    /// View model of the symbol lookup tool; the native window is hosted through its ContentHost.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SymbolLookupViewModel : LegacyBaseViewModel
    {
        /// <summary>
        /// Identifier passed to HwndToolHost when the pane is first activated.
        /// </summary>
        private const string SymbolLookupID = "8A141C57-4C84-4a30-9582-09B57439C9EA:SYMBOLLOOKUP";

        /// <summary>
        /// Initializes a new instance of the <see cref="SymbolLookupViewModel"/> class.
        /// </summary>
        public SymbolLookupViewModel()
            : base(SymbolLookupID)
        {
        }
    }
}

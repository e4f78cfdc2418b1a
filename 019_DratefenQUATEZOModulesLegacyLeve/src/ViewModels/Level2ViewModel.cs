using System.ComponentModel.Composition;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Model;

namespace Dratefen.QUATEZO.Modules.Legacy.Level2.ViewModels
{
    /// <summary>
    /// View model of the level 2 tool; the native window is hosted through its ContentHost.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class Level2ViewModel : LegacyBaseViewModel
    {
        /// <summary>
        /// Identifier passed to HwndToolHost when the pane is first activated.
        /// </summary>
        private const string Level2ID = "8A141C57-4C84-4a30-9582-09B57439C9EA:LEVEL2";

        /// <summary>
        /// Initializes a new instance of the <see cref="Level2ViewModel"/> class.
        /// </summary>
        public Level2ViewModel()
            : base(Level2ID)
        {
        }
    }
}

namespace Dratefen.QUATEZO.Modules.Legacy.WatchList.ViewModels
{
    using System.ComponentModel.Composition;

    using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Model;

    /// <summary>
    /// View model of the watch list tool; the native window is hosted through its ContentHost.
    /// AppContainer recognises this tool by the full name of this class.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class WatchListViewModel : LegacyBaseViewModel
    {
        /// <summary>
        /// Identifier passed to HwndToolHost when the pane is first activated.
        /// </summary>
        private const string WatchListID = "8A141C57-4C84-4a30-9582-09B57439C9EA:WATCHLIST";

        /// <summary>
        /// Initializes a new instance of the <see cref="WatchListViewModel"/> class.
        /// </summary>
        public WatchListViewModel()
            : base(WatchListID)
        {
        }
    }
}

namespace Dratefen.QUATEZO.Modules.Legacy.WatchList.Services
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    using Dratefen.QUATEZO.Modules.Legacy.WatchList.BusinessObjects;

    using Tellevex.Kali.Common.Abstractions;

    /// <summary>
    /// The user's watch lists (ids starting with "WL"), kept current as the engine reports changes.
    /// </summary>
    public interface IWatchListService : IService<string, IList<WatchLists>>, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Gets the watch lists; PropertyChanged names "WatchLists" when the list is replaced.
        /// </summary>
        IList<WatchLists> WatchLists { get; }
    }
}

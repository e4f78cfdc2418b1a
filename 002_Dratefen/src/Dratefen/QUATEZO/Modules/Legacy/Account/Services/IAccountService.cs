using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Dratefen.QUATEZO.Modules.Legacy.Account.BusinessObjects;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Legacy.Account.Services
{
    /// <summary>
    /// The user's accounts: lists and row counts by request type, and the one list of owned,
    /// authorized, asset tracker and closed accounts that the shell shows.
    /// </summary>
    public interface IAccountService : IService<IDictionary<string, string>, IList<Accounts>>,
        IService<IDictionary<string, string>, int>,
        IService<RequeryQuery, IList<Accounts>>,
        IService<RequestQuery, IList<Accounts>>
    {
        ObservableCollection<Accounts> Accounts { get; }

        /// <summary>
        /// Raised with (list changed, repopulate required) when the engine reports a new list.
        /// </summary>
        event Action<bool, bool> AccountListUpdatedEvent;
        event Action<string> AccountDisplayColumnNameChangedEvent;
    }
}

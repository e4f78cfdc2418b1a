using System;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Legacy.Account.Services
{
    /// <summary>
    /// Purges the account history before or after a date; completes with true once the engine
    /// has taken the request.
    /// </summary>
    public interface IHistoryService : IInitializeServiceSequence, IDisposable,
        IService<PurgeBeforeRequest, bool>,
        IService<PurgeAfterRequest, bool>
    {
    }
}

using System;
using System.Collections.Generic;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Legacy.Account.BusinessObjects;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Legacy.Account.Services
{
    /// <summary>
    /// The positions of an account, and the engine's notice that they changed.
    /// </summary>
    public interface IPositionService : IInitializeServiceSequence, IDisposable,
        IService<RequestQuery, IList<Position>>,
        IService<RequeryQuery, IList<Position>>
    {
        /// <summary>
        /// Raised with (account, query id, token) when the engine has new positions.
        /// </summary>
        event Action<string, string, string> PositionsTableUpdateEvent;
    }
}

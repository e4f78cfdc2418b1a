/*
 * Joins sequenced initialization with a service that takes a string dictionary and returns a bool,
 * plus an entitlement setter.
 */
using System.Collections.Generic;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    public interface IDirectTradeService : IInitializeServiceSequence, IService<Dictionary<string, string>, bool>
    {
        void SetDTEntitled();
    }
}

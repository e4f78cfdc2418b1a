/*
 * Exposes one query that returns the default trade tool as a string.
 */
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    public interface ITradeUtilService
    {
        string GetDefaultTradetool();
    }
}

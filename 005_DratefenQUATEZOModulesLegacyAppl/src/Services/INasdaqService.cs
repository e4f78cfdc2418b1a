using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    /// <summary>
    /// Reads an item of the user's market data agreement by key, and saves the signed agreement
    /// and the directed trading agreement version.
    /// </summary>
    public interface INasdaqService : IInitializeServiceSequence, IService<string, string>, IService<UserAgreementRequest, bool>, IService<DTUserAgreementRequest, bool>
    {
    }
}

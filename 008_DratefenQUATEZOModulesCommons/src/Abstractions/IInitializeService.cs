using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Commons.Abstractions
{
    /// <summary>
    /// A service that is set up with Initialize and released with FinalizeService.
    /// </summary>
    public interface IInitializeService : IInitialize
    {
        void FinalizeService();
    }

    /// <summary>
    /// An engine service initialized after login and finalized after logout.
    /// </summary>
    public interface IInitializeServiceSequence : IInitializeService
    {
    }
}

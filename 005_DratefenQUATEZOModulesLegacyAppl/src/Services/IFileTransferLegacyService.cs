using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Tellevex.Kali.Common.Abstractions;

namespace Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services
{
    /// <summary>
    /// Uploads a file through the engine; the result tells whether the upload succeeded.
    /// </summary>
    public interface IFileTransferLegacyService : IInitializeServiceSequence, IService<UploadFileLegacyRequest, bool>
    {
    }
}

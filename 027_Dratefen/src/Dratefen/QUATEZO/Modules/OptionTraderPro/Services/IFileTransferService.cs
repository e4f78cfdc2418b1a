namespace Dratefen.QUATEZO.Modules.OptionTraderPro.Services
{
    /// <summary>
    /// The contract under which the file download service is exported; callers cast it to the
    /// IService of the request shape they send.
    /// </summary>
    public interface IFileTransferService
    {
    }
}

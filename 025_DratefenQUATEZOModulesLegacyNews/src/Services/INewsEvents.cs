namespace Dratefen.QUATEZO.Modules.Legacy.News.Services
{
    /// <summary>
    /// The contract under which the news service is exported as the receiver of the engine's
    /// streaming news events.
    /// </summary>
    public interface INewsEvents
    {
    }
}

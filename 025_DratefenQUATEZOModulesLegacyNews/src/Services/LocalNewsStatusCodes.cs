namespace Dratefen.QUATEZO.Modules.Legacy.News.Services
{
    /// <summary>
    /// The engine's NewsStatusCodes, value for value, since NewsStatusUpdate casts one to the other.
    /// </summary>
    public enum LocalNewsStatusCodes
    {
        NEWS_STREAMING_ERROR = 0,
        NEWS_STREAMING_CONNECTED = 1,
        NEWS_STREAMING_CONNECTION_DELAYED = 2,
        NEWS_STREAMING_CONNECTION_FAILURE = 3,
        NEWS_FMDNEWSADAPTER_CONNECTED = 4,
        QUATEZO_LOGOUT = 5
    }
}

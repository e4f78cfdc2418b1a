namespace Dratefen.QUATEZO.Modules.Legacy.Quote.Enum
{
    /// <summary>
    /// The engine's StreamingStatusCodes, value for value, since StreamingStatus casts one to the
    /// other. The TCS_ and STREAMINGSTATUSCODE_ codes that the quote service and quick balances
    /// test for follow them; the engine's interface sends none of them.
    /// </summary>
    public enum StreamingStatusCodeTypes
    {
        STREAMING_ERROR = 0,
        STREAMING_RECONNECTED = 1,
        STREAMING_CONNECTION_GREEN = 2,
        STREAMING_CONNECTION_YELLOW = 3,
        STREAMING_CONNECTION_RED = 4,
        STREAMING_CONNECTION_FAILURE = 5,
        STREAMING_INITIAL_REC_TIMEOUT = 6,
        TCS_STARTED_TIMER_MODE,
        TCS_TIMER_DATA_RECEIVED,
        TCS_TIMER_DATA_STOPPED,
        TCS_STARTED_REQUEST_MODE,
        TCS_REQUEST_DATA_RECEIVED,
        STREAMINGSTATUSCODE_OK,
        STREAMINGSTATUSCODE_NODATA,
        STREAMINGSTATUSCODE_NEWDATA,
        STREAMINGSTATUSCODE_ACCESSDENIED,
        STREAMINGSTATUSCODE_NOMOREDATA,
        STREAMINGSTATUSCODE_NODATALIMIT,
        STREAMINGSTATUSCODE_OLDDATA
    }
}

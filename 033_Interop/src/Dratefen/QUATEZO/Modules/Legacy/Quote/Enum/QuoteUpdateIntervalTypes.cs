namespace Dratefen.QUATEZO.Modules.Legacy.Quote.Enum
{
    /// <summary>
    /// The engine's QuoteUpdateInterval, value for value, since QuoteService casts one to the
    /// other. THREESECS is the engine's STREAMING_UPDATE, the interval at which quotes stream:
    /// quick balances start streaming only at THREESECS, as the floating quote window does only
    /// at STREAMING_UPDATE.
    /// </summary>
    public enum QuoteUpdateIntervalTypes
    {
        MANUAL_UPDATE = 0,
        TWO_MINUTE_UPDATE = 1,
        FIVE_MINUTE_UPDATE = 2,
        THREESECS = 3
    }
}

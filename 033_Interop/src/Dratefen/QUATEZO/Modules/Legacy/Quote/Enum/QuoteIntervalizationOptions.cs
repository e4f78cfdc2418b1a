namespace Dratefen.QUATEZO.Modules.Legacy.Quote.Enum
{
    /// <summary>
    /// The engine's tagQuoteIntervalizationOptions, value for value, since SetStreamingOptions
    /// casts one to the other. INTERVALIZE_TRQNOPERSIST, the option quick balances sets, asks for
    /// intervalized streaming.
    /// </summary>
    public enum QuoteIntervalizationOptions
    {
        NON_INTERVALIZED = 0,
        BID_ASK_SIZE_SUPRESSION = 1,
        INTERVALIZED = 2,
        INTERVALIZE_TRQNOPERSIST = INTERVALIZED
    }
}

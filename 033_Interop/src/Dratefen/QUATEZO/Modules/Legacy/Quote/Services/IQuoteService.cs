namespace Dratefen.QUATEZO.Modules.Legacy.Quote.Services
{
    using System;
    using System.Collections.Generic;
    using Dratefen.QUATEZO.Modules.Commons.Abstractions;
    using Enum;

    /// <summary>
    /// Quote streaming through the engine's quote service, and the net streaming balance that
    /// quick balances shows while quotes stream.
    /// </summary>
    public interface IQuoteService : IInitializeServiceSequence, IDisposable
    {
        event Action<QuoteUpdateIntervalTypes> QuoteUpdateIntervalChangedEvent;

        /// <summary>
        /// Raised with (cookie, result); a result of 1 means the engine can stream.
        /// </summary>
        event Action<int, int> ReadyToStreamEvent;

        /// <summary>
        /// Raised with (net as of prior close, net streaming, net trade date balances).
        /// </summary>
        event Action<double, double, double> UpdateNetStreamingBalanceEvent;

        bool StartStreaming(IDictionary<string, string> dict);
        bool StopStreaming();
        void PositionsTableUpdate(string acctNum);
        void SetStreamingOptions(QuoteIntervalizationOptions qIntvOptions, int minIntTime, int maxIntTime);
        void SetAccountBalancesData(double dblNetAsOfPriorClose, double dblNetStreaming, double dblNetTradeDateBalances);
        bool CalculateNetStreamingBalance(int param, bool isUseStreamData);
        void SetQBTStreaming(int val);

        bool IsStreamingActive { get; }
        QuoteUpdateIntervalTypes QuoteUpdateInterval { get; }
        bool IsMultiCurrCode { set; }
    }
}

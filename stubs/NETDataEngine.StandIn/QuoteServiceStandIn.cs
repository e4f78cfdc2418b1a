// Stand-in for the engine's quote service (a COM server not rebuilt here): answers quote requests
// with a recordset of the quotes it was given, and keeps the streaming state and update interval.
using System;
using System.Collections.Generic;
using ADODB;

namespace NETDataEngine.StandIn
{
    /// <summary>One quote the stand-in answers with. Currency is set for a foreign security.</summary>
    public class StandInQuote
    {
        public string Symbol { get; set; }
        public string Name { get; set; }
        public string Last { get; set; }
        public string NetChange { get; set; }
        public string PctChange { get; set; }
        public string LastDate { get; set; }
        public string LastTime { get; set; }
        public string Currency { get; set; }
    }

    public class QuoteServiceStandIn : IPxQuoteService
    {
        private static readonly object[] QuoteFields = { "SYMBOL", "SC_CODE", "NAME", "LAST_PRICE", "NETCHG_TODAY", "PCT_CHG_TODAY", "LAST_DATE", "LAST_TIME" };
        private readonly Dictionary<string, StandInQuote> quotes = new Dictionary<string, StandInQuote>();
        private QuoteUpdateInterval updateInterval;
        private bool streaming;

        public QuoteServiceStandIn(IEnumerable<StandInQuote> quotes, QuoteUpdateInterval updateInterval)
        {
            foreach (StandInQuote quote in quotes)
                this.quotes[quote.Symbol] = quote;
            this.updateInterval = updateInterval;
        }

        public void GetQuoteUpdateInterval(out QuoteUpdateInterval pQuoteUpdateInterval)
        {
            pQuoteUpdateInterval = updateInterval;
        }

        public void SetQuoteUpdateInterval(QuoteUpdateInterval QuoteUpdateInterval)
        {
            updateInterval = QuoteUpdateInterval;
        }

        /// <summary>
        /// A recordset with one record for each symbol of the request's comma-separated SYMBOL;
        /// SC_CODE is "ERR" for a symbol it has no quote for.
        /// </summary>
        public object Request(IPxComDictionary pIPxCOMDict)
        {
            RecordsetClass recordset = new RecordsetClass();
            foreach (string symbol in ((string)pIPxCOMDict["SYMBOL"]).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                StandInQuote quote;
                if (quotes.TryGetValue(symbol, out quote))
                    recordset.AddNew(QuoteFields, new object[] { symbol, "OK", quote.Name, quote.Last, quote.NetChange, quote.PctChange, quote.LastDate, quote.LastTime });
                else
                    recordset.AddNew(QuoteFields, new object[] { symbol, "ERR", "", "", "", "", "", "" });
            }
            if (recordset.RecordCount > 0)
                recordset.MoveFirst();
            return recordset;
        }

        public object Requery(IPxComDictionary pIPxCOMDict)
        {
            return Request(pIPxCOMDict);
        }

        public void StartStreamingEx(IPxComDictionary pIPxCOMDict, int hNotifyWnd)
        {
            streaming = true;
        }

        public void StopStreaming()
        {
            streaming = false;
        }

        public void IsStreamingActive(out sbyte pbIsStreamingActive)
        {
            pbIsStreamingActive = (sbyte)(streaming ? 1 : 0);
        }

        public bool IsForeignSecurity(string bstrSecurity)
        {
            StandInQuote quote;
            return quotes.TryGetValue(bstrSecurity, out quote) && quote.Currency != null;
        }

        public string GetCurrencyDetails(string p_bstrSymbol)
        {
            StandInQuote quote;
            return quotes.TryGetValue(p_bstrSymbol, out quote) ? quote.Currency : null;
        }

        #region Not used through this stand-in
        public void Init(object pIConnection, object pIJetEngine, IPxCTrace pIPxCTrace) { throw new NotSupportedException(); }
        public void SetStreamingCookie(int cookie) { throw new NotSupportedException(); }
        public void AddSubscription(IPxComDictionary pIPxCOMDict) { throw new NotSupportedException(); }
        public void RemoveSubscription(IPxComDictionary pIPxCOMDict) { throw new NotSupportedException(); }
        public void SuspendStreaming() { throw new NotSupportedException(); }
        public void ResumeStreaming() { throw new NotSupportedException(); }
        public string GetStreamingServer() { throw new NotSupportedException(); }
        public string GetHostString() { throw new NotSupportedException(); }
        public void GetStreamingMetrics(out int plCurrentCPU, out int plCurrentInterval, out uint pdwTotalTicks, out double pdfTicksPerSymbol, out double pdfTicksPerSymbolPerSecond) { throw new NotSupportedException(); }
        public void SetStreamingOptions(tagQuoteIntervalizationOptions intervalizationOptions, int lMinIntervalTime, int lMaxIntervalTime) { throw new NotSupportedException(); }
        public string GetPreviousStreamingSymbolList() { throw new NotSupportedException(); }
        public void SetTickDeliveryLatency(int lLatency) { throw new NotSupportedException(); }
        public bool IsActiveUsedForStreaming() { throw new NotSupportedException(); }
        public void PositionsTableUpdate(string bstrAcctNum) { throw new NotSupportedException(); }
        public void SetQBTStreaming(int iQBTStream) { throw new NotSupportedException(); }
        public void CalculateNetStreamingBalance(int lParam, int lUseStreamData) { throw new NotSupportedException(); }
        public void SetAccountBalancesData(double dNetAsOfPriorClose, double dNetStreaming, double dNetTradeDateBalances) { throw new NotSupportedException(); }
        public void SetMultiCurrCode(int iMultiCurrCode) { throw new NotSupportedException(); }
        #endregion
    }
}

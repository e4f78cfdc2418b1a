/*
 * Drives the engine-facing services through their sink methods, calling them as the engine would,
 * and checks how each turns engine values into its own events, connection state and request
 * answers. Every service is built with a null container. WithLogger fills a service's imports from
 * a separate container that holds only the quiet logger, so the shared test container stays
 * unchanged. EngineDictionary builds the engine's dictionary type from a flattened
 * key=value&key=value string, and the balance test expects those pairs back as a plain string
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Threading;
using Dratefen.QUATEZO.Modules.Commons.Abstractions;
using Dratefen.QUATEZO.Modules.Legacy.Account.Services;
using Dratefen.QUATEZO.Modules.Legacy.Alert.Services;
using Dratefen.QUATEZO.Modules.Legacy.ApplicationContainer.Services;
using Dratefen.QUATEZO.Modules.Legacy.News.Services;
using Dratefen.QUATEZO.Modules.Legacy.Portfolio.BusinessObjects;
using Dratefen.QUATEZO.Modules.Legacy.Portfolio.Services;
using Dratefen.QUATEZO.Modules.Legacy.Quote.Enum;
using Dratefen.QUATEZO.Modules.Legacy.Quote.Services;
using Dratefen.QUATEZO.Modules.Legacy.WatchList.BusinessObjects;
using Dratefen.QUATEZO.Modules.Legacy.WatchList.Services;
using Interop.DataEngine;
using Interop.PxCOMUtilities;
using Tellevex.Kali.Common.Abstractions;
using Xunit;

namespace QUATEZO.Tests
{
    /// <summary>
    /// The engine services of Account, Alert, News, Portfolio, Quote and WatchList, built with a
    /// null container (nothing can implement IAppContainer without WPF) and driven through the
    /// sink methods the engine calls.
    /// </summary>
    public class ServiceModulesTests
    {

        /// <summary>
        /// Answers every string preference with Value; the quote service reads UPD_FREQ from it.
        /// </summary>
        public class Preferences : IPreferenceService
        {
            /// <summary>
            /// Can change between calls; the quote test assigns it just before each interval change
            /// that reads it.
            /// </summary>
            public string Value;
            public event Action<string> PreferenceTableSetEvent;
            public event Action<string> PreferenceSetExceptionEvent;
            public bool Initialize(ConfigurationDictionary properties) { return true; }
            public void FinalizeService() { }
            public void Execute(Request<PreferenceRequest, bool> request) { request.InvokeComplete(true); }
            public void Execute(Request<PreferenceRequest, string> request) { request.InvokeComplete(Value); }
            public void Execute(Request<ClickTrackRequest, bool> request) { request.InvokeComplete(true); }
        }

        /// <summary>
        /// Satisfies the service's imports once from a container that offers only QuietLogger, then
        /// returns the same instance so construction can be chained.
        /// </summary>
        private static T WithLogger<T>(T service)
        {
            new CompositionContainer(new TypeCatalog(typeof(TestHost.QuietLogger))).SatisfyImportsOnce(service);
            return service;
        }

        /// <summary>
        /// For example "ACCT_NUM=X1&amp;NET_WORTH_SIGNED=1200.50" gives two entries, which the
        /// balance test reads back by key.
        /// </summary>
        private static FPxComDictionary EngineDictionary(string flattened)
        {
            var dictionary = new FPxComDictionary();
            dictionary.Init(flattened);
            return dictionary;
        }

        [Fact]
        public void BalanceDictionariesReachQuickBalancesAsPairs()
        {
            var balances = WithLogger(new BalanceService(null));
            Dictionary<string, string> realTime = null, intraday = null;
            balances.RealTimeBalancesUpdateEvent += pairs => realTime = pairs;
            balances.IntradayAndRealTimeBalancesUpdateEvent += pairs => intraday = pairs;

            balances.RealTimeBalancesUpdate(EngineDictionary("ACCT_NUM=X1&NET_WORTH_SIGNED=1200.50"));
            Assert.Equal("X1", realTime["ACCT_NUM"]);
            Assert.Equal("1200.50", realTime["NET_WORTH_SIGNED"]);
            // Each event fires only from its own sink method, so the intraday handler hasn't run
            // yet.
            Assert.Null(intraday);

            balances.IntradayAndRealTimeBalancesUpdate(EngineDictionary("ACCT_NUM=X2"));
            Assert.Equal("X2", intraday["ACCT_NUM"]);
            // A count of 1 shows no extra keys were added to the pairs.
            Assert.Equal(1, intraday.Count);

            // An empty engine dictionary gives no pairs.
            balances.RealTimeBalancesUpdate(EngineDictionary(""));
            Assert.Empty(realTime);
        }

        [Fact]
        public void AccountListUpdateTakesOnlyOneAndExactY()
        {
            var accounts = new AccountService(null);
            var updates = new List<Tuple<bool, bool>>();
            accounts.AccountListUpdatedEvent += (changed, repopulate) => updates.Add(Tuple.Create(changed, repopulate));

            accounts.AccountListUpdated(1, "Y");
            accounts.AccountListUpdated(2, "y");

            // Count 1 with exactly "Y" gives (true, true), while count 2 with lower-case "y" gives
            // (false, false).
            Assert.Equal(new[] { Tuple.Create(true, true), Tuple.Create(false, false) }, updates);
        }

        [Fact]
        public void AlertConnectionFollowsTheEmsStateAndCountsMinusOneWithoutEngine()
        {
            Assert.NotNull(TestHost.Container);
            SynchronizationContext.SetSynchronizationContext(null);
            // The alert service takes its logger as a constructor argument instead of through
            // imports.
            var alerts = new AlertService(null, new TestHost.QuietLogger());
            var forwarded = new List<LocalTibcoConnection>();
            alerts.AlertEMSUpdateEvent += state => forwarded.Add(state);

            alerts.AlertEMSUpdate(TibcoConnection.EMS_POLL);
            Assert.Equal(ConnectionMode.Polling, alerts.CurrentMode);
            // Polling mode still counts as connected.
            Assert.True(alerts.IsConnected());

            alerts.AlertEMSUpdate(TibcoConnection.EMS_STREAM);
            Assert.Equal(ConnectionMode.PushMessaging, alerts.CurrentMode);

            alerts.AlertEMSUpdate(TibcoConnection.NO_EMS_CONNECTION);
            // No connection sets status NotConnected; each engine state is forwarded as its local
            // enum value, in arrival order.
            Assert.Equal(ConnectionStatus.NotConnected, alerts.CurrentStatus);
            Assert.False(alerts.IsConnected());
            Assert.Equal(new List<LocalTibcoConnection> { LocalTibcoConnection.EMS_POLL, LocalTibcoConnection.EMS_STREAM, LocalTibcoConnection.NO_EMS_CONNECTION }, forwarded);

            int count = 0;
            // With a null container there is no engine to ask, and the count request answers -1.
            new Request<string, int>(string.Empty, result => count = result.Result).Invoke(alerts);
            Assert.Equal(-1, count);
        }

        [Fact]
        public void NewsStatusSetsTheConnectionAndPopupsCarryTheirFlags()
        {
            Assert.NotNull(TestHost.Container);
            SynchronizationContext.SetSynchronizationContext(null);
            var news = new NewsStreamingService(null);
            var statuses = new List<LocalNewsStatusCodes>();
            NewsRequest popup = null;
            news.NewsStatusUpdateEvent += status => statuses.Add(status);
            news.NewsHeadlinePopupEvent += request => popup = request;

            news.NewsStatusUpdate(NewsStatusCodes.NEWS_STREAMING_CONNECTION_DELAYED);
            Assert.Equal(ConnectionStatus.Connected, news.CurrentStatus);
            Assert.Equal(ConnectionMode.Live, news.CurrentMode);
            // Status is Connected and mode Live, yet IsConnected is false, so IsConnected depends
            // on more than CurrentStatus.
            Assert.False(news.IsConnected());

            news.NewsStatusUpdate(NewsStatusCodes.QUATEZO_LOGOUT);
            Assert.Equal(ConnectionStatus.Disconnected, news.CurrentStatus);
            Assert.Equal(new List<LocalNewsStatusCodes> { LocalNewsStatusCodes.NEWS_STREAMING_CONNECTION_DELAYED, LocalNewsStatusCodes.QUATEZO_LOGOUT }, statuses);

            // A two-minute update interval maps to the Frequent preferred mode.
            news.NewsUpdateIntervalChanged(tagNewsUpdateInterval.NEWS_TWO_MINUTE_UPDATE);
            Assert.Equal(ConnectionMode.Frequent, news.PreferredMode);

            // The ninth argument, "Y", sets IsAlertShown; the tenth, lower-case "y", leaves
            // IsStoryShown false.
            news.NewsHeadlinePopup("K1", "F", "S9", "10:00", "IBM", "Headline", "P", "Synopsis", "Y", "y");
            Assert.Equal("S9", popup.StoryID);
            Assert.Equal("Synopsis", popup.Synopsis);
            Assert.True(popup.IsAlertShown);
            Assert.False(popup.IsStoryShown);

            bool requested = true;
            // Starts as true so the assertion proves the callback ran and answered false without
            // an engine.
            new Request<IDictionary<string, string>, bool>(new Dictionary<string, string> { { "STORYID", "S9" } }, result => requested = result.Result).Invoke(news);
            Assert.False(requested);
        }

        [Fact]
        public void QuoteIntervalChangeRereadsTheUpdateFrequency()
        {
            Assert.NotNull(TestHost.Container);
            SynchronizationContext.SetSynchronizationContext(null);
            var preferences = new Preferences();
            var quotes = WithLogger(new QuoteService(null, preferences));
            var intervals = new List<QuoteUpdateIntervalTypes>();
            quotes.QuoteUpdateIntervalChangedEvent += interval => intervals.Add(interval);

            preferences.Value = "S";
            // PreferredMode comes from the preference value read on each change: "S" gives
            // Streaming, while "F" and an empty value both give Timeout.
            quotes.QuoteUpdateIntervalChanged(QuoteUpdateInterval.STREAMING_UPDATE);
            Assert.Equal(ConnectionMode.Streaming, quotes.PreferredMode);

            preferences.Value = "F";
            quotes.QuoteUpdateIntervalChanged(QuoteUpdateInterval.TWO_MINUTE_UPDATE);
            Assert.Equal(ConnectionMode.Timeout, quotes.PreferredMode);

            preferences.Value = "";
            quotes.QuoteUpdateIntervalChanged(QuoteUpdateInterval.MANUAL_UPDATE);
            Assert.Equal(ConnectionMode.Timeout, quotes.PreferredMode);

            // The forwarded interval maps the engine value, so STREAMING_UPDATE arrives as
            // THREESECS.
            Assert.Equal(new List<QuoteUpdateIntervalTypes> { QuoteUpdateIntervalTypes.THREESECS, QuoteUpdateIntervalTypes.TWO_MINUTE_UPDATE, QuoteUpdateIntervalTypes.MANUAL_UPDATE }, intervals);
        }

        [Fact]
        public void ListChangeNoticesKeepTheEngineValues()
        {
            Assert.NotNull(TestHost.Container);
            SynchronizationContext.SetSynchronizationContext(null);
            var watchLists = WithLogger(new WatchListService(null));
            var watchListNotices = new List<WLActionIndicatorTypes>();
            watchLists.WatchlistUpdateEvent += (id, indicator) => watchListNotices.Add(indicator);

            watchLists.WatchlistUpdate("WL1", WLActionIndicator.WL_DELETE_FAILED);
            watchLists.WatchlistUpdate("WL1", WLActionIndicator.WL_MKTBRDTH_CHANGED_RECEIVED);
            // Both a failure notice and a market-breadth notice are forwarded as the local values
            // of the same name.
            Assert.Equal(new List<WLActionIndicatorTypes> { WLActionIndicatorTypes.WL_DELETE_FAILED, WLActionIndicatorTypes.WL_MKTBRDTH_CHANGED_RECEIVED }, watchListNotices);

            var portfolios = new PortfolioService(null);
            var portfolioNotices = new List<Tuple<PortfolioNotifyTypes, string>>();
            portfolios.PortfolioServiceUpdateEvent += (hint, account) => portfolioNotices.Add(Tuple.Create(hint, account));

            portfolios.PortfolioServiceUpdate(PortfolioNotify.PORTFOLIO_POSITIONS_UPDATED, "P1");
            // The account string is forwarded with the hint unchanged.
            Assert.Equal(new[] { Tuple.Create(PortfolioNotifyTypes.PORTFOLIO_POSITIONS_UPDATED, "P1") }, portfolioNotices);
        }
    }
}

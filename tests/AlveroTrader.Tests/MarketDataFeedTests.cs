/*
 * Runs the market data provider against a local feed server. xUnit builds a new instance for each
 * test, so every test gets its own server on a port the server picks, a users file permitting one
 * serial, and a provider pointed at it that queues its info messages. Login connects and blocks
 * until the provider either logs in or disconnects, so accepted and refused logins both end the
 * wait and the test then inspects the result. server.Process injects feed lines, which reach the
 * provider as snapshots, quotes, trades, trade lists and announcements, each gathered into a
 * blocking collection the test takes from with a timeout.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using Alvero.Provider.MarketData;
using Alvero.Providers;
using Alvero.Trader.Data;
using FeedServer;
using Xunit;

namespace AlveroTrader.Tests
{
    // MDProvider against the feed stand-in, started here on a free loopback port.
    public class MarketDataFeedTests : IDisposable
    {
        private readonly string usersFile = Path.GetTempFileName();
        private readonly MarketDataServer server;
        private readonly MDProvider provider = new MDProvider();
        /// <summary>
        /// A blocking collection lets the test thread wait for messages the provider raises on its
        /// own threads.
        /// </summary>
        private readonly BlockingCollection<string> infos = new BlockingCollection<string>();
        private readonly ManualResetEventSlim done = new ManualResetEventSlim();

        public MarketDataFeedTests()
        {
            File.WriteAllLines(usersFile, new[] { "SN-1001" });
            server = new MarketDataServer(0, usersFile);
            server.Start();
            provider.ServerAddress = "127.0.0.1";
            provider.Port = server.Port;
            provider.Info += (s, e) => infos.Add(e.InfoError.Message);
        }

        public void Dispose()
        {
            // A refused login leaves the provider disconnected, so Disconnect is only called when
            // a link is still up.
            if (provider.IsConnected)
            {
                provider.Disconnect();
            }
            server.Stop();
            File.Delete(usersFile);
        }

        private static T Next<T>(BlockingCollection<T> events)
        {
            T item;
            // TryTake waits up to 5000 ms. On a timeout the message names the event type that
            // never arrived.
            Assert.True(events.TryTake(out item, 5000), "no " + typeof(T).Name + " within 5 s");
            return item;
        }

        private void Login(string serial)
        {
            provider.UserName = serial;
            provider.StatusChanged += (s, e) => { if (e.Status == ProviderStatus.LoggedIn) done.Set(); };
            // Disconnected also ends the wait, so a refused login returns quickly and the 5 s
            // limit is only hit when neither event fires.
            provider.Disconnected += (s, e) => done.Set();
            provider.Connect();
            Assert.True(done.Wait(5000));
        }

        [Fact]
        public void SubscribedProviderGetsSnapshotQuotesTradesAndSens()
        {
            var quotes = new BlockingCollection<FullQuote>();
            var snapshots = new BlockingCollection<FullQuoteSnapshotEventArgs>();
            var trades = new BlockingCollection<TradeEventArgs>();
            var sens = new BlockingCollection<SENS>();
            var tradeLists = new BlockingCollection<TradeListEventArgs>();
            provider.NewTradeList += (s, e) => tradeLists.Add(e);
            provider.NewFullQuote += (s, e) => quotes.Add(e.FullQuote);
            provider.NewFullQuoteSnapshot += (s, e) => snapshots.Add(e);
            provider.NewTrade += (s, e) => trades.Add(e);
            provider.SENS += (s, e) => sens.Add(e.Sens);
            // Sent before login, so on subscribing the provider gets it as the instrument's
            // snapshot. The assertions read it as bid 2950.5, ask 2951, last 2950.75 and size 200.
            server.Process("NPN,2950.5,2951,2950.75,200");
            Login("SN-1001");
            Assert.Equal(ProviderStatus.LoggedIn, provider.Status);

            SubscribeRequest request = new SubscribeRequest();
            request.Subscriptions.Add(new SubscriptionInstrument("NPN", Exchange.ALMELIO, DateTime.MinValue));
            provider.SendSubscribeRequest(request);
            FullQuote snapshot = Next(snapshots).FullQuoteList.Single();
            Assert.Equal(2950.5, snapshot.Quote.Bid, 6);
            Assert.Equal(2951, snapshot.Quote.Ask, 6);
            Assert.Equal(2950.75, snapshot.LastTrade.Price, 6);
            // The day's trade list holds the single earlier trade of 200.
            TradeListEventArgs today = Next(tradeLists);
            Assert.Equal("NPN", today.Instrument.Symbol);
            Assert.Equal(200, today.Trades.Single().Size);

            server.Process("NPN,2952,2953.25,2952.5,300");
            TradeEventArgs trade = Next(trades);
            Assert.Equal("NPN", trade.Instrument.Symbol);
            Assert.Equal(2952.5, trade.Trade.Price, 6);
            Assert.Equal(300, trade.Trade.Size);
            FullQuote quote = Next(quotes);
            Assert.Equal(2952, quote.Quote.Bid, 6);
            Assert.Equal(2953.25, quote.Quote.Ask, 6);
            // The bar accumulates the day's volume: 200 from the first line plus 300 from this one
            // gives 500.
            Assert.Equal(500, quote.Bar.Volume);

            // The doubled backslash leaves a literal backslash-n in the line, not a newline. The
            // assertion expects the headline to be the text after it.
            server.Process("SENS,NPN,S123,NPN - Trading statement\\nTrading statement for the year");
            SENS announcement = Next(sens);
            Assert.Equal("S123", announcement.AnnouncementNumber);
            Assert.Equal("Trading statement for the year", announcement.HeadLine);
        }

        [Fact]
        public void UnknownSerialIsRefused()
        {
            Login("SN-9999");
            Assert.False(provider.IsAuthenticated);
            // ToArray takes a snapshot of the collection so it can be searched while new messages
            // are still being added. SpinUntil gives up after 5 s.
            Assert.True(SpinWait.SpinUntil(() => infos.ToArray().Any(m => m.Contains("LoginFailedInvalidLicense")), 5000));
        }

        // The server's answers to the heartbeats keep the link past the silence limit.
        [Fact]
        public void HeartbeatKeepsLinkPastSilenceLimit()
        {
            // Heartbeats every second, with the link dropped after 3 s of silence. The 4.5 s sleep
            // runs past that limit, so only the server's replies keep the provider connected and
            // logged in.
            provider.HeartBeatInterval = 1;
            provider.HeartBeatDisconnectInterval = 3;
            Login("SN-1001");
            Thread.Sleep(4500);
            Assert.True(provider.IsConnected);
            Assert.Equal(ProviderStatus.LoggedIn, provider.Status);
            Assert.True(infos.Count(m => m.EndsWith("Heartbeat")) >= 2);
        }
    }
}

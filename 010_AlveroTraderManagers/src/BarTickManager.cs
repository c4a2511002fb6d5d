using System;
using System.Collections.Generic;
using Alvero.Providers;
using Alvero.Trader.Data;
using Retlang;

namespace Alvero.Trader.Managers
{
    /// <summary>
    /// Static hub for live prices and the bar and tick history: it takes quotes and trades from the
    /// market-data providers, keeps the latest quote per symbol, publishes quotes and trades on the
    /// buses with the symbol as topic, and reads the history through TickerPlantServer.
    /// </summary>
    public class BarTickManager
    {
        private static TickerPlantServer database;
        private static Dictionary<byte, IMarketDataProvider> providers = new Dictionary<byte, IMarketDataProvider>();
        private static Dictionary<string, FullQuote> quotes = new Dictionary<string, FullQuote>();
        private static NearContracts nears = new NearContracts();
        private static ProcessBusFactory quoteBusFactory = new ProcessBusFactory();
        private static ProcessBusFactory tradeBusFactory = new ProcessBusFactory();
        private static IProcessBus quoteBus = quoteBusFactory.CreatePooledAndStart();
        private static IProcessBus tradeBus = tradeBusFactory.CreatePooledAndStart();
        private static object dummy = new object();

        public static event EventHandler<UpdateEventArgs> UpdateFinished;
        public static event EventHandler<FullQuoteSnapshotEventArgs> NewQuoteSnapshot;

        /// <summary>
        /// Buses carrying every FullQuote, topic = symbol.
        /// </summary>
        public static ProcessBusFactory QuoteBusFactory
        {
            get { return quoteBusFactory; }
        }

        /// <summary>
        /// Buses carrying every Trade, topic = symbol.
        /// </summary>
        public static ProcessBusFactory TradeBusFactory
        {
            get { return tradeBusFactory; }
        }

        /// <summary>
        /// The bar and tick store, opened on first use.
        /// </summary>
        public static TickerPlantServer Database
        {
            get
            {
                lock (dummy)
                {
                    if (database == null)
                        database = new TickerPlantServer();
                    return database;
                }
            }
        }

        public static void AddProvider(IMarketDataProvider provider)
        {
            if (!providers.ContainsKey(provider.Id))
            {
                provider.NewFullQuote += new EventHandler<FullQuoteEventArgs>(provider_NewFullQuote);
                provider.NewFullQuoteSnapshot += new EventHandler<FullQuoteSnapshotEventArgs>(provider_NewFullQuoteSnapshot);
                provider.NewTrade += new EventHandler<TradeEventArgs>(provider_NewTrade);
                providers.Add(provider.Id, provider);
            }
        }

        /// <summary>
        /// Asks the provider for the symbols of the saved subscription list, each from its last
        /// stored update.
        /// </summary>
        public static void SendSubscriptionRequest(IMarketDataProvider provider)
        {
            SubscribeRequest request = new SubscribeRequest();
            request.MarketDataProviderID = provider.Id;
            foreach (string symbol in Database.LoadSubscriptionList().Symbols)
            {
                Instrument instrument = InstrumentManager.GetInstrument(symbol);
                Exchange exchange = instrument == null ? Exchange.ALMELIO : instrument.Exchange;
                request.Subscriptions.Add(new SubscriptionInstrument(symbol, exchange, Database.GetLastUpdateTime(symbol)));
            }
            provider.SendSubscribeRequest(request);
        }

        private static void provider_NewFullQuote(object sender, FullQuoteEventArgs e)
        {
            KeepQuote(e.FullQuote);
            quoteBus.Publish(e.FullQuote.Instrument.Symbol, e.FullQuote);
        }

        private static void provider_NewFullQuoteSnapshot(object sender, FullQuoteSnapshotEventArgs e)
        {
            foreach (FullQuote quote in e.FullQuoteList)
            {
                KeepQuote(quote);
            }
            if (NewQuoteSnapshot != null)
            {
                NewQuoteSnapshot(sender, e);
            }
        }

        private static void provider_NewTrade(object sender, TradeEventArgs e)
        {
            tradeBus.Publish(e.Instrument.Symbol, e.Trade);
        }

        private static void KeepQuote(FullQuote quote)
        {
            lock (quotes)
            {
                quotes[quote.Instrument.Symbol] = quote;
            }
        }

        /// <summary>
        /// The latest quote received for the symbol, or null.
        /// </summary>
        public static FullQuote GetLatestFullQuote(string symbol)
        {
            lock (quotes)
            {
                FullQuote quote;
                return quotes.TryGetValue(symbol, out quote) ? quote : null;
            }
        }

        public static Daily GetLatestBar(string symbol)
        {
            return Database.GetLatestDailyBar(symbol);
        }

        public static List<Daily> GetBars(string symbol)
        {
            return Database.LoadDailyBars(symbol);
        }

        public static Dictionary<string, SENS> LoadTodaysSENS()
        {
            return Database.LoadTodaysSENS();
        }

        public static void SaveSENSMessage(SENS msg)
        {
            Database.SaveSENSMessage(msg);
        }

        /// <summary>
        /// Takes, per sector, the future with the earliest expiry from today on as the near
        /// contract.
        /// </summary>
        public static void InitNearContracts()
        {
            Dictionary<string, FutureInstrument> near = new Dictionary<string, FutureInstrument>();
            foreach (FutureInstrument future in InstrumentManager.GetFutures())
            {
                FutureInstrument current;
                if (future.ExpiryDate >= DateTime.Today && (!near.TryGetValue(future.SectorCode, out current) || future.ExpiryDate < current.ExpiryDate))
                {
                    near[future.SectorCode] = future;
                }
            }
            NearContracts contracts = new NearContracts();
            foreach (FutureInstrument future in near.Values)
            {
                contracts.Add(future);
            }
            nears = contracts;
        }

        public static bool IsNearContract(string symbol)
        {
            return nears.Contains(symbol);
        }

        /// <summary>
        /// The symbol the near contract's history is also kept under: its sector code plus "-NEAR".
        /// </summary>
        public static string GetNearSymbol(string symbol)
        {
            return nears[symbol].SectorCode + "-NEAR";
        }
    }
}

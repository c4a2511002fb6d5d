using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Alvero.Providers;
using Alvero.Trader.Data;
using Alvero.Trader.Data.Common;
using Retlang;

namespace Alvero.Trader.Managers
{
    /// <summary>
    /// Static hub for live prices and the bar and tick history: it takes quotes, trades and
    /// uncrossing prices from the market-data providers, keeps the latest quote and bar per symbol,
    /// publishes them on the buses with the symbol as topic, keeps the symbols each control
    /// subscribes to, and stores and imports the history through TickerPlantServer.
    /// </summary>
    public class BarTickManager
    {
        private static TickerPlantServer database;
        private static Dictionary<byte, IMarketDataProvider> providers = new Dictionary<byte, IMarketDataProvider>();
        private static Dictionary<string, FullQuote> quotes = new Dictionary<string, FullQuote>();
        private static Dictionary<string, Daily> bars = new Dictionary<string, Daily>();
        private static NearContracts nears = new NearContracts();
        private static SubscribedSymbols subscribed = new SubscribedSymbols();
        private static QuotesTable quotesTable = new QuotesTable();
        private static List<AssetClass> groups = new List<AssetClass>();
        private static ProcessBusFactory quoteBusFactory = new ProcessBusFactory();
        private static ProcessBusFactory tradeBusFactory = new ProcessBusFactory();
        private static ProcessBusFactory changeQuoteBusFactory = new ProcessBusFactory();
        private static ProcessBusFactory uncrossingBusFactory = new ProcessBusFactory();
        private static IProcessBus quoteBus = quoteBusFactory.CreatePooledAndStart();
        private static IProcessBus tradeBus = tradeBusFactory.CreatePooledAndStart();
        private static IProcessBus changeQuoteBus = changeQuoteBusFactory.CreatePooledAndStart();
        private static IProcessBus uncrossingBus = uncrossingBusFactory.CreatePooledAndStart();
        private static object dummy = new object();

        /// <summary>
        /// Raised after each bar or tick file import, with the kind of file.
        /// </summary>
        public static event EventHandler<UpdateEventArgs> UpdateFinished;
        public static event EventHandler<FullQuoteSnapshotEventArgs> NewQuoteSnapshot;
        /// <summary>
        /// Raised after a provider's trade list for a symbol has been stored.
        /// </summary>
        public static event EventHandler<TradeListEventArgs> RefreshTrades;
        /// <summary>
        /// Raised for each quote of a snapshot, so end-of-day views reload the symbol.
        /// </summary>
        public static event EventHandler<FullQuoteEventArgs> RefreshQuote;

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
        /// Buses carrying the FullQuotes whose last trade, bid or ask changed, topic = symbol.
        /// </summary>
        public static ProcessBusFactory ChangeQuoteBusFactory
        {
            get { return changeQuoteBusFactory; }
        }

        /// <summary>
        /// Buses carrying every UncrossingPrice, topic = symbol.
        /// </summary>
        public static ProcessBusFactory UncrossingBusFactory
        {
            get { return uncrossingBusFactory; }
        }

        /// <summary>
        /// Latest quotes of the instruments whose asset class a control has subscribed as a group.
        /// </summary>
        public static QuotesTable QuotesTable
        {
            get { return quotesTable; }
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

        public static void OpenDatabases()
        {
            Database.Open();
        }

        public static void CloseDatabases()
        {
            Database.Close();
        }

        /// <summary>
        /// Takes the provider's market data. A provider object reloaded under a known Id replaces
        /// the one held before.
        /// </summary>
        public static void AddProvider(IMarketDataProvider provider)
        {
            lock (providers)
            {
                IMarketDataProvider old;
                if (providers.TryGetValue(provider.Id, out old))
                {
                    if (old == provider) return;
                    old.NewFullQuote -= new EventHandler<FullQuoteEventArgs>(provider_NewFullQuote);
                    old.NewFullQuoteSnapshot -= new EventHandler<FullQuoteSnapshotEventArgs>(provider_NewFullQuoteSnapshot);
                    old.NewTrade -= new EventHandler<TradeEventArgs>(provider_NewTrade);
                    old.NewTradeList -= new EventHandler<TradeListEventArgs>(provider_NewTradeList);
                    old.NewUncrossingPrice -= new EventHandler<UncrossingPriceEventArgs>(provider_NewUncrossingPrice);
                }
                provider.NewFullQuote += new EventHandler<FullQuoteEventArgs>(provider_NewFullQuote);
                provider.NewFullQuoteSnapshot += new EventHandler<FullQuoteSnapshotEventArgs>(provider_NewFullQuoteSnapshot);
                provider.NewTrade += new EventHandler<TradeEventArgs>(provider_NewTrade);
                provider.NewTradeList += new EventHandler<TradeListEventArgs>(provider_NewTradeList);
                provider.NewUncrossingPrice += new EventHandler<UncrossingPriceEventArgs>(provider_NewUncrossingPrice);
                providers[provider.Id] = provider;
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
            foreach (string symbol in LoadSubscriptionList().Symbols)
            {
                Instrument instrument = InstrumentManager.GetInstrument(symbol);
                Exchange exchange = instrument == null ? Exchange.ALMELIO : instrument.Exchange;
                request.Subscriptions.Add(new SubscriptionInstrument(symbol, exchange, Database.GetLastUpdateTime(symbol)));
            }
            provider.SendSubscribeRequest(request);
        }

        #region Subscriptions
        public static SubscriptionList LoadSubscriptionList()
        {
            return Database.LoadSubscriptionList();
        }

        public static void SubscribeControlSymbols(string id, SubscriptionList list)
        {
            ChangeSubscriptions(delegate { subscribed.AddSymbol(id, list); });
        }

        public static void SubscribeControlSymbols(string id, List<string> symbols)
        {
            ChangeSubscriptions(delegate { subscribed.AddSymbol(id, symbols); });
        }

        public static void SubscribeControlSymbols(string id, string symbol)
        {
            ChangeSubscriptions(delegate { subscribed.AddSymbol(id, symbol); });
        }

        public static void UnSubscribeSymbol(string id, string symbol)
        {
            ChangeSubscriptions(delegate { subscribed.RemoveSymbol(id, symbol); });
        }

        public static void RemoveSubscribedControl(string id)
        {
            ChangeSubscriptions(delegate { subscribed.RemoveControl(id); });
        }

        /// <summary>
        /// When the symbols of all controls change, the saved list becomes their union and each
        /// connected provider is sent the whole list again, since the feed takes no unsubscribe.
        /// </summary>
        private static void ChangeSubscriptions(Action change)
        {
            lock (subscribed)
            {
                List<string> before = subscribed.GetSymbolList();
                change();
                if (!subscribed.GetSymbolListChanged(before)) return;
                SubscriptionList list = new SubscriptionList();
                list.Symbols.AddRange(subscribed.AllSymbols);
                Database.SaveSubscriptionList(list);
            }
            lock (providers)
            {
                foreach (IMarketDataProvider provider in providers.Values)
                {
                    if (provider.IsConnected) SendSubscriptionRequest(provider);
                }
            }
        }

        /// <summary>
        /// Puts the latest quotes of the asset class's instruments into QuotesTable and subscribes
        /// them. Each call needs its own RemoveSubscriberGroup.
        /// </summary>
        public static void AddSubscriberGroup(AssetClass assetClass)
        {
            List<string> symbols = GetSymbols(assetClass);
            lock (groups)
            {
                groups.Add(assetClass);
            }
            foreach (string symbol in symbols)
            {
                FullQuote quote = GetLatestFullQuote(symbol);
                if (quote != null) quotesTable.Update(quote);
            }
            SubscribeControlSymbols("Group" + assetClass, symbols);
        }

        public static void RemoveSubscriberGroup(AssetClass assetClass)
        {
            lock (groups)
            {
                groups.Remove(assetClass);
                if (groups.Contains(assetClass)) return;
            }
            foreach (string symbol in GetSymbols(assetClass))
            {
                quotesTable.Remove(symbol);
            }
            RemoveSubscribedControl("Group" + assetClass);
        }

        private static List<string> GetSymbols(AssetClass assetClass)
        {
            List<string> symbols = new List<string>();
            foreach (Instrument instrument in InstrumentManager.GetInstruments())
            {
                if (instrument.AssetClass == assetClass) symbols.Add(instrument.Symbol);
            }
            return symbols;
        }
        #endregion

        #region Provider events
        private static void provider_NewFullQuote(object sender, FullQuoteEventArgs e)
        {
            TakeQuote(e.FullQuote, true);
        }

        private static void provider_NewFullQuoteSnapshot(object sender, FullQuoteSnapshotEventArgs e)
        {
            foreach (FullQuote quote in e.FullQuoteList)
            {
                TakeQuote(quote, false);
            }
            if (NewQuoteSnapshot != null)
            {
                NewQuoteSnapshot(sender, e);
            }
            if (RefreshQuote != null)
            {
                foreach (FullQuote quote in e.FullQuoteList)
                {
                    RefreshQuote(sender, new FullQuoteEventArgs(quote));
                }
            }
        }

        private static void provider_NewTrade(object sender, TradeEventArgs e)
        {
            lock (dummy)
            {
                Database.SaveTrade(e.Instrument.Symbol, e.Trade);
            }
            tradeBus.Publish(e.Instrument.Symbol, e.Trade);
            if (IsNearContract(e.Instrument.Symbol))
            {
                tradeBus.Publish(GetNearSymbol(e.Instrument.Symbol), e.Trade);
            }
        }

        /// <summary>
        /// The provider's trades for the symbol that are newer than today's stored ones are added
        /// to them, then the views reload the symbol's trades.
        /// </summary>
        private static void provider_NewTradeList(object sender, TradeListEventArgs e)
        {
            lock (dummy)
            {
                List<Trade> today = Database.LoadTradesToday(e.Instrument.Symbol);
                DateTime last = today.Count > 0 ? today[0].Time : DateTime.MinValue;
                List<Trade> newer = e.Trades.FindAll(t => t.Time > last);
                if (newer.Count > 0) Database.BulkSaveTradesLiveUpdate(e.Instrument.Symbol, newer);
            }
            if (RefreshTrades != null)
            {
                RefreshTrades(sender, e);
            }
        }

        private static void provider_NewUncrossingPrice(object sender, UncrossingPriceEventArgs e)
        {
            uncrossingBus.Publish(e.Instrument.Symbol, e.UncrossingPrice);
        }

        /// <summary>
        /// The feed sends only the symbol, so the quote takes its instrument from the instrument
        /// master. Keeps the quote and its day bar, fills the group table, and publishes it: on the
        /// quote bus when publish is set, on the change bus when its last trade, bid or ask moved.
        /// A near contract's quote is taken a second time under its near symbol.
        /// </summary>
        private static void TakeQuote(FullQuote quote, bool publish)
        {
            string symbol = quote.Instrument.Symbol;
            Instrument instrument = InstrumentManager.GetInstrument(symbol);
            if (instrument != null) quote.Instrument = instrument;
            FullQuote previous;
            lock (quotes)
            {
                quotes.TryGetValue(symbol, out previous);
                quotes[symbol] = quote;
                if (quote.Bar.Close != 0)
                {
                    if (quote.Bar.Date == DateTime.MinValue) quote.Bar.Date = quote.LastTrade.DateTime.Date;
                    bars[symbol] = quote.Bar;
                }
            }
            lock (groups)
            {
                if (groups.Contains(quote.Instrument.AssetClass)) quotesTable.Update(quote);
            }
            if (publish)
            {
                quoteBus.Publish(symbol, quote);
            }
            if (previous == null || previous.LastTrade.Price != quote.LastTrade.Price || previous.Quote.Bid != quote.Quote.Bid || previous.Quote.Ask != quote.Quote.Ask)
            {
                changeQuoteBus.Publish(symbol, quote);
            }
            if (IsNearContract(symbol))
            {
                FullQuote near = quote.Clone();
                near.Instrument.Symbol = GetNearSymbol(symbol);
                TakeQuote(near, publish);
            }
        }
        #endregion

        #region Latest data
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

        /// <summary>
        /// Today's bar from the quotes when it is not older than the stored one, else the latest
        /// stored bar.
        /// </summary>
        public static Daily GetLatestBar(string symbol)
        {
            Daily stored;
            lock (dummy)
            {
                stored = Database.GetLatestDailyBar(symbol);
            }
            lock (quotes)
            {
                Daily live;
                return bars.TryGetValue(symbol, out live) && live.Date >= stored.Date ? live : stored;
            }
        }

        public static List<Daily> GetBars(string symbol)
        {
            lock (dummy)
            {
                return Database.LoadDailyBars(symbol);
            }
        }

        /// <summary>
        /// The stored bars followed by today's bar from the quotes when it is newer.
        /// </summary>
        public static List<Daily> GetEODDataWeb(string symbol)
        {
            List<Daily> list = GetBars(symbol);
            lock (quotes)
            {
                Daily live;
                if (bars.TryGetValue(symbol, out live) && (list.Count == 0 || live.Date > list[list.Count - 1].Date))
                    list.Add(live);
            }
            return list;
        }

        public static List<Trade> GetTradesToday(string symbol)
        {
            lock (dummy)
            {
                return Database.LoadTradesToday(symbol);
            }
        }

        /// <summary>
        /// For symbols without a quote of today, a quote made from the latest bar is kept and
        /// published.
        /// </summary>
        public static void UpdateEODfakeQuotes(List<string> symbols)
        {
            foreach (string symbol in symbols)
            {
                FullQuote quote = GetLatestFullQuote(symbol);
                if (quote != null && quote.LastTrade.DateTime.Date == DateTime.Today) continue;
                Daily bar = GetLatestBar(symbol);
                quote = new FullQuote();
                quote.Instrument.Symbol = symbol;
                quote.Bar = bar;
                quote.PreviousClose = bar.PreviousDaysClose;
                quote.LastTrade.Price = bar.Close;
                quote.LastTrade.DateTime = bar.Date;
                TakeQuote(quote, true);
            }
        }
        #endregion

        #region SENS
        public static Dictionary<string, SENS> LoadTodaysSENS()
        {
            return Database.LoadTodaysSENS();
        }

        public static void SaveSENSMessage(SENS msg)
        {
            Database.SaveSENSMessage(msg);
        }
        #endregion

        #region Near contracts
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

        /// <summary>
        /// The contract a near symbol stands for; any other symbol is returned as it is.
        /// </summary>
        public static string GetRealSymbol(string symbol)
        {
            foreach (Instrument near in nears)
            {
                if (near.SectorCode + "-NEAR" == symbol) return near.Symbol;
            }
            return symbol;
        }
        #endregion

        #region File updates
        public static void DoDailyBarFileUpdate(string path)
        {
            DateTime date = GetFileDate(path);
            lock (dummy)
            {
                Database.DoDailyBarFileUpdate(date, path);
                Database.DoDailyBarFileUpdateNears(path, nears);
            }
            Finish(path, date, UpdateTypes.DAILY, EODFileUpdated.Daily);
        }

        public static void DoDailyTickFileUpdate(string path)
        {
            DateTime date = GetFileDate(path);
            lock (dummy)
            {
                Database.DoDailyTickFileUpdate(date, path);
                Database.DoDailyTickFileUpdateNears(date, path, nears);
            }
            Finish(path, date, UpdateTypes.TICK, EODFileUpdated.Intraday);
        }

        public static void DoDailyUnitTrustFileUpdate(string path)
        {
            DateTime date = GetFileDate(path);
            lock (dummy)
            {
                Database.DoDailyUnitTrustFileUpdate(date, path);
            }
            Finish(path, date, UpdateTypes.UNITTRUST, EODFileUpdated.Daily);
        }

        public static void DoDailyIndicesFileUpdate(string path)
        {
            DateTime date = GetFileDate(path);
            lock (dummy)
            {
                Database.DoDailyBarFileUpdate(date, path);
            }
            Finish(path, date, UpdateTypes.INDICES, EODFileUpdated.Daily);
        }

        public static void DoHistoricalUnitTrustFileUpdate(string path)
        {
            DoHistoryFileUpdate(path, true, UpdateTypes.UNITTRUSTHISTORY);
        }

        public static void DoHistoricalIndicesFileUpdate(string path)
        {
            DoHistoryFileUpdate(path, false, UpdateTypes.INDICESHISTORY);
        }

        public static void DoHistoricalInternationalFileUpdate(string path)
        {
            DoHistoryFileUpdate(path, false, UpdateTypes.DAILYOTHERHISTORY);
        }

        public static void DoHistoricalBarFileUpdate(string path)
        {
            DoHistoryFileUpdate(path, false, UpdateTypes.DAILYHISTORY);
        }

        private static void DoHistoryFileUpdate(string path, bool unitTrust, UpdateTypes type)
        {
            DateTime date = GetFileDate(path);
            lock (dummy)
            {
                Database.DoDailyHistoryFileUpdate(path, unitTrust);
            }
            Finish(path, date, type, EODFileUpdated.Daily);
        }

        public static void DoHistoricalTickFileUpdate(string path)
        {
            DateTime date = GetFileDate(path);
            lock (dummy)
            {
                Database.DoHistoricalTickFileUpdate(path);
            }
            Finish(path, date, UpdateTypes.TICKHISTORY, EODFileUpdated.Intraday);
        }

        public static void DoHistoricalTickFileUpdateMany(string path)
        {
            DateTime date = GetFileDate(path);
            lock (dummy)
            {
                Database.DoHistoricalTickFileUpdateMany(path, date);
            }
            Finish(path, date, UpdateTypes.TICKHISTORYMANY, EODFileUpdated.Intraday);
        }

        /// <summary>
        /// Update files are named by their date, yyyy-MM-dd plus the extension.
        /// </summary>
        private static DateTime GetFileDate(string path)
        {
            return DateTime.ParseExact(Path.GetFileNameWithoutExtension(path), "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Records the update, removes the file and tells the listeners, as the financial imports
        /// do.
        /// </summary>
        private static void Finish(string path, DateTime date, UpdateTypes type, EODFileUpdated updated)
        {
            UpdatesManager.Save(new UpdateTable(date, (int)type, 1));
            File.Delete(path);
            if (UpdateFinished != null)
            {
                UpdateFinished(null, new UpdateEventArgs(updated));
            }
        }
        #endregion
    }
}

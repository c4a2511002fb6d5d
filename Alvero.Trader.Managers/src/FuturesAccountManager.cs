/*
 * Holds in static memory the futures accounts, positions, deals, instruments, latest quotes and
 * trades supplied by registered providers and the trade and quote buses. It recomputes each
 * affected account's margin and profit and loss whenever a price or position changes. Provider
 * events fill and merge the collections by key. New trades and quotes update instrument prices,
 * which trigger margin runs for the accounts that hold the symbol. The data tables behind the
 * dataset are pushed only after such a run. Shared collections are guarded by locking positions,
 * deals or obj, and deal requests are routed to the provider registered under the deal's provider
 * id.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using Alvero.Providers;
using Alvero.Trader.Data;
using Alvero.Trader.Shared;
using NLog;
using Retlang;
using Alvero.GardeVex.Data;
using Alvero.Syvirix.API;
using Trade = Alvero.Trader.Data.Trade;
using ExecutionReport = Alvero.Trader.Data.ExecutionReport;
using FutureInstrument = Alvero.Trader.Data.FutureInstrument;
using Exchange = Alvero.Trader.Data.Exchange;
using Side = Alvero.Trader.Data.Side;
using SingleOrder = Alvero.Trader.Data.SingleOrder;

namespace Alvero.Trader.Managers
{
    /// <summary>
    /// All state and members are static, so every caller in the process shares one set of accounts,
    /// positions and deals.
    /// </summary>
    public class FuturesAccountManager
    {
        /// <summary>
        /// Keyed in practice by SequenceNumber: the provider handlers replace a matching item at
        /// its index or append it, so observers see an in-place replace rather than a remove and
        /// add.
        /// </summary>
        public static ObservableCollection<ReportOnlyDeal> ReportOnlyDeals;
        /// <summary>
        /// Receives an Update for each recalculated account and a full Load when a new account list
        /// arrives; it is one of the tables inside futuresaccountsdataset.
        /// </summary>
        static FuturesAccountsTable accountstable;
        /// <summary>
        /// Updated per position after a margin run, on each position event, and reloaded in full
        /// after a position list.
        /// </summary>
        static FuturePositionsTable positionstable;
        /// <summary>
        /// Replaced wholesale by Provider_NewMemberList; Provider_NewClientList reads it, so
        /// members must arrive before clients for the member codes on clients to be filled.
        /// </summary>
        public static List<Member> Members;
        /// <summary>
        /// Rebuilt from the sender's default broker member and its sub-members in
        /// Provider_NewClientList; it keeps its previous contents when no matching member is found.
        /// </summary>
        public static List<AccountData> OwnMembers;
        public static List<ClientData> Clients;
        public static List<Dealer> Dealers;
        public static List<AccountData> CounterParties;
        /// <summary>
        /// Client accounts only, sorted by Type then Account; CounterParties starts from this list
        /// and adds member accounts.
        /// </summary>
        public static List<AccountData> AccountsData;

        /// <summary>
        /// Keyed by provider Id; both AddProvider overloads share it, and a second provider with an
        /// Id already present is ignored.
        /// </summary>
        static Dictionary<byte, IProvider> providers;
        static FuturesAccountsDataset futuresaccountsdataset;
        static NLog.Logger log;
        static FuturesInstruments instruments;
        static FuturesDeals deals;
        static FuturesPositions positions;
        static FuturesAccounts accounts;
        /// <summary>
        /// Set to true by the MTMReceived provider event, and no code here sets it back to false.
        /// Until then the futures margin paths triggered by prices and positions do nothing.
        /// </summary>
        static bool mtmreceived = false;
        static bool mustrecalc = false;
        /// <summary>
        /// Annual percentage used by CalculateSSFPrice.
        /// </summary>
        static double borrowingrate = 10.0;
        /// <summary>
        /// Created lazily under obj. A snapshot adds only symbols not yet present, while bus quotes
        /// overwrite existing entries.
        /// </summary>
        static Dictionary<string, FullQuote> quotes;
        /// <summary>
        /// Filled only for symbols that MatchAll accepts; CalculateMarginsCFD prefers these prices
        /// over the stored quote's last trade.
        /// </summary>
        static Dictionary<string, Trade> lastTrades;
        /// <summary>
        /// Stays null until the first SiloAuctionOrderList event, and the action handler updates
        /// whatever that event created.
        /// </summary>
        static SiloAuctionOrderList auctionOrderList;
        static SiloAuctionList auctionList;

        /// <summary>
        /// Pooled buses from BarTickManager's factories; their handlers run on bus threads, which
        /// is why the shared collections are locked.
        /// </summary>
        static IProcessBus tradeBus;
        static IProcessBus quoteBus;

        #region Init & Constructor
        /// <summary>
        /// Runs Init once before the first use of any static member, so the collections exist
        /// before any provider is added.
        /// </summary>
        static FuturesAccountManager()
        {
            Init();
        }

        /// <summary>
        /// Each call replaces every collection and table, creates and starts new buses, and adds
        /// another NewQuoteSnapshot handler. OrderManager's order and execution report tables must
        /// already exist, because the dataset is built from them.
        /// </summary>
        public static void Init()
        {
            log = NLog.LogManager.GetCurrentClassLogger();
            providers = new Dictionary<byte, IProvider>();
            accounts = new FuturesAccounts();
            deals = new FuturesDeals();
            positions = new FuturesPositions();
            instruments = new FuturesInstruments();
            accountstable = new FuturesAccountsTable();
            positionstable = new FuturePositionsTable();
            ReportOnlyDeals = new ObservableCollection<ReportOnlyDeal>();
            Members = new List<Member>();
            Dealers = new List<Dealer>();
            Clients = new List<ClientData>();

            // Joins the account and position tables with OrderManager's tables so that all four
            // are exposed as one dataset.
            futuresaccountsdataset = new FuturesAccountsDataset(accountstable, positionstable, OrderManager.OrdersTable, OrderManager.ExecutionReportsTable);

            tradeBus = BarTickManager.TradeBusFactory.CreatePooledAndStart();
            // MatchAll filters topics, so trade messages arrive only for symbols the positions
            // collection accepts.
            tradeBus.Subscribe<Trade>(new TopicSelector<string>(MatchAll), TradeReceived);

            quoteBus = BarTickManager.QuoteBusFactory.CreatePooledAndStart();
            quoteBus.Subscribe<FullQuote>(new TopicSelector<string>(MatchAll), QuoteReceived);

            CounterParties = new List<AccountData>();
            OwnMembers = new List<AccountData>();
            // Snapshots seed the quote cache, and UpdateInstrumentsWithQuotes later turns them
            // into instrument prices.
            BarTickManager.NewQuoteSnapshot += new EventHandler<FullQuoteSnapshotEventArgs>(BarTickManager_NewQuoteSnapshot);
        }
        #endregion
        public static SiloAuctionList AuctionList
        {
            get { return auctionList; }
            set { auctionList = value; }
        }
      
        public static SiloAuctionOrderList AuctionOrderList
        {
            get { return auctionOrderList; }
            set { auctionOrderList = value; }
        }
        
        /// <summary>
        /// Pushes every cached quote's last trade into the matching instrument. It then reprices
        /// the instruments tied to symbol plus "Q" without running margins. It is called from
        /// provider_Initialized, which then recalculates all accounts itself.
        /// </summary>
        private static void UpdateInstrumentsWithQuotes()
        {
            FullQuote[] quotecol;
            lock (obj)
            {
                // No snapshot or quote has arrived yet, so there is nothing to copy.
                if (quotes == null) return;
                quotecol = new FullQuote[quotes.Values.Count];
                // The values are copied under obj and processed after the lock is released, so
                // quote handlers are not blocked while instruments are updated.
                quotes.Values.CopyTo(quotecol, 0);
            }
            for (int i = 0; i < quotecol.Length; i++)
            {
                if (instruments.Contains(quotecol[i].Instrument.Symbol))
                {
                    instruments[quotecol[i].Instrument.Symbol].LastTradePrice = quotecol[i].LastTrade.Price;
                    instruments[quotecol[i].Instrument.Symbol].LastTradeTime = quotecol[i].LastTrade.Time;
                }

                string symbol = quotecol[i].Instrument.Symbol + "Q";
                if (instruments.ContainsUnderlying(symbol))
                {
                    // The calc argument is false here, so only instrument prices change. The
                    // caller's full CalculateMargins run follows.
                    if (mtmreceived) CalculateMarginsSSF(symbol, quotecol[i].LastTrade.Price, quotecol[i].LastTrade.Time, false);
                }
            }
        }

        public static event EventHandler<EventArgs> ReloadAccountsStarted;
        public static event EventHandler<EventArgs> ReloadAccountsFinished;

        /// <summary>
        /// Merges a full snapshot into the quote cache. Symbols already present keep their
        /// bus-delivered quote. Exceptions are logged, so a bad entry does not reach the event
        /// source.
        /// </summary>
        private static void BarTickManager_NewQuoteSnapshot(object sender, FullQuoteSnapshotEventArgs e)
        {
            try
            {
                lock (obj)
                {
                    if (quotes == null)
                    {
                        quotes = new Dictionary<string, FullQuote>();
                    }
                    foreach (var quote in e.FullQuoteList)
                    {
                        if (!quotes.ContainsKey(quote.Instrument.Symbol))
                        {
                            quotes.Add(quote.Instrument.Symbol, quote);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Topic filter for both buses, and also reused in TradeReceived. It accepts a topic when
        /// the positions collection reports a position for the topic itself or for the topic with
        /// "Q" appended. It locks positions because the bus calls it on its own thread.
        /// </summary>
        private static bool MatchAll(string topic)
        {
            string sym = topic + "Q";
            lock (positions)
            {
                return positions.HasPosition(topic) || positions.ContainsPosition(sym);
            }
        }

        /// <summary>
        /// Handles a trade for a topic. For a known instrument, only a price change counts: with a
        /// last price of 100, a trade at 100 does nothing and a trade at 101 stores the price and
        /// time. It then recalculates the accounts holding the symbol and reprices linked
        /// instruments. The trade is cached for symbols with positions, and symbols that are not
        /// instruments go through the CFD margin path.
        /// </summary>
        private static void TradeReceived(IMessageHeader header, Trade trade)
        {
            try
            {
                string sym = (string)header.Topic;
                if (instruments.Contains(sym))
                {
                    if (trade.Price != instruments[sym].LastTradePrice)
                    {
                        instruments[sym].LastTradePrice = trade.Price;
                        instruments[sym].LastTradeTime = trade.Time;
                        // The margin run is skipped before MTMReceived, but the instrument price
                        // above is already stored, so the first later run uses it.
                        if (mtmreceived) CalculateMargins(sym);

                        string symbol = sym + "Q";
                        if (instruments.ContainsUnderlying(symbol))
                        {
                            if (mtmreceived) CalculateMarginsSSF(symbol, trade.Price, trade.Time, true);
                        }
                    }
                }
                // Caches the trade only for symbols with a position, so lastTrades does not grow
                // for every topic on the bus.
                if (MatchAll(sym))
                {
                    lock (obj)
                    {
                        if (lastTrades == null)
                        {
                            lastTrades = new Dictionary<string, Trade>();
                        }
                        if (lastTrades.ContainsKey(sym))
                        {
                            lastTrades[sym] = trade;
                        }
                        else 
                        {
                            lastTrades.Add(sym, trade);
                        }
                    }
                }
                // A symbol with no instrument definition is treated as a CFD. Its margin run is
                // not gated by mtmreceived and repeats on every trade, whether or not the price
                // changed.
                if (!instruments.Contains(sym))
                {
                    CalculateMarginsCFD(sym);
                    string symbol = sym + "Q";
                    if (instruments.ContainsUnderlying(symbol))
                    {
                        if (mtmreceived) CalculateMarginsSSF(symbol, trade.Price, trade.Time, true);
                    }
                }
            }
            catch (System.Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Only the first quote for a known instrument seeds its last trade price and can trigger a
        /// margin run. Later quotes only replace the cached quote and leave the instrument price to
        /// TradeReceived. Non-instrument symbols run the CFD margin path on every quote.
        /// </summary>
        private static void QuoteReceived(IMessageHeader header, FullQuote quote)
        {
            try
            {
                string sym = (string)header.Topic;
                lock (obj)
                {
                    if (quotes == null)
                    {
                        quotes = new Dictionary<string, FullQuote>();
                    }
                    // The quote must be absent from the cache and the symbol must be an
                    // instrument, so this block runs once per instrument symbol.
                    if (!quotes.ContainsKey(sym) && instruments.Contains(sym))
                    {
                        quotes.Add(sym, quote);
                        if (quote.LastTrade.Price != instruments[sym].LastTradePrice)
                        {
                            instruments[sym].LastTradePrice = quote.LastTrade.Price;
                            instruments[sym].LastTradeTime = quote.LastTrade.Time;
                            if (mtmreceived) CalculateMargins(sym);

                            string symbol = sym + "Q";
                            if (instruments.ContainsUnderlying(symbol))
                            {
                                if (mtmreceived) CalculateMarginsSSF(symbol, quote.LastTrade.Price, quote.LastTrade.Time, true);
                            }
                        }
                    }
                    // After the first-arrival block has added the symbol, this takes the else
                    // branch and stores the same quote again. Every later quote overwrites it.
                    if (!quotes.ContainsKey(sym))
                    {
                        quotes.Add(sym, quote);
                    }
                    else
                    {
                        quotes[sym] = quote;
                    }
                }
                if (!instruments.Contains(sym))
                {
                    CalculateMarginsCFD(sym);
                }
            }
            catch (System.Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Guards quotes and lastTrades; positions and deals are locked on themselves instead.
        /// </summary>
        private static object obj = new object();

        /// <summary>
        /// Runs the futures margin pass over every account, but only after MTMReceived.
        /// </summary>
        public static void RecalculateMargins()
        {
            if (mtmreceived) CalculateMargins(accounts);
        }

        /// <summary>
        /// Wraps the single account in a temporary collection so the shared CalculateMargins loop
        /// can be reused. The name must exist in accounts.
        /// </summary>
        public static void RecalculateMargins(string accountname)
        {
            if (mtmreceived)
            {
                FuturesAccount acctemp = accounts[accountname];
                FuturesAccounts temp = new FuturesAccounts();
                temp.Add(acctemp);
                CalculateMargins(temp);
            }
        }

        /// <summary>
        /// For each account it resets gross profit and loss and trading costs. It then takes that
        /// account's positions and deals under their locks. Every non-flat position with an
        /// instrument gets open and current prices, value per point, brokerage and average prices,
        /// and its profit and loss is summed into the account. Positions with a closing quantity
        /// are fed to the margin calculator when required. The tables are updated after each
        /// account.
        /// </summary>
        private static void CalculateMargins(FuturesAccounts temp)
        {
            StopWatch.Start();
            for (int i = 0; i < temp.Count; i++)
            {
                // Select into the positions of the account we want to calc
                FuturesAccount acc = temp[i];

                acc.GrossProfitLoss = 0;
                acc.TradingCosts = 0;
                MarginCalculator MarginCalc = new MarginCalculator();
                FuturesPositions accpos;
                lock (positions)
                {
                    accpos = positions.GetPositions(acc.Account);
                }
                FuturesDeals acctrades;
                lock (deals)
                {
                    acctrades = deals.GetDeals(acc.Account);
                }
                bool existsposition = false;
                // Read from the per-account position subset. When false, no portfolio items are
                // added, so the account's CurrentMargin keeps its previous value.
                bool recalcmargins = accpos.MustRecalcMargins;
                foreach (FuturesPosition pos in accpos)
                {
                    // A position with zero Close, Bought and Sold is flat and skipped entirely; it
                    // adds nothing to profit and loss.
                    if (pos.Close != 0 || pos.Bought != 0 || pos.Sold != 0 )
                    {
						existsposition = true;
                        if (instruments.Contains(pos.FutureName))
                        {
                            FutureInstrument ins = instruments[pos.FutureName];
                            // With no trade yet, the last price falls back to MarkToMarket. A
                            // future then shows open and current prices equal, so it has no price
                            // move.
                            if (ins.LastTradePrice == 0)
                            {
                                ins.LastTradePrice = ins.MarkToMarket;
                            }
                            if (!pos.IsOption)
                            {
                                // Futures are valued from MarkToMarket to the latest trade, not
                                // from the deal prices.
                                pos.OpenPrice = ins.MarkToMarket;
                                pos.CurrentPrice = ins.LastTradePrice;
                            }
                            else
                            {
                                // The option's opening value is modelled once, from the previous
                                // trading day at MarkToMarket. After that only CurrentPrice is
                                // recomputed, at the latest price.
                                if (pos.OpenPrice == 0)
                                {
                                    pos.OpenPrice = MarginCalc.CalcOptionPricePreviousTradingDay(pos.FutureName, DateTime.Today, ins.Volatility, pos.PutCall, ins.MarkToMarket, pos.StrikePrice, ins.ExpiryDate, Convert.ToInt32(ins.ContractSize));
                                }
                                pos.CurrentPrice = MarginCalc.CalcOptionPrice(pos.FutureName, DateTime.Today, ins.Volatility, pos.PutCall, ins.LastTradePrice, pos.StrikePrice, ins.ExpiryDate, Convert.ToInt32(ins.ContractSize));
                            }
                            pos.ValuePerPoint = ins.ContractSize;
                            // Commodity futures and commodity sub-class instruments carry no
                            // brokerage points; all other instruments take the account's value.
                            if (ins.AssetClass == AssetClass.Commodity && (ins.AssetSubClass == AssetSubClass.Future || ins.AssetSubClass == AssetSubClass.Commodity))
                            {
                                pos.BrokeragePoints = 0;
                            }  
                            else
                            {
                                pos.BrokeragePoints = acc.BrokeragePoints;
                                if (acc.BrokeragePoints > 1.0)
                                {
                                    acc.BrokeragePoints = 0.5;
                                }
                            }
                            if (pos.Bought > 0)
                            {
                                pos.AvgBoughtPrice = acctrades.GetAvgPrice(pos.Symbol, Side.Buy);
                                // GetAvgPrice can return NaN, and it is replaced by 0 so the NaN
                                // does not spread into the position's profit and loss.
                                if (Double.IsNaN(pos.AvgBoughtPrice)) 
                                {
                                    pos.AvgBoughtPrice = 0;
                                }
                            }
                            if (pos.Sold > 0)
                            {
                                pos.AvgSoldPrice = acctrades.GetAvgPrice(pos.Symbol, Side.Sell);
                                if (Double.IsNaN(pos.AvgSoldPrice))
                                {
                                    pos.AvgSoldPrice = 0;
                                }
                            }
                            acc.GrossProfitLoss += pos.GrossProfitLoss;
                            acc.TradingCosts += pos.TradingCosts;
                            // Only positions with a non-zero Close quantity enter the margin
                            // portfolio, and only when the instrument has a positive Margin.
                            if (pos.Close != 0)
                            {
                                if (recalcmargins)
                                {
                                    if (ins.Margin > 0)
                                    {
                                        // Symbols that are exactly 10 characters long and end in
                                        // "Q" are added with 0 for the last two values instead of
                                        // the instrument's CSMR and SSMR.
                                        if (pos.Symbol.Length == 10 && pos.Symbol.EndsWith("Q"))
                                        {
                                            MarginCalc.AddItem(pos.Symbol, ins.Volatility, ins.VSR, Convert.ToInt32(ins.ContractSize), pos.Close, ins.LastTradePrice, ins.Margin, ins.ExpiryDate, ins.NE, 0, 0);
                                        }
                                        else
                                        {
                                            MarginCalc.AddItem(pos.Symbol, ins.Volatility, ins.VSR, Convert.ToInt32(ins.ContractSize), pos.Close, ins.LastTradePrice, ins.Margin, ins.ExpiryDate, ins.NE, ins.CSMR, ins.SSMR);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // A margin is computed only when at least one position entered the portfolio. In
                // that case the account is flagged as recalculated and the tables are pushed.
                if (MarginCalc.Portfolio.Count > 0)
                {
                    acc.CurrentMargin = (double)MarginCalc.Calculate(DateTime.Today,true);
                    acc.MarginProfitRecalculated = true;
                    accountstable.Update(acc);
                    foreach (FuturesPosition pos in accpos)
                    {
                        try
                        {
                            positionstable.Update(pos);
                        }
                        catch
                        { 
                            // This position could have been deleted, just ignore this execution report  
                        }
                    }
                }
                // Positions exist but none carried margin. The profit and loss totals still reach
                // the tables, and CurrentMargin is left as it was.
                if (existsposition && MarginCalc.Portfolio.Count == 0)
                {
                    accountstable.Update(acc);
                    foreach (FuturesPosition pos in accpos)
                    {
                        positionstable.Update(pos);
                    }
                }
            }
            // StopWatch is started and finished around the whole account loop, so the logged time
            // covers every account in the collection.
            float time = StopWatch.Finish();
            log.Info("Margins calculated in : " + time+ " secs");
        }

        /// <summary>
        /// Collects each distinct account holding a position whose Symbol equals the given symbol
        /// exactly. The collection happens under the positions lock, and the margin run happens
        /// after the lock is released. Every position's account must exist in accounts.
        /// </summary>
        private static void CalculateMargins(string symbol)
        {
            FuturesAccounts temp = new FuturesAccounts();
            lock (positions)
            {
                for (int i = 0; i < positions.Count; i++)
                {
                    FuturesPosition pos = positions[i];
                    if (pos.Symbol == symbol)
                    {
                        if (!temp.Contains(pos.Account))
                        {
                            temp.Add(accounts[pos.Account]);
                        }
                    }
                }
            }
            CalculateMargins(temp);
        }

        /// <summary>
        /// Handles only accounts with IsCFD; others are skipped. It resets profit and loss, costs,
        /// margin and interest for each account. It prices each non-flat position from the cached
        /// quote and the latest trade. Per-position close margin, interest and profit and loss are
        /// then summed into the account. The open margin balance is set once, when it is still
        /// zero.
        /// </summary>
        private static void CalculateMarginsCFD(FuturesAccounts temp)
        {
            StopWatch.Start();
            for (int i = 0; i < temp.Count; i++)
            {
                // Select into the positions of the account we want to calc
                FuturesAccount acc = temp[i];
                if (acc.IsCFD)
                {
                    acc.GrossProfitLoss = 0;
                    acc.TradingCosts = 0;
                    acc.CurrentMargin = 0;
                    acc.CFDInterest = 0;
                    int openmargin = 0;
                    MarginCalculator MarginCalc = new MarginCalculator();
                    FuturesPositions accpos;
                    lock (positions)
                    {
                        accpos = positions.GetPositions(acc.Account);
                    }
                    FuturesDeals acctrades;
                    lock (deals)
                    {
                        acctrades = deals.GetDeals(acc.Account);
                    }
                    bool existsposition = false;
                    bool recalcmargins = accpos.MustRecalcMargins;
                    if (recalcmargins)
                    {
                        acc.CurrentMargin = 0;
                    }
                    foreach (FuturesPosition pos in accpos)
                    {
                        // When Bought is zero, it is rebuilt from the account's deals. For
                        // example, buy executions of 3 and 2 for the symbol give Bought = 5. Sold
                        // is rebuilt the same way from sell executions.
                        if (pos.Bought == 0)
                        {
                            foreach (ExecutionReport er in acctrades)
                            {
                                if (pos.Symbol == er.Symbol)
                                {
                                    if (er.Side == Side.Buy)
                                    {
                                        pos.Bought += er.LastQty;
                                    }
                                }
                            }
                        }
                        if (pos.Sold == 0)
                        {
                            foreach (ExecutionReport er in acctrades)
                            {
                                if (pos.Symbol == er.Symbol)
                                {
                                    if (er.Side == Side.Sell)
                                    {
                                        pos.Sold += er.LastQty;
                                    }
                                }
                            }
                        }
                        if (pos.Close != 0 || pos.Bought != 0 || pos.Sold != 0 )
                        {
                            existsposition = true;
                            lock (obj)
                            {
                                // The open price is the quote's previous close and the current
                                // price is its last trade. A cached trade for the symbol then
                                // overrides the current price, because it is newer than the
                                // quote's last trade.
                                if (quotes != null)
                                {
                                    if (quotes.ContainsKey(pos.Symbol))
                                    {
                                        pos.OpenPrice = quotes[pos.Symbol].PreviousClose;
                                        pos.CurrentPrice = quotes[pos.Symbol].LastTrade.Price;
                                    }
                                }
                                if (lastTrades != null)
                                {
                                    if (lastTrades.ContainsKey(pos.Symbol))
                                    {
                                        pos.CurrentPrice = lastTrades[pos.Symbol].Price;
                                    }
                                }
                            }
                            pos.BrokeragePoints = 0;
                            if (pos.Bought > 0) pos.AvgBoughtPrice = acctrades.GetAvgPrice(pos.Symbol, Side.Buy);
                            if (pos.Sold > 0) pos.AvgSoldPrice = acctrades.GetAvgPrice(pos.Symbol, Side.Sell);
                            // Taken from BarTickManager's latest full quote rather than the local
                            // cache. It is 0 when no quote exists.
                            pos.PreviousClose = GetPreviousClose(pos.Symbol);
                            pos.CurrentMargin = pos.CalcCloseMargin;
                            acc.CFDInterest += pos.CFDInterest;
                            // Open margins are summed only while the account's balance is zero.
                            // For example, open positions with margins 120 and 80 give a balance
                            // of 200, and later runs keep 200 without recomputing it.
                            if (acc.OpenMarginBalance == 0 && pos.Open != 0)
                            {
                                pos.OpenMargin = pos.CalcOpenMargin;
                                openmargin += pos.OpenMargin;
                            }

                            acc.GrossProfitLoss += pos.GrossProfitLoss;
                            acc.TradingCosts += pos.TradingCosts;
                            acc.CurrentMargin += pos.CurrentMargin;
                        }
                    }
                    // When the summed open margin is 0, the balance stays 0 and the next run tries
                    // again.
                    if (acc.OpenMarginBalance == 0)
                    {
                        acc.OpenMarginBalance = openmargin;
                    }
                    // Tables are pushed only when at least one non-flat position was found, so an
                    // account with only flat positions keeps its old table row.
                    if (existsposition)
                    {
                        accountstable.Update(acc);
                        foreach (FuturesPosition pos in accpos)
                        {
                            positionstable.Update(pos);
                        }
                    }
                }
            }
            float time = StopWatch.Finish();
            log.Info("CFD Margins calculated in : " + time+ " secs");
        }

        /// <summary>
        /// Returns the previous close from BarTickManager's latest full quote, or 0 when no quote
        /// is available for the symbol.
        /// </summary>
        private static double GetPreviousClose(string symbol)
        {
            FullQuote quote = BarTickManager.GetLatestFullQuote(symbol);

            if (quote != null)
            {
                return quote.PreviousClose;
            }
            return 0;
        }

        private static int CalculateCFDMargin(string symbol, int qty)
        {
            return (int)(((GetPreviousClose(symbol))/ 100) * Math.Abs(qty) * 0.15);
        }

        /// <summary>
        /// Selects accounts by exact symbol match, as CalculateMargins(string) does. Non-CFD
        /// accounts are skipped inside CalculateMarginsCFD.
        /// </summary>
        private static void CalculateMarginsCFD(string symbol)
        {
            FuturesAccounts temp = new FuturesAccounts();
            lock (positions)
            {
                for (int i = 0; i < positions.Count; i++)
                {
                    FuturesPosition pos = positions[i];
                    if (pos.Symbol == symbol)
                    {
                        if (!temp.Contains(pos.Account))
                        {
                            temp.Add(accounts[pos.Account]);
                        }
                    }
                }
            }
            CalculateMarginsCFD(temp);
        }

        /// <summary>
        /// The symbol arrives as an underlying with "Q" appended. Every position whose Symbol
        /// contains it is selected. Each matching instrument is repriced from the underlying's
        /// trade price and its expiry before the lock is released. A margin run follows only when
        /// calc is true.
        /// </summary>
        private static void CalculateMarginsSSF(string symbol, double tradeprice, DateTime lasttime, bool calc)
        {
            FuturesAccounts temp = new FuturesAccounts();
            lock (positions)
            {
                for (int i = 0; i < positions.Count; i++)
                {
                    FuturesPosition pos = positions[i];
                    // This is a substring match, unlike the exact match used by the futures and
                    // CFD selectors. For example, "ABCQ" selects any position symbol that contains
                    // those four characters.
                    if (pos.Symbol.Contains(symbol))
                    {
                        if (!temp.Contains(pos.Account))
                        {
                            temp.Add(accounts[pos.Account]);
                        }
                        if (instruments.Contains(pos.Symbol))
                        {
                            FutureInstrument ssfinst = instruments[pos.Symbol];
                            // Several positions can share one instrument, so it may be repriced
                            // more than once here, each time with the same result.
                            ssfinst.LastTradePrice = CalculateSSFPrice(tradeprice, ssfinst.ExpiryDate);
                            ssfinst.LastTradeTime = lasttime;
                        }
                    }
                }
            }
            if (calc) CalculateMargins(temp);
        }

        /// <summary>
        /// Registers the provider once per Id and wires every provider event to the handlers in
        /// this class. It may also take the borrowing rate used for instrument pricing from it.
        /// </summary>
        public static void AddProvider(ITelnedorProvider provider)
        {
            if (!providers.ContainsKey(provider.Id))
            {
                provider.NewAccountList += new EventHandler<AccountListEventArgs>(provider_NewAccountList);
                provider.NewPositionList += new EventHandler<PositionListEventArgs>(provider_NewPositionList);
                provider.InstrumentDefinition += new EventHandler<InstrumentDefinitionEventArgs>(provider_InstrumentDefinition);
                provider.NewOrderList += new EventHandler<OrderListEventArgs>(provider_NewOrderList);
                provider.NewExecutionReportList += new EventHandler<ExecutionReportListEventArgs>(provider_NewExecutionReportList);
                provider.MTMReceived += new EventHandler<EventArgs>(provider_MTMReceived);
                provider.NewPosition += new EventHandler<PositionEventArgs>(provider_NewPosition); 
                provider.NewDeal += new EventHandler<DealEventArgs>(provider_NewDeal);
                provider.NewOrder += new EventHandler<OrderEventArgs>(provider_NewOrder);
                provider.MustChangePassword += new EventHandler<EventArgs>(provider_ChangePassword);
                provider.Initialized += new EventHandler<EventArgs>(provider_Initialized);
                provider.SiloAuctionAction += new EventHandler<SiloAuctionActionEventArgs>(provider_SiloAuctionAction);
                provider.SiloAuctionList += new EventHandler<SiloAuctionListEventArgs>(provider_SiloAuctionList);
                provider.SiloAuctionOrderAction += new EventHandler<SiloAuctionOrderActionEventArgs>(provider_SiloAuctionOrderAction);
                provider.SiloAuctionOrderList += new EventHandler<SiloAuctionOrderListEventArgs>(provider_SiloAuctionOrderList);
                provider.NewReportOnlyDeal += Provider_NewReportOnlyDeal;
                provider.NewReportOnlyDealList += Provider_NewReportOnlyDealList;
                provider.NewMemberList += Provider_NewMemberList;
                provider.NewDealerList += Provider_NewDealerList;
                provider.NewClientList += Provider_NewClientList;

                if (provider is ITelnedorProvider)
                {
                    ((ITelnedorProvider)provider).OtherInstrumentDefinition += new EventHandler<InstrumentDefinitionEventArgs>(Provider_OtherInstrumentDefinition);
                }
                providers.Add(provider.Id, provider);
                // The rate is taken only from a provider on Exchange.SYVIRIX with a non-zero rate.
                // A later provider of that kind overwrites an earlier one.
                if (provider.SSFBorrowingRate != 0)
                {
                    if (provider.Exchange == Exchange.SYVIRIX)
                    {
                        borrowingrate = provider.SSFBorrowingRate;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the old list and then assigns a new sorted instance. Code still holding the old
        /// reference sees an empty list.
        /// </summary>
        private static void Provider_NewDealerList(object sender, DealerListEventArgs e)
        {
            Dealers.Clear();
            Dealers = new List<Dealer>(e.Dealers.OrderBy(x => x.DealerCode));
        }

        /// <summary>
        /// Rebuilds Clients and fills each client's master account code and member codes from
        /// Members. It builds AccountsData, then CounterParties as the clients plus all members.
        /// OwnMembers becomes the sender's default broker member and its sub-members. The sender
        /// must be an ITelnedorProvider.
        /// </summary>
        private static void Provider_NewClientList(object sender, ClientListEventArgs e)
        {
            Clients.Clear();
            CounterParties.Clear();
            Clients = new List<ClientData>(e.Clients);
            foreach (var account in e.Clients)
            {
                // A ClientMasterSequence above 0 selects the client whose ClientSequence matches
                // and takes its code. A value of 0 or below gives "".
                account.MasterAccount = (account.ClientMasterSequence > 0) ? e.Clients.Where(x => x.ClientSequence == account.ClientMasterSequence).FirstOrDefault().ClientCode : "";
                if (Members.Count > 0)
                {
                    var member = Members.Where(x => x.SequenceNumber == account.MemberSequence).FirstOrDefault();
                    if (member != null)
                    {
                        account.Member = member.MemberCode;
                        account.MasterMember = (member.MasterSequence > 0) ? Members.Where(x => x.SequenceNumber == member.MasterSequence).FirstOrDefault().MemberCode : "";
                    }
                }
            }

            // Type sorts as text: "Client Account" comes before "Member Account", which comes
            // before "Sub Account". Within a type, accounts are ordered by code.
            AccountsData = Clients.Select(account => new AccountData
            {
                Account = account.ClientCode,
                Description = account.ClientName,
                Type = (account.IsSubAccount) ? "Sub Account" : "Client Account",
                MasterAccount = account.MasterAccount,
                Member = account.Member
            }).OrderBy(x => x.Type).ThenBy(x => x.Account).ToList();
            CounterParties.AddRange(AccountsData);
            
            if (Members.Count > 0)
            {
                var temp = Members.Select(member => new AccountData
                {
                    Account = member.MemberCode,
                    Description = member.Description,
                    Type = "Member Account",
                    MasterAccount = (member.MasterSequence > 0) ? Members.Where(x => x.SequenceNumber == member.MasterSequence).FirstOrDefault().MemberCode : "",
                    Member = member.MemberCode
                });
                CounterParties.AddRange(temp);
            }
            // Re-sorted after members are appended, so member accounts fall between client and sub
            // accounts.
            CounterParties = CounterParties.OrderBy(x => x.Type).ThenBy(x => x.Account).ToList();
            var membercode = ((ITelnedorProvider)sender).DefaultBroker;
            // Matches the default broker code either as it is or with "M" appended; for example,
            // "XY1" matches "XY1" or "XY1M".
            var ownmember = Members.FirstOrDefault(x => x.MemberCode == membercode || x.MemberCode == membercode+"M");
            if (ownmember != null)
            {
                var ownmemberseq = ownmember.SequenceNumber;
                // Takes the member itself plus every member whose MasterSequence points at it.
                OwnMembers = Members.Where(x => x.SequenceNumber == ownmemberseq || x.MasterSequence == ownmemberseq).Select(member => new AccountData
                {
                    Account = member.MemberCode,
                    Description = member.Description,
                    Type = "Member Account",
                    MasterAccount = (member.MasterSequence > 0) ? Members.Where(x => x.SequenceNumber == member.MasterSequence).FirstOrDefault().MemberCode : "",
                    Member = member.MemberCode
                }).ToList();
            }            
        }

        private static void Provider_NewMemberList(object sender, MemberListEventArgs e)
        {
            Members.Clear();
            Members = new List<Member>(e.Members.OrderBy(x=>x.MemberCode));
        }

        /// <summary>
        /// Returns null when no stored deal has the sequence number.
        /// </summary>
        public static ReportOnlyDeal GetReportOnlyDeal(int sequenceNumber)
        {
            return ReportOnlyDeals.FirstOrDefault(i => i.SequenceNumber == sequenceNumber);
        }
		
        /// <summary>
        /// Accept and delete reuse the stored deal with a new message number, and send it through
        /// the SYVIRIX trading provider.
        /// </summary>
        public static void AcceptReportOnlyDeal(int sequenceNumber)
        {
            // The stored deal is changed in place, so the cached item keeps the new MessageNumber
            // after sending.
            var rd = ReportOnlyDeals.FirstOrDefault(i => i.SequenceNumber == sequenceNumber);
            rd.MessageNumber = SyvirixMessageNumber.ReportOnlyAccept;
            AddEditReportOnlyDeal(rd, (byte)(100 + Exchange.SYVIRIX));
        }

        public static void DeleteReportOnlyDeal(int sequenceNumber)
        {
            // The deal stays in ReportOnlyDeals until the provider answers with an Inst_Delete
            // through Provider_NewReportOnlyDeal.
            var rd = ReportOnlyDeals.FirstOrDefault(i => i.SequenceNumber == sequenceNumber);
			rd.MessageNumber = SyvirixMessageNumber.ReportOnlyDelete;
            AddEditReportOnlyDeal(rd, (byte)(100 + Exchange.SYVIRIX));
        }

        /// <summary>
        /// Merges by SequenceNumber: matches are replaced at their index and new ones appended.
        /// Deals missing from the incoming list are kept.
        /// </summary>
        private static void Provider_NewReportOnlyDealList(object sender, ReportOnlyDealListEventArgs e)
        {
            foreach (var reportonlydeal in e.ReportOnlyDeals)
            {
                var rd = ReportOnlyDeals.FirstOrDefault(i => i.SequenceNumber == reportonlydeal.SequenceNumber);
                if (rd != null)
                    ReportOnlyDeals[ReportOnlyDeals.IndexOf(rd)] = reportonlydeal;
                else
                    ReportOnlyDeals.Add(reportonlydeal);
            }
        }

        private static void Provider_NewReportOnlyDeal(object sender, ReportOnlyDealEventArgs e)
        {

            // Add, Edit and Request all perform an insert or replace, and Delete removes the match
            // if there is one. Other actions are ignored.
            switch (e.ReportOnlyDeal.Action)
            {
                case FileActions.Inst_Add:
                case FileActions.Inst_Edit:
                case FileActions.Inst_Request:
                    var rd = ReportOnlyDeals.FirstOrDefault(i => i.SequenceNumber == e.ReportOnlyDeal.SequenceNumber);
                    if (rd != null)
                        ReportOnlyDeals[ReportOnlyDeals.IndexOf(rd)] = e.ReportOnlyDeal;
                    else
                        ReportOnlyDeals.Add(e.ReportOnlyDeal);
                    break;
                case FileActions.Inst_Delete:
                    var rodinst = ReportOnlyDeals.FirstOrDefault(i => i.SequenceNumber == e.ReportOnlyDeal.SequenceNumber);
                    if (rodinst != null)
                    {
                        ReportOnlyDeals.Remove(rodinst);
                    }
                    break;
            }
        }

        /// <summary>
        /// The order matters: instrument prices come from cached quotes first, then futures
        /// margins, then CFD margins, all over every account. This runs even before MTMReceived.
        /// </summary>
        private static void provider_Initialized(object sender, EventArgs e)
        {
            UpdateInstrumentsWithQuotes();
            CalculateMargins(accounts);
            CalculateMarginsCFD(accounts);
        }

        /// <summary>
        /// Replaces the list. The action handler updates this instance, so a list event must arrive
        /// before any order action.
        /// </summary>
        private static void provider_SiloAuctionOrderList(object sender, SiloAuctionOrderListEventArgs e)
        {
            auctionOrderList = new SiloAuctionOrderList(e.AuctionOrderList);
        }

        private static void provider_SiloAuctionOrderAction(object sender, SiloAuctionOrderActionEventArgs e)
        {
            // Add, Copy and Edit all go through Update; Delete removes by OrderSequence.
            switch (e.Action)
            {
                case GardeVex.Data.Action.Add:
                case GardeVex.Data.Action.Copy:
                case GardeVex.Data.Action.Edit:
                    auctionOrderList.Update(e.AuctionOrder);
                    break;
                case GardeVex.Data.Action.Delete:
                    auctionOrderList.Remove(e.AuctionOrder.OrderSequence);
                    break;
            }
        }

        private static void provider_SiloAuctionList(object sender, SiloAuctionListEventArgs e)
        {
            auctionList = new SiloAuctionList(e.AuctionList);
        }

        private static void provider_SiloAuctionAction(object sender, SiloAuctionActionEventArgs e)
        {
            // Same handling as auction orders, keyed by the auction's Id.
            switch (e.Action)
            {
                case GardeVex.Data.Action.Add:
                case GardeVex.Data.Action.Copy:
                case GardeVex.Data.Action.Edit:
                    auctionList.Update(e.Auction);
                    break;
                case GardeVex.Data.Action.Delete:
                    auctionList.Remove(e.Auction.Id);
                    break;
            }
        }

        private static void provider_ChangePassword(object sender, EventArgs e)
        {
        }

        #region TELNEDOR
        /// <summary>
        /// Checks that every id is a known deal and that all deals share the same side, provider
        /// id, trader and capacity, with the first deal setting each value. It stops at the first
        /// mismatch with a warning. The whole list goes to that provider only when it is registered
        /// and connected.
        /// </summary>
        public static void AddDeals(List<int> adddeals)
        {
            byte providerid = 0;
            Side side = Side.Buy;
            string trader = null;
            char capacity = ' ';
            foreach (int id in adddeals)
            {               
                // Deals are keyed by string, so each integer id is converted before lookup.
                string finalid = id.ToString();
                lock (deals)
                {
                    if (deals.Contains(finalid))
                    {
                        ExecutionReport er = deals[finalid];
                        if (providerid == 0)
                        {
                            side = er.Side;
                        }
                        else if (er.Side != side)
                        {
                            ShowError("All the deals you want to add, must have the same side!");
                            return;
                        }
                        if (providerid == 0)
                        {
                            providerid = er.ProviderId;
                        }
                        else if (er.ProviderId != providerid)
                        {
                            ShowError("Could not find one of the deals you want to add!");
                            return;
                        }
                        if (trader == null)
                        {
                            trader = er.Trader;
                        }
                        else if (er.Trader != trader)
                        {
                            ShowError("All the deals you want to add, must have the same trader!");
                            return;
                        }
                        if (capacity == ' ')
                        {
                            capacity = er.Capacity;
                        }
                        else if (er.Capacity != capacity)
                        {
                            ShowError("All the deals you want to add, must have the same capacity!");
                            return;
                        }
                    }
                    else
                    {
                        ShowError("Could not find one of the deals you want to add!");
                        return;
                    }
                }
            }
            // With an empty list providerid stays 0, so the call proceeds only if a provider
            // registered with Id 0. An unregistered provider id produces no message.
            if (providers.ContainsKey(providerid))
            {
                ITelnedorProvider provider = (ITelnedorProvider)providers[providerid];
                if (provider.IsConnected)
                {
                    provider.AddDeals(adddeals);
                }
                else
                {
                    ShowError("The provider is not connected, can not add deals");
                }
            }
        }

        /// <summary>
        /// Returns null when the id is not a known deal.
        /// </summary>
        public static ExecutionReport GetExecutionReport(string id)
        {
            lock (deals)
            {
                if (deals.Contains(id))
                {
                    return deals[id];
                }
            }
            return null;
        }

        /// <summary>
        /// Checks the report is in deals and forwards the assignment to its provider while still
        /// holding the deals lock. Exceptions are logged and also shown as a warning.
        /// </summary>
        public static void AssignDeal(ExecutionReport er, string toaccount, int qty, double price, string subaccount)
        {
            try
            {
                byte providerid = er.ProviderId;
                lock (deals)
                {
                    if (!deals.Contains(er))
                    {
                        ShowError("Could not find the deals you want to assign!");
                        return;
                    }
                    if (providers.ContainsKey(providerid))
                    {
                        ITelnedorProvider provider = (ITelnedorProvider)providers[providerid];
                        if (provider.IsConnected)
                        {
                            provider.AssignDeal(er, toaccount, qty, price, subaccount);
                        }
                        else
                        {
                            ShowError("The provider is not connected, can not assign deal");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                log.Error(e);
                ShowError("There was an error in the assign deal!, see errors");
            }
        }

        /// <summary>
        /// Builds a ReportOnlyDeal filled with fixed sample values and sends nothing. DealPrice is
        /// copied into Rate and ReferencePrice.
        /// </summary>
        public static ReportOnlyDeal CreateTest()
        {
            ReportOnlyDeal rod = new ReportOnlyDeal();
                rod.UserMember = "";
                rod.UserDealer = "";
                rod.DealsMember = "";
                rod.DealsDealer = "";
                rod.Portfolio = rod.SubAccount = rod.ProfitCentre = "";
                rod.SyvirixSymbol = "";
                rod.SyvirixName ="";
                rod.InstrumentClass = 0;
                rod.InstrumentType = Alvero.Syvirix.API.InstrumentType.FutureCFD;
                rod.Action = FileActions.Inst_Edit;
                rod.BookingFeeFlag = ' ';
                rod.TradeTime = DateTime.Now;
                rod.DealsPrincipal = "ERW352";
                rod.Qty = 1;
                rod.Symbol = "SEP21 YMAZ";
                rod.BuySell = BuySellReportOnly.Sell;
                rod.DealPrice = 3457;
                rod.Rate = rod.DealPrice;
                rod.ReferenceCode = "GY1222";
                rod.CounterParty = "YCV752";
                rod.AssignSequence = 400000046;
                rod.Reason = ReportOnlyReason.CrossNotMatch;
                rod.ReferencePrice = rod.DealPrice;
                rod.Capacity = PrincipalAgencyValue.P;
                
            return rod;
        }

        /// <summary>
        /// Sends through the provider registered under provid. When no provider has that id,
        /// nothing is sent and no warning is shown.
        /// </summary>
        public static void AddEditReportOnlyDeal(ReportOnlyDeal deal, byte provid = 101)
        {
            try
            {
                if (providers.ContainsKey(provid))
                {
                    ITelnedorProvider provider = (ITelnedorProvider)providers[provid];
                    if (provider.IsConnected)
                    {
                        provider.SendReportOnlyDeal(deal);
                    }
                    else
                    {
                        ShowError("The provider is not connected, can not send report only deal");
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                ShowError("There was an error in the report only deal!, see errors");
            }
        }

        /// <summary>
        /// All user-facing warnings in this class go through this one alert title and icon.
        /// </summary>
        private static void ShowError(string msg)
        {
            AlertMessageManager.AddMessageToShow("Deal Warning", msg, AlertIcon.Warning) ;
        }

        /// <summary>
        /// Looks up the deal, then indexes providers directly, so an unregistered provider id
        /// raises KeyNotFoundException to the caller. It forwards the deal's account, not the id.
        /// </summary>
        public static void AddDeals(string id)
        {
            lock (deals)
            {
                if (deals.Contains(id))
                {
                    ExecutionReport er = deals[id];
                    ITelnedorProvider provider = (ITelnedorProvider)providers[er.ProviderId];
                    if (provider.IsConnected)
                    {
                        provider.AddDeals(er.Account);
                    }
                    else
                    {
                        ShowError("The provider is not connected, can not add deals");
                    }
                }
                else
                {
                    ShowError("Could not find the deal you want to add!");
                }
            }
        }
        #endregion

        /// <summary>
        /// Registers a provider that only supplies account lists. It shares the providers
        /// dictionary, so its Id must not collide with that of an ITelnedorProvider.
        /// </summary>
        public static void AddProvider(IFuturesAccountProvider provider)
        {
            if (!providers.ContainsKey(provider.Id))
            {
                provider.NewAccountList += new EventHandler<AccountListEventArgs>(provider_NewAccountList);
                providers.Add(provider.Id, provider);
            }
        }

        static void provider_NewOrder(object sender, OrderEventArgs e)
        {
            OrderManager.OrderAction(sender as IExecutionProvider, e.Data, e.Action, false);
        }

        /// <summary>
        /// OrderManager is told first, and then the local deals collection is updated by ExecID. No
        /// margin run follows a deal change here.
        /// </summary>
        private static void provider_NewDeal(object sender, DealEventArgs e)
        {
            OrderManager.ExecutionReportAction(sender as IExecutionProvider, e.Data, e.Action, false);
            switch (e.Action)
            {
                case ActionEnum.Add:
                case ActionEnum.Update:
                    lock (deals)
                    {
                        if (deals.Contains(e.Data.ExecID))
                        {
                            // Replacing at the existing index keeps the collection's order stable.
                            deals[deals.IndexOf(deals[e.Data.ExecID])] = e.Data;
                        }
                        else
                        {
                            deals.Add(e.Data);
                        }
                    }
                    break;
                case ActionEnum.Delete:
                    lock (deals)
                    {
                        if (deals.Contains(e.Data.ExecID))
                        {
                            deals.Remove(e.Data.ExecID);
                        }
                    }
                    break;
            }

        }

        /// <summary>
        /// Updates the table before the in-memory positions, then recalculates the position's
        /// account. That last step still does nothing before MTMReceived, and it runs for deletes
        /// as well.
        /// </summary>
        private static void provider_NewPosition(object sender, PositionEventArgs e)
        {
            // Manage the database
            switch (e.Action)
            {
                case ActionEnum.Add:
                case ActionEnum.Update:
                    positionstable.Update(e.Position);
                    lock (positions)
                    {
                        if (positions.Contains(e.Position.Key))
                        {
                            positions[positions.IndexOf(e.Position)] = e.Position;
                        }
                        else
                        {
                            positions.Add(e.Position);
                        }
                    }
                    break;
                case ActionEnum.Delete:
                    positionstable.Delete(e.Position);
                    lock (positions)
                    {
                        if (positions.Contains(e.Position.Key))
                        {
                            positions.Remove(e.Position.Key);
                        }
                    }
                    break;
            }
            RecalculateMargins(e.Position.Account);
        }

        static void provider_MTMReceived(object sender, EventArgs e)
        {
            // Unlocks every mtmreceived-gated margin path. It does not trigger a run by itself.
            mtmreceived = true;
        }

        /// <summary>
        /// Merges execution reports by ExecID under the deals lock. Each report is passed to
        /// OrderManager only when its account is already known, so the account list must arrive
        /// first for reports to reach it.
        /// </summary>
        static void provider_NewExecutionReportList(object sender, ExecutionReportListEventArgs e)
        {
            lock (deals)
            {
                foreach (ExecutionReport er in e.List)
                {
                    if (!deals.Contains(er.ExecID))
                    {
                        deals.Add(er);
                    }
                    else
                    {
                        deals[deals.IndexOf(deals[er.ExecID])] = er;
                    }
                    // SymbolName is set to Symbol before the report reaches OrderManager.
                    er.SymbolName = er.Symbol;
                    if (accounts.Contains(er.Account)) OrderManager.ExecutionReportAction(sender as IExecutionProvider, er, ActionEnum.Add, true);
                }
            }
        }

        /// <summary>
        /// Orders are not stored here; each one for a known account goes straight to OrderManager.
        /// </summary>
        static void provider_NewOrderList(object sender, OrderListEventArgs e)
        {
            foreach (SingleOrder order in e.List)
            {
                order.SymbolName = order.Symbol;
                if (accounts.Contains(order.Account)) OrderManager.OrderAction(sender as IExecutionProvider, order, ActionEnum.Add, true);
            }
        }

        /// <summary>
        /// Inserts or replaces instruments by Symbol, keeping the position of existing entries.
        /// </summary>
        static void provider_InstrumentDefinition(object sender, InstrumentDefinitionEventArgs e)
        {
            foreach (FutureInstrument instrument in e.Instruments)
            {
                if (instruments.Contains(instrument.Symbol))
                {
                    instruments[instruments.IndexOf(instrument)] = instrument;
                }
                else
                {
                    instruments.Add(instrument);
                }
            }
        }

        /// <summary>
        /// Same merge into the same instruments collection, fed by the OtherInstrumentDefinition
        /// event.
        /// </summary>
        private static void Provider_OtherInstrumentDefinition(object sender, InstrumentDefinitionEventArgs e)
        {
            foreach (FutureInstrument instrument in e.Instruments)
            {
                if (instruments.Contains(instrument.Symbol))
                {
                    instruments[instruments.IndexOf(instrument)] = instrument;
                }
                else
                {
                    instruments.Add(instrument);
                }
            }
        }

        /// <summary>
        /// Filters on exchange, asset class and option type, excludes symbols containing "-NEAR",
        /// and orders by SectorCode then Symbol. The query is deferred, so it reads the live
        /// instruments collection when enumerated.
        /// </summary>
        public static IEnumerable<FutureInstrument> GetInstruments(Exchange exchange, AssetClass assetClass, OptionType optionType = OptionType.NA)
        {
            return instruments.Where(instrument => instrument.Exchange == exchange && instrument.AssetClass == assetClass && instrument.OptionType == optionType && !instrument.Symbol.Contains("-NEAR")).OrderBy(x => x.SectorCode).ThenBy(x => x.Symbol);
        }

        /// <summary>
        /// Returns null when no instrument has the symbol.
        /// </summary>
        public static FutureInstrument GetInstrument(string symbol)
        {
            return instruments.Where(instrument => instrument.Symbol == symbol).FirstOrDefault();
        }

        /// <summary>
        /// Merges positions by Key under the lock, then reloads the table from the whole
        /// collection. It does not run margins.
        /// </summary>
        private static void provider_NewPositionList(object sender, PositionListEventArgs e)
        {
            lock (positions)
            {
                foreach (FuturesPosition pos in e.List)
                {
                    if (positions.Contains(pos.Key))
                    {
                        positions[positions.IndexOf(pos)] = pos;
                    }
                    else
                    {
                        positions.Add(pos);
                    }
                }
            }
            positionstable.Load(positions);
        }

        /// <summary>
        /// Raises ReloadAccountsStarted, merges accounts by Account, loads the table and raises
        /// ReloadAccountsFinished. Exceptions from either event's handlers are swallowed, so
        /// loading always proceeds.
        /// </summary>
        private static void provider_NewAccountList(object sender, AccountListEventArgs e)
        {
            try
            {
                if (ReloadAccountsStarted != null)
                {
                    ReloadAccountsStarted(sender, new EventArgs());
                }
            }
            catch
            { 
            }
            StopWatch.Start();
            foreach (FuturesAccount account in e.List)
            {
            	if (accounts.Contains(account.Account)) 
                {
                    accounts[accounts.IndexOf(account)] = account;
                }
                else
                {
                    accounts.Add(account);
                }
            }
            accountstable.Load(accounts);
            float time = StopWatch.Finish();
            try
            {
                if (ReloadAccountsFinished != null)
                {
                    ReloadAccountsFinished(sender, new EventArgs());
                }
            }
            catch
            {
            }
            log.Info("Accounts loaded in : " + time + " secs");
        }

        public static FuturePositionsTable FuturePositionsTable
        {
            get { return positionstable; }
        }

        public static FuturesAccountsTable FuturesAccountsTable
        {
            get { return accountstable; }
        }

        /// <summary>
        /// Turns the underlying price into an instrument price by dividing by 100 and adding simple
        /// interest at borrowingrate over the days to expiry on a 365-day year. For example, price
        /// 5000 with 73 days left at 10.0 gives 50 + 50 × 0.10 × 73 / 365 = 51.00.
        /// </summary>
        private static double CalculateSSFPrice(double price, DateTime expiry)
        {
            TimeSpan timetill = expiry.Subtract(DateTime.Today);
            // Days is the whole-day part, so an expiry already past gives negative days and a
            // result below the divided price.
            int days = timetill.Days;

            double interest = 0;

            double dayprice = (price) / 100;
            // borrowingrate stays at 10.0 unless a SYVIRIX provider with a non-zero SSF borrowing
            // rate was added, so the result depends on which providers were registered first.
            interest = dayprice + ((dayprice * borrowingrate / 100 * days) / 365);

            return Math.Round(interest, 2);
        }

        /// <summary>
        /// Returns null when there are no positions at all; otherwise the lookup is done by the
        /// positions collection under its lock.
        /// </summary>
        public static FuturesPosition GetPosition(string account, string symbol)
        {
            lock (positions)
            {
                if (positions == null || positions.Count == 0)
                {
                    return null;
                }
                return positions.GetPosition(account, symbol);
            }
        }
    }
}

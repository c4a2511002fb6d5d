/*
 * Runs integration tests of the live-data managers against a MarketDataServer on the local
 * machine, reached by an MDProvider that logs in to it. LiveFeed starts the server, registers the
 * provider with BarTickManager and SENSManager and connects it once, and xUnit shares that one
 * instance across the test class. Each feed test sends comma-separated lines through
 * Server.Process, then uses a bounded wait until the quote bus, alerts, portfolios, futures
 * accounts or SENS store show the result. The file tests write compressed files to the temp folder
 * and call the import methods directly. Every symbol is made unique, so tests that run against the
 * shared static managers do not see each other's data.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Alvero.Provider.MarketData;
using Alvero.Providers;
using Alvero.Serialization.Fast;
using Alvero.Syvirix.API;
using Alvero.Trader.Data;
using Alvero.Trader.Data.Common;
using Alvero.Trader.Data.Financial;
using Alvero.Trader.Data.Portfolios;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using FeedServer;
using Retlang;
using Xceed.Compression;
using Xunit;
using Exchange = Alvero.Trader.Data.Exchange;
using ExecutionReport = Alvero.Trader.Data.ExecutionReport;
using FutureInstrument = Alvero.Trader.Data.FutureInstrument;
using Instrument = Alvero.Trader.Data.Instrument;

namespace AlveroTrader.Tests
{
    /// <summary>
    /// The feed stand-in on a loopback port, with a market-data provider logged in to it and
    /// handed to BarTickManager and SENSManager as ProviderManager does.
    /// </summary>
    public class LiveFeed : IDisposable
    {
        /// <summary>
        /// Temp file listing the user names the server accepts; the constructor writes it and
        /// Dispose deletes it.
        /// </summary>
        private readonly string usersFile = Path.GetTempFileName();
        /// <summary>
        /// Logs in as SN-1001, which is the one name written to usersFile.
        /// </summary>
        private readonly MDProvider md = new MDProvider();
        public readonly MarketDataServer Server;

        /// <summary>
        /// Both managers get the provider before Connect is called, and the constructor blocks
        /// until the provider reports LoggedIn, so every test starts with a logged-in feed.
        /// </summary>
        public LiveFeed()
        {
            File.WriteAllLines(usersFile, new[] { "SN-1001" });
            Server = new MarketDataServer(0, usersFile);
            Server.Start();
            // The port comes from Server.Port after Start, not from the 0 passed to the
            // constructor.
            md.ServerAddress = "127.0.0.1";
            md.Port = Server.Port;
            md.UserName = "SN-1001";
            BarTickManager.AddProvider(md);
            // The SENS manager keeps the first provider of an Id; start it afresh as the program does.
            SENSManager.Init();
            SENSManager.AddProvider(md);
            md.Connect();
            LiveDataManagersTests.Wait(() => md.Status == ProviderStatus.LoggedIn);
        }

        /// <summary>
        /// Makes the symbol known to the feed and subscribes it as a quote control does; returns
        /// once its snapshot has arrived.
        /// </summary>
        public string Subscribe(string symbol)
        {
            // A line of zeros makes the symbol known before the subscription. Later lines use the
            // same layout, and the quote test checks the third number as the last trade price.
            Server.Process(symbol + ",0,0,0,0");
            BarTickManager.SubscribeControlSymbols("LiveDataTests", symbol);
            LiveDataManagersTests.Wait(() => BarTickManager.GetLatestFullQuote(symbol) != null);
            return symbol;
        }

        /// <summary>
        /// Disconnects the provider before stopping the server, then deletes the users file.
        /// </summary>
        public void Dispose()
        {
            md.Disconnect();
            Server.Stop();
            File.Delete(usersFile);
        }
    }

    // MDProvider -> feed stand-in -> BarTickManager -> the managers of part 010.
    [Collection("Managers")]
    public class LiveDataManagersTests : IClassFixture<LiveFeed>
    {
        /// <summary>
        /// The single LiveFeed shared by every test in this class.
        /// </summary>
        private readonly LiveFeed feed;

        public LiveDataManagersTests(LiveFeed feed)
        {
            this.feed = feed;
        }

        // Bounded waits, long enough for a loaded machine.
        private const int Timeout = 10000;

        /// <summary>
        /// SpinUntil returns false once Timeout has passed, so a condition that never holds fails
        /// the test instead of hanging it. It is public because LiveFeed's constructor and
        /// Subscribe also wait with it.
        /// </summary>
        public static void Wait(Func<bool> condition)
        {
            Assert.True(System.Threading.SpinWait.SpinUntil(condition, Timeout));
        }

        /// <summary>
        /// Adds the first five hex digits of a new GUID, in upper case, to the prefix; "Q" gives a
        /// symbol like "Q3FA9C".
        /// </summary>
        private static string NewSymbol(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 5).ToUpper();
        }

        /// <summary>
        /// Alerts for other symbols can arrive on the same static event, so those are discarded
        /// until a message names this symbol. Each take is bounded by Timeout and fails with the
        /// symbol in its message.
        /// </summary>
        private static AlertMessageEventArgs NextAlert(BlockingCollection<AlertMessageEventArgs> alerts, string symbol)
        {
            AlertMessageEventArgs alert;
            do
                Assert.True(alerts.TryTake(out alert, Timeout), "no alert for " + symbol);
            while (!alert.Message.Contains(symbol));
            return alert;
        }

        [Fact]
        public void QuoteFromTheFeedReachesTheQuoteBusAndIsTheLatest()
        {
            string symbol = feed.Subscribe(NewSymbol("Q"));
            BlockingCollection<FullQuote> received = new BlockingCollection<FullQuote>();
            IProcessBus bus = BarTickManager.QuoteBusFactory.CreatePooledAndStart();
            // The topic selector passes only quotes whose topic equals this test's symbol.
            bus.Subscribe<FullQuote>(new TopicSelector<string>(t => t == symbol), (h, q) => received.Add(q));
            try
            {
                feed.Server.Process(symbol + ",100,101,100.5,10");
                FullQuote quote;
                Assert.True(received.TryTake(out quote, Timeout));
                Assert.Equal(100.5, quote.LastTrade.Price, 6);
                // Same checks that the stored latest quote is the very object delivered on the
                // bus.
                Assert.Same(quote, BarTickManager.GetLatestFullQuote(symbol));
                // Single requires exactly one trade today, so the zero line sent by Subscribe must
                // not have recorded a trade.
                Assert.Equal(100.5, BarTickManager.GetTradesToday(symbol).Single().Price, 6);
            }
            finally
            {
                // Stopping the bus in finally keeps a failed assertion from leaving it running.
                bus.Stop();
            }
        }

        [Fact]
        public void AlertOverItsLevelFiresOnAQuoteAboveItOnly()
        {
            string symbol = feed.Subscribe(NewSymbol("A"));
            BlockingCollection<AlertMessageEventArgs> alerts = new BlockingCollection<AlertMessageEventArgs>();
            EventHandler<AlertMessageEventArgs> shown = (s, e) => alerts.Add(e);
            AlertMessageManager.AlertMessage += shown;
            try
            {
                // The level is the last argument, 95. The 94.5 quote is below it, and NextAlert
                // returns the first alert for the symbol, so an alert fired at 94.5 would fail the
                // message check for 96.5.
                AlertsManager.AlertsTable.Update(new Alert("Alert test", symbol, "Test", (int)AlertCondition.Over, 90, 95));
                feed.Server.Process(symbol + ",94,95,94.5,1");
                feed.Server.Process(symbol + ",96,97,96.5,1");
                AlertMessageEventArgs alert = NextAlert(alerts, symbol);
                Assert.Equal("Price Alert [Over]", alert.Title);
                Assert.Contains("Value: 96.5 > 95", alert.Message);
                // Checks that the trigger was also stored and shows up when alerts are reloaded.
                Wait(() => AlertsManager.LoadAlerts().Any(a => a.Symbol == symbol && a.Triggered));
            }
            finally
            {
                AlertMessageManager.AlertMessage -= shown;
            }
        }

        [Fact]
        public void PortfolioHoldingIsRevaluedByAQuote()
        {
            string symbol = feed.Subscribe(NewSymbol("P"));
            Portfolio portfolio = new Portfolio { Id = Guid.NewGuid().ToString(), Name = "Test " + symbol };
            PortfoliosManager.Save(portfolio);
            // Buys 100 at 10 for a debit of 1000.
            PortfoliosManager.DoInstrumentTransAction(new PortfolioTransaction
            {
                PortfolioID = portfolio.Id, TransactionID = Guid.NewGuid().ToString(), TransactionDate = DateTime.Today,
                TransactionType = TransActionTypes.Buy, InstrumentType = InstrumentTypes.Security,
                TransactionInstrumentSymbol = symbol, TransactionInstrument = symbol, Quantity = 100, Price = 10, Debit = 1000
            }, 0, false, false);
            // PositionTable is read only after PortfolioID is set to the new portfolio.
            PortfoliosManager.PortfolioID = portfolio.Id;
            DataRow row = PortfoliosManager.PositionTable.Select("Symbol='" + symbol + "'").Single();

            feed.Server.Process(symbol + ",1249,1251,1250,5");
            // Revaluation is asynchronous, so the row is polled. The expected Tot Gain of 250 is
            // the current value 1250 less the 1000 debit.
            Wait(() => row["Current Value"].Equals(1250.0));
            Assert.Equal(250.0, row["Tot Gain"]);
        }

        [Fact]
        public void FuturesPositionProfitAndMarginFollowTheFeed()
        {
            // The "DEC26 X" prefix is followed by a five-character suffix from NewSymbol.
            string symbol = "DEC26 X" + NewSymbol("");
            TestTelnedor exchange = new TestTelnedor(105);
            FuturesAccountManager.AddProvider(exchange);
            // The expected Gross P/L of 100 matches (105 - 100) x contract size 10 x 2 open
            // contracts, taken against the mark-to-market of 100.
            exchange.Define(new FutureInstrument { Symbol = symbol, Name = symbol, ExpiryDate = DateTime.Today.AddMonths(3), MarkToMarket = 100, ContractSize = 10, Margin = 500, Volatility = 0.2, VSR = 1.5 });
            exchange.Open(new FuturesAccount { Account = "F" + symbol, Name = "Futures test" }, new FuturesPosition { Account = "F" + symbol, Symbol = symbol, Open = 2, Close = 2 });

            feed.Subscribe(symbol);
            feed.Server.Process(symbol + ",104,106,105,1");
            DataRow account = FuturesAccountManager.FuturesAccountsTable.Rows.Find("F" + symbol);
            Wait(() => account["Gross P/L"].Equals(100.0));
            Assert.True(Convert.ToDouble(account["Current Margin"]) > 0);
        }

        [Fact]
        public void SensLineIsStoredAndFoundByItsNumber()
        {
            // A six-digit number from 100000 to 999998, so each run uses a new announcement
            // number.
            string number = new Random().Next(100000, 999999).ToString();
            // The "\\n" is a literal backslash and n in the line. The test expects the headline to
            // be the text after it, "Results for the year".
            feed.Server.Process("SENS,NPN," + number + ",NPN - Results\\nResults for the year");
            Wait(() => SENSManager.GetSENSMessage(number) != null);
            Assert.Equal("Results for the year", BarTickManager.LoadTodaysSENS()[number].HeadLine);
        }

        [Fact]
        public void DailyBarFileImportRaisesUpdateFinishedStoresItsBarsAndChecksAlerts()
        {
            // The sector code is both the contract's suffix and its SectorCode; the near-contract
            // bars are looked up under sector + "-NEAR".
            string sector = NewSymbol("B");
            string symbol = "MAR27 " + sector;
            TestExchange exchange = new TestExchange(106);
            InstrumentManager.AddProvider(exchange);
            exchange.Define(new FutureInstrument { Symbol = symbol, Name = "Bar test", Exchange = Exchange.SYVIRIX_EQUITY_DERIVATIVES, AssetClass = AssetClass.Future, AssetSubClass = AssetSubClass.IndexFuture, SectorCode = sector, ExpiryDate = DateTime.Today.AddMonths(2) });
            // The import starts only after BarTickManager reports this contract as the near one.
            Wait(() => BarTickManager.IsNearContract(symbol));
            // An Under alert at 60, which the imported close of 55 must fire.
            AlertsManager.AlertsTable.Update(new Alert("Bar alert", symbol, "Test", (int)AlertCondition.Under, 0, 60));

            DateTime date = DateTime.Today.AddDays(-1);
            // The file name is the bar date; the test expects that date to become the DAILY update
            // date and the file to be gone after import.
            string path = Path.Combine(Path.GetTempPath(), date.ToString("yyyy-MM-dd") + ".bar");
            using (BinaryWriter writer = new BinaryWriter(new CompressedStream(File.Create(path))))
            {
                // Layout: a record count of 1, the symbol, then one Daily record.
                writer.Write(1);
                writer.Write(symbol);
                new Daily { Date = date, Open = 58, High = 59, Low = 54, Close = 55, Volume = 1000 }.Write(writer);
            }
            List<EODFileUpdated> updates = new List<EODFileUpdated>();
            BlockingCollection<AlertMessageEventArgs> alerts = new BlockingCollection<AlertMessageEventArgs>();
            EventHandler<UpdateEventArgs> finished = (s, e) => updates.Add(e.FileUpdated);
            EventHandler<AlertMessageEventArgs> shown = (s, e) => alerts.Add(e);
            BarTickManager.UpdateFinished += finished;
            AlertMessageManager.AlertMessage += shown;
            try
            {
                // The assertions follow the call directly, so the update event, bars and file
                // deletion are expected by the time it returns.
                BarTickManager.DoDailyBarFileUpdate(path);
            }
            finally
            {
                BarTickManager.UpdateFinished -= finished;
                AlertMessageManager.AlertMessage -= shown;
            }
            Assert.Equal(EODFileUpdated.Daily, updates.Single());
            Assert.Equal(55, BarTickManager.GetBars(symbol).Single().Close);
            Assert.Equal(55, BarTickManager.GetBars(sector + "-NEAR").Single().Close);
            Assert.False(File.Exists(path));
            Assert.Equal(date, UpdatesManager.GetUpdate(UpdateTypes.DAILY).UpdateDate);
            Assert.Equal("Price Alert [Under]", NextAlert(alerts, symbol).Title);
        }

        [Fact]
        public void FinancialsUpdateFileIsImportedAndItsStatementsAreFound()
        {
            string symbol = NewSymbol("F");
            DateTime date = DateTime.Today.AddDays(-2);
            string path = Path.Combine(Path.GetTempPath(), date.ToString("yyyy-MM-dd") + ".fin");
            SerializationWriter record = new SerializationWriter(true);
            // One statement set for financial year 2025, which GetFinancialFiles must return for
            // the symbol.
            new Financials("Test", "Test Holdings", symbol, 2025, "ZAR", 6, 12, "", "").Write(record);
            using (CompressedStream file = new CompressedStream(File.Create(path)))
            {
                byte[] bytes = record.ToArray();
                file.Write(bytes, 0, bytes.Length);
            }
            List<EODFileUpdated> updates = new List<EODFileUpdated>();
            EventHandler<UpdateEventArgs> finished = (s, e) => updates.Add(e.FileUpdated);
            FinancialsManager.UpdateFinished += finished;
            try
            {
                FinancialsManager.SaveFinancials(path);
            }
            finally
            {
                FinancialsManager.UpdateFinished -= finished;
            }
            // The financials control refreshes on its own name for this update.
            Assert.Equal(EODFileUpdated.Financial, updates.Single());
            Assert.Equal(2025, FinancialsManager.GetFinancialFiles(symbol).Single().FinancialYear);
            Assert.Equal(date, UpdatesManager.GetUpdate(UpdateTypes.FINANCIALS).UpdateDate);
        }

        [Fact]
        public void AnUpdatedDividendReplacesTheOneStored()
        {
            string symbol = NewSymbol("V");
            // Both passes write dividend number 7 to the same path, named for today, with
            // modification dates a week apart. Single then requires the second import to replace
            // the first rather than add a row.
            foreach (DateTime modified in new[] { new DateTime(2026, 3, 2), new DateTime(2026, 3, 9) })
            {
                string path = Path.Combine(Path.GetTempPath(), DateTime.Today.ToString("yyyy-MM-dd") + ".dvh");
                SerializationWriter record = new SerializationWriter(true);
                new DividendHistory { Symbol = symbol, Dividend_number = 7, Dividend_amount = 1.25, Last_mod_date = modified }.Write(record);
                using (CompressedStream file = new CompressedStream(File.Create(path)))
                {
                    byte[] bytes = record.ToArray();
                    file.Write(bytes, 0, bytes.Length);
                }
                FinancialsManager.SaveDividendHistory(path);
            }
            Assert.Equal(new DateTime(2026, 3, 9), FinancialsManager.GetDividendHistory(symbol).Single().Last_mod_date);
        }
    }

    /// <summary>
    /// An exchange link with futures accounts: sends the account, position and mark-to-market it
    /// is given.
    /// </summary>
    public class TestTelnedor : TestExchange, ITelnedorProvider
    {
        /// <summary>
        /// The id goes to TestExchange; the futures test uses 105 and the bar test 106.
        /// </summary>
        public TestTelnedor(byte id) : base(id) { }

        /// <summary>
        /// These members satisfy ITelnedorProvider only: fixed values and empty bodies.
        /// </summary>
        public Exchange Exchange => Exchange.SYVIRIX;
        public double SSFBorrowingRate => 0;
        public bool AutoReconnect { get; set; }
        public void AddDeals(List<int> deals) { }
        public void AddDeals(string account) { }
        public void AssignDeal(ExecutionReport er, string toaccount, int qty, double price, string subaccount) { }
        public void SendReportOnlyDeal(ReportOnlyDeal deal) { }

        /// <summary>
        /// Raises the account list, position and mark-to-market events in that order, with no null
        /// checks, so it throws NullReferenceException unless each has a handler. The futures test
        /// calls FuturesAccountManager.AddProvider before Open.
        /// </summary>
        public void Open(FuturesAccount account, FuturesPosition position)
        {
            NewAccountList(this, new AccountListEventArgs(new FuturesAccounts { account }));
            NewPosition(this, new PositionEventArgs(position, ActionEnum.Add));
            MTMReceived(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only the first three events are raised by this class.
        /// </summary>
        public event EventHandler<AccountListEventArgs> NewAccountList;
        public event EventHandler<PositionEventArgs> NewPosition;
        public event EventHandler<EventArgs> MTMReceived;
        public event EventHandler<InstrumentDefinitionEventArgs> OtherInstrumentDefinition;
        public event EventHandler<PositionListEventArgs> NewPositionList;
        public event EventHandler<OrderListEventArgs> NewOrderList;
        public event EventHandler<OrderEventArgs> NewOrder;
        public event EventHandler<ExecutionReportListEventArgs> NewExecutionReportList;
        public event EventHandler<DealEventArgs> NewDeal;
        public event EventHandler<EventArgs> MustChangePassword;
        public event EventHandler<SiloAuctionListEventArgs> SiloAuctionList;
        public event EventHandler<SiloAuctionOrderListEventArgs> SiloAuctionOrderList;
        public event EventHandler<SiloAuctionActionEventArgs> SiloAuctionAction;
        public event EventHandler<SiloAuctionOrderActionEventArgs> SiloAuctionOrderAction;
        public event EventHandler<ReportOnlyDealEventArgs> NewReportOnlyDeal;
        public event EventHandler<ReportOnlyDealListEventArgs> NewReportOnlyDealList;
        public event EventHandler<MemberListEventArgs> NewMemberList;
        public event EventHandler<DealerListEventArgs> NewDealerList;
        public event EventHandler<ClientListEventArgs> NewClientList;
    }
}

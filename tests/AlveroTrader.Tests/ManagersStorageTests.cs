/*
 * Checks that the static provider, instrument, watch-list and order managers write what they are
 * given to disk and give it back after a re-init or a close and reopen. A collection fixture runs
 * once for every test in the "Managers" collection: it makes a fresh temporary folder the working
 * directory and data path, deletes any instrument database, and initializes the instrument and
 * provider managers. Because all tests share these static managers, each test uses its own
 * provider id, symbols or list names. TestExchange answers every provider property with fixed
 * values, keeps the last cancel it receives, and raises instrument definitions and password
 * changes when a test asks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Alvero.Provider.MarketData;
using Alvero.Providers;
using Alvero.Trader.Data;
using Alvero.Trader.Data.WatchList;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using FeedServer;
using Xunit;

namespace AlveroTrader.Tests
{
    /// <summary>
    /// Turning off parallel runs matters here: the fixture changes the process's working directory
    /// and static settings, and other collections would see those changes mid-run.
    /// </summary>
    [CollectionDefinition("Managers", DisableParallelization = true)]
    public class ManagersCollection : ICollectionFixture<ManagersFolder> { }

    /// <summary>
    /// The program's start-up for the static managers, on a temporary data folder as working
    /// directory. Instruments.db4 sits beside the executable (here the test host), so it is
    /// removed before and after.
    /// </summary>
    public class ManagersFolder : IDisposable
    {
        /// <summary>
        /// Captured when the fixture is built, so Dispose can put the working directory back to
        /// where the run started.
        /// </summary>
        private readonly string cwd = Environment.CurrentDirectory;
        /// <summary>
        /// A GUID in "N" format gives 32 hex digits with no hyphens, so each run gets a folder name
        /// no earlier run has used.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "managers-" + Guid.NewGuid().ToString("N"));

        public ManagersFolder()
        {
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            // The personal database path and the orders path both point into the temporary folder,
            // so the managers in these tests read and write files there.
            dBSettings.DBPersonalPath = dir + "/";
            PathSettings.OrdersPath = dir + "/";
            // Removed before Init so the instrument store starts empty. File.Delete does not throw
            // when the file is absent.
            File.Delete(dBSettings.InstrumentdB);
            InstrumentManager.Init();
            ProviderManager.Init();
        }

        public void Dispose()
        {
            // Closed before the delete so the instrument store no longer holds its file when it is
            // removed.
            InstrumentManager.Close();
            File.Delete(dBSettings.InstrumentdB);
            Environment.CurrentDirectory = cwd;
        }
    }

    // Jobs J30-J33 through the managers of part 010, which open their stores once per process.
    [Collection("Managers")]
    public class ManagersStorageTests
    {
        /// <summary>
        /// Polls at most 100 times, sleeping 50 ms between checks (about 5 s), and stops as soon as
        /// the condition holds. The final Assert evaluates the condition once more, so a timeout
        /// fails the test instead of falling through.
        /// </summary>
        private static void Wait(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(50);
            Assert.True(condition());
        }

        [Fact]
        public void MarketDataProviderIsStoredReloadedUpdatedAndCountsAsConnectedOnceLoggedIn()
        {
            MDProvider md = new MDProvider();
            md.ServerAddress = "127.0.0.1";
            md.Port = 1;
            md.HeartBeatInterval = 7;
            md.UserName = "SN-1001";
            md.Password = "pw";
            ProviderManager.AddProvider(md);

            // Running Init a second time reloads the providers from the store. GetProvider
            // therefore returns an object rebuilt from the saved fields, which is why the next
            // line asserts it is not the same instance.
            ProviderManager.Init();
            MDProvider loaded = (MDProvider)ProviderManager.GetProvider(0);
            Assert.NotSame(md, loaded);
            Assert.Equal(new object[] { "127.0.0.1", 1, 7, "pw" }, new object[] { loaded.ServerAddress, loaded.Port, loaded.HeartBeatInterval, loaded.Password });
            // The user name is not among the fields that come back after the reload. The serial is
            // supplied through ProviderManager.SerialNumber before connecting instead.
            Assert.Null(loaded.UserName);

            string usersFile = Path.GetTempFileName();
            // The users file lists the only serial the server accepts. Port 0 lets the server
            // choose a port, which is read back from server.Port.
            File.WriteAllLines(usersFile, new[] { "SN-1001" });
            MarketDataServer server = new MarketDataServer(0, usersFile);
            server.Start();
            loaded.Port = server.Port;
            ProviderManager.UpdateProvider(loaded);
            // Init after UpdateProvider shows that the new port was written to the store, not just
            // held by the object.
            ProviderManager.Init();
            Assert.Equal(server.Port, ProviderManager.GetProvider(0).Port);

            ManualResetEventSlim loggedIn = new ManualResetEventSlim();
            // Only the LoggedIn status sets the event. Earlier statuses reached during connect are
            // ignored.
            EventHandler<StatusChangedEventArgs> status = (s, e) => { if (e.Status == ProviderStatus.LoggedIn) loggedIn.Set(); };
            ProviderManager.ProviderStatusChangedEvent += status;
            ProviderManager.SerialNumber = "SN-1001";
            try
            {
                ProviderManager.ConnectProvider(0);
                Assert.True(loggedIn.Wait(5000));
                Assert.True(ProviderManager.IsMarketDataConnected(0));
            }
            finally
            {
                // The handler is removed in finally because the static event outlives the test and
                // would otherwise keep the captured event alive.
                ProviderManager.ProviderStatusChangedEvent -= status;
                ProviderManager.DisconnectProvider(0);
                server.Stop();
                File.Delete(usersFile);
            }
        }

        [Fact]
        public void PasswordChangedAtTheProviderIsStoredAsSent()
        {
            ProviderManager.AddProvider(new TestExchange(101));
            // TestExchange.ChangePassword raises PasswordChanged synchronously, so the manager has
            // already handled the new password when this call returns. The Init that follows
            // reloads it from the store.
            ProviderManager.ChangePassword(101, "trader", "old", "n3w-pass");
            ProviderManager.Init();
            Assert.Equal("n3w-pass", ProviderManager.GetProvider(101).Password);
        }

        [Fact]
        public void InstrumentDefinitionsFromAProviderAreStoredAndFoundAfterReopening()
        {
            TestExchange exchange = new TestExchange(102);
            ProviderManager.AddProvider(exchange);
            Instrument share = new Instrument { Symbol = "AGL", Name = "Anglo", Exchange = Exchange.ALMELIO, AssetClass = AssetClass.Stock, SectorCode = "MINING" };
            // A sector of its own, so that no other test's contract is the near one already.
            string sector = "S" + Guid.NewGuid().ToString("N").Substring(0, 5).ToUpper();
            FutureInstrument future = new FutureInstrument { Symbol = sector + "-DEC", Name = "Top 40 Dec", Exchange = Exchange.SYVIRIX_EQUITY_DERIVATIVES, AssetClass = AssetClass.Future, AssetSubClass = AssetSubClass.IndexFuture, SectorCode = sector, ExpiryDate = DateTime.Today.AddMonths(1) };
            exchange.Define(share, future);
            // Definitions may be processed off the test thread, so the test polls. The future
            // being recognized as the near contract of its sector shows that the definitions were
            // handled.
            Wait(() => BarTickManager.IsNearContract(future.Symbol));

            // Closing and reopening forces the lookups below to read from the file rather than
            // from memory.
            InstrumentManager.Close();
            InstrumentManager.Init();
            Assert.Equal("Anglo", InstrumentManager.GetInstrument("AGL").Name);
            Assert.Equal("MINING", InstrumentManager.GetInstrument("AGL").Sector.Code);
            // IsType both checks that the reloaded instrument is still a FutureInstrument and
            // returns it typed, so its expiry can be compared.
            Assert.Equal(DateTime.Today.AddMonths(1), Assert.IsType<FutureInstrument>(InstrumentManager.GetInstrument(future.Symbol)).ExpiryDate);
        }

        [Fact]
        public void WatchListSavedChangedAndDeletedRaisesItsEventsAndIsGoneAfterReopening()
        {
            List<List<Watchlist>> updates = new List<List<Watchlist>>();
            List<Watchlist> deleted = new List<Watchlist>();
            // Each update event records the manager's full list at that moment, so updates.Last()
            // is the state after the latest change.
            EventHandler<FinancialEventArgs<Watchlist>> updated = (s, e) => updates.Add(e.List);
            EventHandler<WatchListEventArg<Watchlist>> removed = (s, e) => deleted.Add(e.Object);
            WatchListsManager.UpdatedWatchList += updated;
            WatchListsManager.DeletedWatchList += removed;
            try
            {
                Watchlist list = new Watchlist("Miners", "Mining shares", DateTime.Today);
                list.InstrumentSymbols.Add(new InstrumentSymbol("Miners", "AGL", "Anglo"));
                list.InstrumentSymbols.Add(new InstrumentSymbol("Miners", "BIL", "Billiton"));
                WatchListsManager.Save(list);
                // Single also checks that exactly one list named "Miners" exists after the save.
                Assert.Equal(2, updates.Last().Single(w => w.Name == "Miners").InstrumentSymbols.Count);

                WatchListsManager.DeleteInstrumentSymbol("Miners", "BIL");
                // Save plus DeleteInstrumentSymbol give exactly two update events, one per call,
                // because the handlers were attached inside this test.
                Assert.Equal(2, updates.Count);
                WatchListsManager.Close();
                WatchListsManager.Open();
                // After the reopen only AGL is left, which shows the symbol delete was written to
                // disk.
                Assert.Equal("AGL", WatchListsManager.GetWatchList("Miners").InstrumentSymbols.Single().Code);

                WatchListsManager.DeleteWatchList(WatchListsManager.GetWatchList("Miners"));
                Assert.Equal("Miners", deleted.Single().Name);
                WatchListsManager.Close();
                WatchListsManager.Open();
                Assert.Null(WatchListsManager.GetWatchList("Miners"));
            }
            finally
            {
                // Both static events are unsubscribed even when an assertion fails, so later tests
                // do not add to these lists.
                WatchListsManager.UpdatedWatchList -= updated;
                WatchListsManager.DeletedWatchList -= removed;
            }
        }

        [Fact]
        public void DailyOrderIdCounterContinuesAfterReopening()
        {
            TestExchange exchange = new TestExchange(105);
            ProviderManager.AddProvider(exchange);
            // With a fresh orders folder, the first order of the day for account ACC is numbered
            // ACC0001. The id is read back from the cancel the exchange received.
            Assert.Equal("ACC0001", SendAndCancel(exchange));

            // Init reloads the order manager's state. The exchange is registered again so
            // SendAndCancel can reach it.
            OrderManager.Init();
            OrderManager.AddProvider(exchange);
            // ACC0002 rather than a second ACC0001 shows the daily counter was restored from disk
            // and not restarted.
            Assert.Equal("ACC0002", SendAndCancel(exchange));
        }

        // The actions as the futures account manager passes them on: Add for the start-up list,
        // the provider's Reject and New.
        [Fact]
        public void StartUpOrdersRejectsAndNewDealsFromTheProviderReachTheOrderBook()
        {
            TestExchange exchange = new TestExchange(104);
            OrderManager.AddProvider(exchange);
            // The trailing true marks this order as part of the start-up list.
            OrderManager.OrderAction(exchange, new SingleOrder { ClientOrderID = "C1", OrderID = "B1", Symbol = "BIL", OrderQty = 3, OrderStatus = OrderStatus.New }, ActionEnum.Add, true);
            OrderManager.OrderAction(exchange, new SingleOrder { ClientOrderID = "R1", Symbol = "BIL", OrderQty = 5, OrderStatus = OrderStatus.Rejected }, ActionEnum.Reject, false);
            OrderManager.ExecutionReportAction(exchange, new ExecutionReport { ExecID = "E1", ClientOrderID = "C2", OrderID = "B2", Symbol = "BIL", LastQty = 2 }, ActionEnum.New, false);

            // B1 is found by its exchange order id. R1, which has no order id, is found below by
            // its client order id, so Find matches on either.
            Assert.NotNull(OrderManager.OrdersList.Find("B1"));
            Assert.Equal(OrderStatus.Rejected, OrderManager.OrdersList.Find("R1").OrderStatus);
            // DataTable.Select takes a filter expression; the square brackets are needed because
            // the column name contains a space.
            Assert.Single(OrderManager.ExecutionReportsTable.Select("[Report ID] = 'E1'"));
        }

        private static string SendAndCancel(TestExchange exchange)
        {
            // No ClientOrderID is set here. SendNewOrderSingle assigns it, and Cancel reads it
            // back from the same object.
            SingleOrder order = new SingleOrder { ProviderId = exchange.Id, Account = "ACC", Symbol = "AGL", OrderQty = 10, Side = Side.Buy };
            OrderManager.SendNewOrderSingle(order);
            OrderManager.Cancel(order.ClientOrderID);
            return exchange.LastCancel.ClientOrderID;
        }
    }

    /// <summary>
    /// An exchange link as the managers see it: always logged in, keeps the cancel it was sent,
    /// raises the instrument definitions and password changes it is given.
    /// </summary>
    public class TestExchange : ISyvirixProvider, IInstrumentProvider
    {
        public TestExchange(byte id) { Id = id; }

        /// <summary>
        /// Overwritten by each cancel request, so it holds only the most recent one.
        /// </summary>
        public OrderCancelRequest LastCancel;

        public byte Id { get; private set; }
        public string Name => "Test exchange";
        public string Title => Name;
        public string Version => "1";
        public string ShortName => "TX";
        public string UserName { get; set; }
        public string Password { get; set; }
        public string ServerAddress { get; set; }
        public int Port { get; set; }
        /// <summary>
        /// Status, IsConnected and IsAuthenticated are fixed, so the managers treat this exchange
        /// as logged in without any Connect.
        /// </summary>
        public ProviderStatus Status => ProviderStatus.LoggedIn;
        public bool IsConnected => true;
        public bool IsAuthenticated => true;
        public bool AutoConnect { get; set; }
        public bool NeedsLogin { get; set; }
        public bool CanChangePassword => true;
        public bool ShowTradeAlerts => false;
        public List<Exchange> SupportedExchanges => new List<Exchange>();
        public List<AssetClass> SupportedAssetClasses => null;
        public List<AssetSubClass> SupportedAssetSubClasses => null;
        public List<OrderType> SupportedOrderTypes => new List<OrderType>();
        public string DefaultAccount => "ACC";
        public int DefaultOrderQuantity => 1;
        public string DefaultBroker => "BRK";
        public List<string> Brokers => new List<string>();
        public List<CounterParty> CounterParties => new List<CounterParty>();
        public List<AccountInfo> Accounts => new List<AccountInfo>();

        public void Init() { }
        public void Connect() { }
        public void Disconnect() { }
        public void SendNewOrderSingle(SingleOrder order) { }
        public void SendOrderCancelRequest(OrderCancelRequest request) { LastCancel = request; }
        public void SendOrderReplaceRequest(OrderReplaceRequest request) { }

        public void ChangePassword(string username, string oldpassword, string newpassword)
        {
            // The event is invoked directly, so it needs a subscriber attached first (the manager,
            // once the exchange is added). With none, the null event throws.
            PasswordChanged(this, new PasswordChangedEventArgs { ProviderId = Id, UserName = username, NewPassword = newpassword });
        }

        public void Define(params Instrument[] instruments)
        {
            // The params array is copied into a new list before it is raised as one definition
            // batch.
            InstrumentDefinition(this, new InstrumentDefinitionEventArgs(new List<Instrument>(instruments)));
        }

        public event EventHandler<EventArgs> Connected;
        public event EventHandler<EventArgs> LoggedIn;
        public event EventHandler<EventArgs> Initialized;
        public event EventHandler<EventArgs> Disconnected;
        public event EventHandler<ProviderInfoErrorEventArgs> Error;
        public event EventHandler<ProviderInfoErrorEventArgs> Info;
        public event EventHandler<ProviderInfoErrorEventArgs> ShowMessage;
        public event EventHandler<StatusChangedEventArgs> StatusChanged;
        public event EventHandler<PasswordChangedEventArgs> PasswordChanged;
        public event EventHandler<ExecutionReportEventArgs> ExecutionReport;
        public event EventHandler<OrderReportEventArgs> OrderReport;
        public event EventHandler<OrderCancelRejectEventArgs> OrderCancelReject;
        public event EventHandler<InstrumentDefinitionEventArgs> InstrumentDefinition;
    }
}

/*
 * End-to-end tests of TelnedorProvider against a TradingServer on the loopback interface. The
 * server is fed a users file and script lines through Process, such as CONTRACT, DEPTH and FILL.
 * xUnit builds a new instance of the first class for each test, so every test gets its own users
 * file, server and provider, and Dispose tears them down. Provider events are pushed into
 * BlockingCollections, and Next takes them one by one in arrival order, so the assertions follow
 * the order in which the provider raises events. The second class drives the same server through
 * the static managers instead of calling the provider directly.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Alvero.Providers;
using Alvero.Syvirix.API;
using Alvero.Telnedor.Provider.Current;
using Alvero.Trader.Data;
using Alvero.Trader.Managers;
using TelnedorServer;
using Xunit;
using Exchange = Alvero.Trader.Data.Exchange;
using OrderType = Alvero.Trader.Data.OrderType;
using OrderStatus = Alvero.Trader.Data.OrderStatus;
using Instrument = Alvero.Trader.Data.Instrument;

namespace AlveroTrader.Tests
{
    // TelnedorProvider against the trading-server stand-in on a free loopback port.
    public class TelnedorProviderTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the temp users file exists by the
        /// time the constructor writes to it.
        /// </summary>
        private readonly string usersFile = Path.GetTempFileName();
        private readonly TradingServer server;
        private readonly TelnedorProvider provider = new TelnedorProvider();
        private readonly BlockingCollection<OrderEventArgs> orders = new BlockingCollection<OrderEventArgs>();
        private readonly BlockingCollection<DealEventArgs> deals = new BlockingCollection<DealEventArgs>();

        public TelnedorProviderTests()
        {
            // Each line holds a user, a password and further fields, ending with a broker code and
            // accounts with limits. The broker shows up as DefaultBroker. An order of 51 on ACC1
            // breaks that account's limit of 50.
            File.WriteAllLines(usersFile, new[] { "trader,secret,Ann,Lee,TEEM,ACC1=50;ACC2=50" });
            server = new TradingServer(0, usersFile);
            server.Process("CONTRACT,ALSI DEC26,Top 40 index future:1,1,10,35000,2026-12-17");
            // Port is read from the server only after Start, because it was constructed with port
            // 0.
            server.Start();
            provider.Exchange = Exchange.SYVIRIX;
            provider.NeedsLogin = false;
            provider.ServerAddress = "127.0.0.1";
            provider.Port = server.Port;
            provider.UserName = "trader";
            provider.NewOrder += (s, e) => orders.Add(e);
            provider.NewDeal += (s, e) => deals.Add(e);
        }

        public void Dispose()
        {
            provider.Disconnect();
            server.Stop();
            File.Delete(usersFile);
        }

        /// <summary>
        /// This waits up to 5 s for the next event and fails the test with the event type's name if
        /// none arrives. Events must be taken in the order they were raised.
        /// </summary>
        private static T Next<T>(BlockingCollection<T> events)
        {
            T item;
            Assert.True(events.TryTake(out item, 5000), "no " + typeof(T).Name + " within 5 s");
            return item;
        }

        /// <summary>
        /// The helper waits for either Initialized or Disconnected. A refused login therefore
        /// returns as well instead of timing out. The handlers stay attached for the rest of the
        /// test.
        /// </summary>
        private void Login(string password)
        {
            var done = new BlockingCollection<string>();
            provider.Initialized += (s, e) => done.Add("init");
            provider.Disconnected += (s, e) => done.Add("down");
            provider.Password = password;
            provider.Connect();
            Next(done);
        }

        private SingleOrder PlaceOrder(int qty)
        {
            SingleOrder order = new SingleOrder();
            order.Symbol = "ALSI DEC26";
            order.Side = Side.Buy;
            order.OrderType = OrderType.Limit;
            order.OrderQty = qty;
            order.OrderPrice = 45200;
            order.Account = "ACC1";
            order.ClientOrderID = "C" + qty;
            provider.SendNewOrderSingle(order);
            OrderEventArgs ack = Next(orders);
            Assert.Equal(ActionEnum.New, ack.Action);
            return ack.Order;
        }

        [Fact]
        public void KnownUserLogsInAndGetsContractsAccountsAndDepth()
        {
            var instruments = new BlockingCollection<Instrument>();
            var quotes = new BlockingCollection<FullQuote>();
            var loggedIn = false;
            provider.InstrumentDefinition += (s, e) => e.Instruments.ForEach(instruments.Add);
            provider.NewFullQuoteSnapshot += (s, e) => e.FullQuoteList.ForEach(quotes.Add);
            provider.LoggedIn += (s, e) => loggedIn = true;
            Login("secret");

            Assert.True(loggedIn);
            Assert.Equal(ProviderStatus.Authenticated, provider.Status);
            Instrument alsi = Next(instruments);
            Assert.Equal("ALSI DEC26", alsi.Symbol);
            Assert.Equal(1, alsi.TickSize);
            Assert.Equal(10, alsi.TickValue);
            // The account codes and the broker come from the users file line written in the
            // constructor.
            Assert.Equal(new[] { "ACC1", "ACC2" }, provider.Accounts.Select(a => a.Code));
            Assert.Equal("TEEM", provider.DefaultBroker);

            // Process feeds this DEPTH line to the server while the provider is connected. It
            // arrives as a full quote snapshot with the top bid, the top ask and a buy book.
            server.Process("DEPTH,ALSI DEC26,45230.5,3,45231,2,45230.5,45300,45100,120,30.5");
            FullQuote quote = Next(quotes);
            Assert.Equal(45230.5, quote.Quote.Bid);
            Assert.Equal(45231, quote.Quote.Ask);
            Assert.Equal(3, quote.OrderBook.BuyBook[0].Size);
            Assert.Equal(45200, quote.PreviousClose);
        }

        [Fact]
        public void WrongPasswordGetsNoLogin()
        {
            var loggedIn = false;
            provider.LoggedIn += (s, e) => loggedIn = true;
            Login("wrong");
            Assert.False(loggedIn);
            Assert.False(provider.IsAuthenticated);
        }

        [Fact]
        public void OrderIsAcknowledgedReplacedAndCancelled()
        {
            Login("secret");
            SingleOrder order = PlaceOrder(5);
            Assert.Equal(OrderStatus.New, order.OrderStatus);
            Assert.Equal("C5", order.OrderID);

            OrderReplaceRequest replace = new OrderReplaceRequest();
            // The replace refers to the order by its client order ID.
            replace.OrderId = order.ClientOrderID;
            replace.Symbol = order.Symbol;
            replace.NewPrice = 45150;
            replace.NewVolume = 7;
            provider.SendOrderReplaceRequest(replace);
            // A replace shows up as two order events: a Delete for the old state, then a New
            // carrying the same OrderID with the new price of 45150 and quantity of 7.
            Assert.Equal(ActionEnum.Delete, Next(orders).Action);
            OrderEventArgs replaced = Next(orders);
            Assert.Equal(ActionEnum.New, replaced.Action);
            Assert.Equal("C5", replaced.Order.OrderID);
            Assert.Equal(45150, replaced.Order.OrderPrice);
            Assert.Equal(7, replaced.Order.OrderQty);

            OrderCancelRequest cancel = new OrderCancelRequest();
            cancel.OriginalClientOrderID = replaced.Order.ClientOrderID;
            cancel.OrderType = OrderType.Limit;
            provider.SendOrderCancelRequest(cancel);
            OrderEventArgs cancelled = Next(orders);
            Assert.Equal(ActionEnum.Delete, cancelled.Action);
            Assert.Equal(OrderStatus.Cancelled, cancelled.Order.OrderStatus);
        }

        [Fact]
        public void OrderOverTheAccountLimitIsRejectedLocally()
        {
            Login("secret");
            SingleOrder order = new SingleOrder();
            order.Symbol = "ALSI DEC26";
            order.Account = "ACC1";
            order.OrderType = OrderType.Limit;
            // 51 exceeds the limit of 50 given to ACC1 in the users file. The reject comes back as
            // an order event with the comment checked below.
            order.OrderQty = 51;
            provider.SendNewOrderSingle(order);
            OrderEventArgs reject = Next(orders);
            Assert.Equal(ActionEnum.Reject, reject.Action);
            Assert.Equal(OrderStatus.Rejected, reject.Order.OrderStatus);
            Assert.Equal("Order Quantity Exceeds Limit!", reject.Order.Comment);
        }

        [Fact]
        public void FillArrivesAsDealAndPosition()
        {
            var positions = new BlockingCollection<PositionEventArgs>();
            provider.NewPosition += (s, e) => positions.Add(e);
            Login("secret");
            SingleOrder order = PlaceOrder(5);

            // The FILL line names the order's ID, a quantity of 2 and a price of 45190. The server
            // turns it into a deal, an order update and a position, in that order.
            server.Process("FILL," + order.ClientOrderID + ",2,45190");
            DealEventArgs deal = Next(deals);
            Assert.Equal(ActionEnum.New, deal.Action);
            Assert.Equal("ACC1", deal.Data.Account);
            Assert.Equal(2, deal.Data.LastQty);
            Assert.Equal(45190, deal.Data.LastPrice);
            Assert.Equal(Side.Buy, deal.Data.Side);
            // After filling 2 of 5, the order event carries the remaining quantity: 5 − 2 = 3.
            Assert.Equal(3, Next(orders).Order.OrderQty);
            PositionEventArgs position = Next(positions);
            Assert.Equal(ActionEnum.New, position.Action);
            Assert.Equal("ALSI DEC26", position.Position.Symbol);
            Assert.Equal(2, position.Position.Bought);
            // ValuePerPoint matches the tick value of 10 defined for the contract on the server.
            Assert.Equal(10, position.Position.ValuePerPoint);
        }

        [Fact]
        public void NextLoginDownloadsTheDayPositionsOrdersAndDeals()
        {
            Login("secret");
            SingleOrder order = PlaceOrder(5);
            server.Process("FILL," + order.ClientOrderID + ",2,45190");
            Next(deals);

            // A second provider on the same server and user logs in after the fill. Everything it
            // holds comes from the day's download at login, not from live events.
            TelnedorProvider next = new TelnedorProvider { Exchange = Exchange.SYVIRIX, NeedsLogin = false, ServerAddress = "127.0.0.1", Port = server.Port, UserName = "trader", Password = "secret" };
            var done = new BlockingCollection<EventArgs>();
            next.Initialized += (s, e) => done.Add(e);
            try
            {
                next.Connect();
                Next(done);
                Assert.Equal(2, next.PositionsList.Single().Bought);
                Assert.Equal(45190, next.ExecutionReportList.Single().LastPrice);
                Assert.Equal(3, next.OrderList.Single().OrderQty);
            }
            finally
            {
                next.Disconnect();
            }
        }

        [Fact]
        public void DealsAreMergedAndAssignedAndReportOnlyDealsBooked()
        {
            var reportOnly = new BlockingCollection<ReportOnlyDeal>();
            provider.NewReportOnlyDeal += (s, e) => reportOnly.Add(e.ReportOnlyDeal);
            Login("secret");
            SingleOrder order = PlaceOrder(4);
            server.Process("FILL," + order.ClientOrderID + ",1,45100");
            server.Process("FILL," + order.ClientOrderID + ",3,45200");
            ExecutionReport first = Next(deals).Data;
            ExecutionReport second = Next(deals).Data;

            // ExecIDs are parsed as integers, so this path works only with numeric execution IDs.
            provider.AddDeals(new List<int> { int.Parse(first.ExecID), int.Parse(second.ExecID) });
            Assert.Equal(ActionEnum.Delete, Next(deals).Action);
            ExecutionReport merged = Next(deals).Data;
            Assert.Equal(4, merged.LastQty);
            // The merged price is volume-weighted: (1 × 45100 + 3 × 45200) / 4 = 180700 / 4 =
            // 45175.
            Assert.Equal(45175, merged.LastPrice);

            // Assigning 1 of the 4 merged lots to ACC2 first updates the source deal to 4 − 1 = 3,
            // then raises a New deal of 1 on ACC2.
            provider.AssignDeal(merged, "ACC2", 1, 45175, "");
            Assert.Equal(3, Next(deals).Data.LastQty);
            DealEventArgs assigned = Next(deals);
            Assert.Equal(ActionEnum.New, assigned.Action);
            Assert.Equal("ACC2", assigned.Data.Account);
            Assert.Equal(1, assigned.Data.LastQty);

            ReportOnlyDeal deal = new ReportOnlyDeal();
            deal.DealsPrincipal = "ACC1";
            deal.Qty = 6;
            deal.DealPrice = 45010;
            provider.SendReportOnlyDeal(deal);
            ReportOnlyDeal booked = Next(reportOnly);
            Assert.Equal("ACC1", booked.DealsPrincipal);
            Assert.Equal(6, booked.Qty);
            Assert.Equal(45010, booked.DealPrice);
        }

        [Fact]
        public void PasswordChangeIsAccepted()
        {
            var changed = new BlockingCollection<PasswordChangedEventArgs>();
            provider.PasswordChanged += (s, e) => changed.Add(e);
            Login("secret");
            provider.ChangePassword("trader", "secret", "newpass");
            PasswordChangedEventArgs e1 = Next(changed);
            Assert.Equal("trader", e1.UserName);
            Assert.Equal("newpass", e1.NewPassword);
            Assert.Equal(provider.Id, e1.ProviderId);
            // The server writes the new password back into the users file, keeping the user name
            // as the first field of the line.
            Assert.StartsWith("trader,newpass,", File.ReadAllText(usersFile));
        }
    }

    // Through the managers of part 010, as the program wires the provider.
    [Collection("Managers")]
    public class TelnedorManagersTests
    {
        /// <summary>
        /// Polls up to 100 times at 50 ms intervals, about 5 s in all. The final assertion
        /// re-evaluates the condition, so a condition that turns true on the last sleep still
        /// passes.
        /// </summary>
        private static void Wait(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(50);
            Assert.True(condition());
        }

        [Fact]
        public void ManagersTakeContractsOrdersFillsAndThePasswordFromTheProvider()
        {
            string usersFile = Path.GetTempFileName();
            // The account is given a limit of 50, which leaves room for the orders of 5 and 7
            // below.
            File.WriteAllLines(usersFile, new[] { "dealer,secret,Ann,Lee,TEEM,ACC7=50" });
            TradingServer server = new TradingServer(0, usersFile);
            server.Process("CONTRACT,WMAZ DEC26,White maize:1,1,100,3500,2026-12-17");
            server.Start();
            TelnedorProvider provider = new TelnedorProvider();
            provider.ServerAddress = "127.0.0.1";
            provider.Port = server.Port;
            provider.UserName = "dealer";
            provider.Password = "secret";
            provider.ShowTradeAlerts = false;
            // The managers are static. The Managers collection keeps this test from running in
            // parallel with other tests in the same collection.
            ProviderManager.AddProvider(provider);
            provider.NeedsLogin = false;
            try
            {
                ProviderManager.ConnectProvider(provider.Id);
                Wait(() => InstrumentManager.GetInstrument("WMAZ DEC26") != null);

                SingleOrder order = new SingleOrder { ProviderId = provider.Id, Account = "ACC7", Symbol = "WMAZ DEC26", OrderQty = 5, OrderPrice = 3100, Side = Side.Buy, OrderType = OrderType.Limit };
                OrderManager.SendNewOrderSingle(order);
                // The order is looked up by client order ID. The null-conditional operator covers
                // the time before OrderManager has recorded it.
                Wait(() => OrderManager.OrdersList.Find(order.ClientOrderID)?.OrderStatus == OrderStatus.New);
                OrderManager.SendReplaceOrder(order.ClientOrderID, 7, 3120, 0);
                Wait(() => OrderManager.OrdersList.Find(order.ClientOrderID).OrderPrice == 3120);
                Assert.Equal(OrderStatus.New, OrderManager.OrdersList.Find(order.ClientOrderID).OrderStatus);

                server.Process("FILL," + OrderManager.OrdersList.Find(order.ClientOrderID).OrderID + ",2");
                Wait(() => FuturesAccountManager.GetPosition("ACC7", "WMAZ DEC26")?.Bought == 2);
                Assert.Equal(3120, FuturesAccountManager.GetExecutionReport("1").LastPrice);
                // The replace raised the quantity to 7, and 2 were filled, so 7 − 2 = 5 remain.
                Assert.Equal(5, OrderManager.OrdersList.Find(order.ClientOrderID).RemainingQty);

                OrderManager.Cancel(order.ClientOrderID);
                Wait(() => OrderManager.OrdersList.Find(order.ClientOrderID).OrderStatus == OrderStatus.Cancelled);

                ProviderManager.ChangePassword(provider.Id, "dealer", "secret", "n3w");
                Wait(() => ProviderManager.GetProvider(provider.Id).Password == "n3w");

                // Init reloads the providers. The reloaded entry is a new, unconnected instance
                // that still carries the changed password.
                ProviderManager.Init();
                IProvider reloaded = ProviderManager.GetProvider(provider.Id);
                Assert.NotSame(provider, reloaded);
                Assert.Equal("n3w", reloaded.Password);
                Assert.False(reloaded.IsConnected);
            }
            finally
            {
                provider.Disconnect();
                server.Stop();
                File.Delete(usersFile);
            }
        }
    }
}

/*
 * Drives the trading screens through real Windows Forms controls: each test hosts a control on a
 * shown form, fills its editors or raises its input by reflection, and then checks the order that
 * reaches a provider or the rows a grid shows. Every test's constructor registers the static
 * PerFixLink with the order and instrument managers. That link defines the instruments tests
 * create and keeps the orders sent to it, so tests pick out their orders by a fresh symbol or by a
 * count read beforehand. Pump is the single wait: it processes window messages until a condition
 * holds, which lets grids update and the MessageBoxes timer answer dialogs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alvero.Provider.MarketData;
using Alvero.Providers;
using Alvero.Telnedor.Provider.Current;
using Alvero.Trader.Data;
using Alvero.Trader.Data.WatchList;
using Alvero.Trader.Framework;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using Alvero.Trader.UserControls.QuotesTrading;
using DevExpress.XtraEditors;
using FeedServer;
using TelnedorServer;
using Xunit;

namespace AlveroTrader.Tests
{
    /// <summary>
    /// A PerFIX link (provider 125, the one order entry's PerFIX tabs send to) with one equity
    /// client and broker; it keeps the orders it is sent and defines instruments.
    /// </summary>
    public class PerFixLink : TestExchange, IPerFIXProvider
    {
        /// <summary>
        /// Reached through the static link field and never cleared, so it grows across tests; tests
        /// find their order by symbol or compare against a count read before sending.
        /// </summary>
        public readonly List<SingleOrder> Sent = new List<SingleOrder>();

        public PerFixLink() : base(125) { }

        /// <summary>
        /// These members hide TestExchange's. Because the class lists IPerFIXProvider itself, calls
        /// through that interface map to these members where the interface declares them, while
        /// calls through a TestExchange reference reach the base ones. Each getter builds a fresh
        /// list on every read.
        /// </summary>
        public new List<Exchange> SupportedExchanges => new List<Exchange> { Exchange.ALMELIO };
        public new List<CounterParty> CounterParties => new List<CounterParty> { new CounterParty { Id = 1, Name = "Broker One", SupportedDealTypes = new List<DealType> { DealType.Nfsa } } };
        public new List<OrderType> SupportedOrderTypes => new List<OrderType> { OrderType.Limit };
        /// <summary>
        /// Records the order and raises nothing back, so a test can read Sent right after a send
        /// made within the same call.
        /// </summary>
        public new void SendNewOrderSingle(SingleOrder order) { Sent.Add(order); }
        public Dictionary<int, List<string>> AlgoPermissions => new Dictionary<int, List<string>>();
        /// <summary>
        /// The one client's account EQ1 is the account
        /// OrderEntrySendsALimitOrderToTheClientsAccount expects on its order.
        /// </summary>
        public List<PerFixClient> GetClients() => new List<PerFixClient> { new PerFixClient { Name = "Client One", CanTradeEquity = true, PELNETIXAccount = "EQ1" } };
        public DefaultOrderTab GetDefaultOrderTab() => DefaultOrderTab.Equity;
        public event EventHandler<OrderSubmitErrorEventArgs> OrderSubmitError;
        public event EventHandler<OrderSubmitErrorEventArgs> OrderCancelSubmitError;
        public event EventHandler<OrderNotificationEventArgs> OrderNotificationReport;
        /// <summary>
        /// Raises OrderSubmitError with the order's ClientOrderID; the event is invoked directly,
        /// so a subscriber must exist when this is called.
        /// </summary>
        public void Refuse(SingleOrder order) { OrderSubmitError(this, new OrderSubmitErrorEventArgs { OrderID = order.ClientOrderID, Message = "Refused" }); }
    }

    // The quote grid, the options grid's add-strike dialog, the order ticket
    // and order entry of part 019.
    [Collection("Managers")]
    public class QuotesTradingTests : IClassFixture<LiveFeed>
    {
        /// <summary>
        /// Fixture shared by the class's tests; Subscribe returns the symbol it subscribed and
        /// Server.Process feeds it a quote line.
        /// </summary>
        private readonly LiveFeed feed;
        /// <summary>
        /// Static, so every test instance registers and reads the same link, and its Sent list
        /// spans tests.
        /// </summary>
        private static readonly PerFixLink link = new PerFixLink();

        /// <summary>
        /// xUnit builds a new instance for each test, so these registrations run before every test
        /// against the static managers.
        /// </summary>
        public QuotesTradingTests(LiveFeed feed)
        {
            this.feed = feed;
            OrderManager.AddProvider(link);
            InstrumentManager.AddProvider(link);
            // The live-data check before an order reads the feed provider's entry.
            if (!ProviderManager.Providers.ContainsKey(0))
                ProviderManager.Providers.Add(0, new MDProvider());
        }

        /// <summary>
        /// Polls the condition every 10 ms for up to 10 seconds, running Application.DoEvents
        /// between checks so controls, timers and form events are processed on this thread. The
        /// final Assert evaluates the condition once more, so a timeout fails with the what text.
        /// The condition may run many times and must give the same answer for the same state.
        /// </summary>
        internal static void Pump(Func<bool> condition, string what = null)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.True(condition(), what);
        }

        /// <summary>
        /// Docks the control in a shown 900 by 600 form and pumps once, so handles exist and layout
        /// has run before the test touches it; disposing the returned form, as callers do, disposes
        /// the control with it.
        /// </summary>
        internal static Form Host(Control control)
        {
            Form form = new Form { Size = new System.Drawing.Size(900, 600) };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Single throws unless exactly one descendant of type T has this name, so a missing or
        /// duplicated editor fails the test here.
        /// </summary>
        internal static T Named<T>(Control parent, string name) where T : Control
        {
            return Find<T>(parent).Single(c => c.Name == name);
        }

        /// <summary>
        /// Walks the control tree depth first, yielding each match before its own descendants; the
        /// parent itself is never yielded. The walk is lazy and reads Controls only when
        /// enumerated.
        /// </summary>
        internal static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T)
                    yield return (T)c;
                foreach (T t in Find<T>(c))
                    yield return t;
            }
        }

        /// <summary>
        /// Answers every message box with Yes while it lives, and keeps their texts.
        /// </summary>
        internal sealed class MessageBoxes : IDisposable
        {
            /// <summary>
            /// Texts keep the order the boxes were seen in and stay readable after Dispose.
            /// </summary>
            public readonly List<string> Texts = new List<string>();
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread only while messages are pumped (by
            /// Pump, DoEvents or a modal box's own message loop), so a box is answered within about
            /// 50 ms of pumping.
            /// </summary>
            private readonly Timer timer = new Timer { Interval = 50 };

            public MessageBoxes()
            {
                timer.Tick += delegate
                {
                    // Boxes are matched by the runtime type name MessageBoxForm. ToList takes a
                    // copy because setting DialogResult closes the form, which changes OpenForms
                    // while it is being enumerated.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        // The box text comes from the form's private msgbox_text field, read by
                        // reflection.
                        Texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        // Setting DialogResult on a modal form ends its loop, so the code that
                        // showed the box receives Yes.
                        f.DialogResult = DialogResult.Yes;
                    }
                };
                timer.Start();
            }

            public void Dispose()
            {
                // Disposing the timer stops further ticks; boxes shown afterwards are no longer
                // answered.
                timer.Dispose();
            }
        }

        private static string NewSymbol(string prefix)
        {
            // Appends the first five hex digits of a new GUID in upper case, e.g. prefix W and
            // GUID 3f9a1… give W3F9A1, so each test works on a symbol that no other test has
            // defined or quoted.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 5).ToUpper();
        }

        private string QuotedFuture(string prefix, AssetSubClass subclass, AssetClass assetClass = AssetClass.Future)
        {
            string symbol = NewSymbol(prefix) + " IDX";
            // Defines the contract on the link as an ALMELIO contract expiring 90 days from today,
            // with the asset class and subclass given; the GlobalFutures test uses these to steer
            // its two symbols into different lists.
            link.Define(new FutureInstrument { Symbol = symbol, Name = "Future " + symbol, Exchange = Exchange.ALMELIO, SectorCode = "TEST", AssetClass = assetClass, AssetSubClass = subclass, StrikeInterval = 100, ContractSize = 10, ExpiryDate = DateTime.Today.AddDays(90) });
            Pump(() => InstrumentManager.GetInstrument(symbol) != null);
            return Quoted(symbol);
        }

        // The symbol's quote from the feed: last trade 1001.
        private string Quoted(string symbol)
        {
            feed.Subscribe(symbol);
            // In the quote line, the first field is the bid (ShowDepth waits for bid 250) and the
            // third is the last trade this method waits for; reading it back through
            // BarTickManager confirms the quote was stored, not just sent.
            feed.Server.Process(symbol + ",1000,1002,1001,5");
            Pump(() => BarTickManager.GetLatestFullQuote(symbol).LastTrade.Price == 1001);
            return symbol;
        }

        [Fact]
        public void QuoteGridLoadsTheRibbonWatchListAndShowsTheFeedsQuote()
        {
            // The new symbol serves as both the feed subscription and the watch list entry.
            string symbol = feed.Subscribe(NewSymbol("W"));
            Watchlist watchlist = new Watchlist("List " + symbol, "test", DateTime.Now);
            watchlist.InstrumentSymbols.Add(new InstrumentSymbol(watchlist.Name, symbol, "Watched " + symbol));
            QuoteControl control = new QuoteControl();
            using (Form form = Host(control))
            {
                control.IniUserControl();
                // Loads the watch list as bar content from a watch list source, carrying the
                // Watchlist object itself.
                control.LoadData(new DragObjectClass(DragObjectTypes.BarContent, ControlTypes.WatchList, watchlist));
                feed.Server.Process(symbol + ",250,251,250.5,7");
                DataGridView grid = Find<DataGridView>(control).Single();
                // The row must show both the symbol and 251, the quote line's second field, which
                // appears only once the grid has taken the feed's update. Cells are compared
                // through Convert.ToString, so a null value reads as an empty string.
                Pump(() => grid.Rows.Cast<DataGridViewRow>().Any(r => r.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.Value) == symbol)
                    && r.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.Value) == "251")));
            }
        }

        // Opens the options grid's Add Strike dialog on the desk's future, strike 1000, and
        // returns the order that its OK sends to the trading server once the dialog has been filled in.
        private Alvero.GardeVex.Data.TelnedorOrder AddStrike(TradingDesk desk, Action<frmAddStrikeOSS> fill)
        {
            // Quotes the desk's future so the dialog has a last trade, 1001, to price from.
            string symbol = Quoted(TradingDesk.Future);
            // The dialog opens on InstrumentManager's first future: this test's future comes first.
            List<KeyValuePair<string, Instrument>> instruments = InstrumentManager.Instruments.OrderBy(p => p.Key != symbol).ToList();
            // Key != symbol is false for this future, and false sorts before true. OrderBy is
            // stable, so refilling after Clear puts this future first and keeps every other entry
            // in its order.
            InstrumentManager.Instruments.Clear();
            instruments.ForEach(p => InstrumentManager.Instruments.Add(p.Key, p.Value));
            QuoteControlOptionSpreadsSplits control = new QuoteControlOptionSpreadsSplits();
            using (Form form = Host(control))
            {
                control.IniUserControl();
                control.LoadData(new DragObjectClass(DragObjectTypes.WatchlistContent, ControlTypes.ChartControl, "FuturesOption"));
                // Add Strike is found by caption across all the control's tool strips. The dialog
                // is then looked up among the open forms, so this only proceeds if the click
                // returns without blocking in a modal loop.
                Find<ToolStrip>(control).SelectMany(t => t.Items.Cast<ToolStripItem>()).Single(i => i.Text == "Add Strike").PerformClick();
                using (frmAddStrikeOSS dialog = Application.OpenForms.OfType<frmAddStrikeOSS>().Single())
                {
                    // The broker lookup must already hold the desk provider's id before anything
                    // is set.
                    Assert.Equal(desk.Provider.Id, Named<LookUpEdit>(dialog, "lookupBroker").EditValue);
                    Named<SpinEdit>(dialog, "spinStrike").Value = 1000;
                    Named<LookUpEdit>(dialog, "lookUpAccount").EditValue = "DESK1";
                    // fill runs after strike and account are set, so whatever it reads, such as
                    // the order price, reflects those values.
                    fill(dialog);
                    Named<SimpleButton>(dialog, "btnPlaceOrder").PerformClick();
                }
                Alvero.GardeVex.Data.TelnedorOrder sent = null;
                // SingleOrDefault throws if the desk received two Telnedor orders, so exactly one
                // send per click is checked; the lambda keeps the order to return.
                Pump(() => (sent = desk.Received.OfType<Alvero.GardeVex.Data.TelnedorOrder>().SingleOrDefault()) != null, "order sent");
                return sent;
            }
        }

        // A click on the radio item shown with this caption, where the group shows it.
        private static void ClickItem(RadioGroup group, string caption)
        {
            // Single fails if no radio button, or more than one, has this caption.
            RadioButton item = Find<RadioButton>(group).Single(b => b.Text == caption);
            // Centre of the item in its parent's coordinates, e.g. Left 10, Width 60, Top 20,
            // Height 20 give (40, 30).
            System.Drawing.Point middle = new System.Drawing.Point(item.Left + item.Width / 2, item.Top + item.Height / 2);
            Assert.True(group.ClientRectangle.Contains(middle), caption + " shown");
            // GetChildAtPoint returning this same item shows no other child covers it at that
            // point, so the click is one a user could make.
            Assert.Same(item, group.GetChildAtPoint(middle));
            item.PerformClick();
        }

        [Fact]
        public void AddStrikeSellsTheCallClickedInItsRadioGroupsAtTheFormsPrice()
        {
            using (TradingDesk desk = new TradingDesk())
            {
                decimal price = 0;
                Alvero.GardeVex.Data.TelnedorOrder order = AddStrike(desk, dialog =>
                {
                    ClickItem(Named<RadioGroup>(dialog, "radioGroup1"), "Call");
                    ClickItem(Named<RadioGroup>(dialog, "radioBuySell"), "Sell");
                    // Volatility is set after type and side, and the price is read last, so the
                    // price read reflects all three.
                    Named<SpinEdit>(dialog, "spinVolatility").Value = 20;
                    price = Named<SpinEdit>(dialog, "spinOrderPrice").Value;
                });
                // Black-76 call on the last trade 1001, strike 1000, 90 days, 20%: 40.13 a unit, 10 units.
                Assert.Equal(401m, price);
                Assert.Equal(TradingDesk.Future + " 1000 C", order.Symbol);
                Assert.Equal(Alvero.GardeVex.Data.Side.Sell, order.Side);
                // The order carries the dialog's whole price 401, though 40.13 times 10 would be
                // 401.3.
                Assert.Equal(401, order.Price);
            }
        }

        [Fact]
        public void AddStrikeSendsTheQuantityTypedIntoOrderQty()
        {
            using (TradingDesk desk = new TradingDesk())
            {
                Alvero.GardeVex.Data.TelnedorOrder order = AddStrike(desk, dialog =>
                {
                    SpinEdit quantity = Named<SpinEdit>(dialog, "spinOrderQty");
                    // Focus plus SelectAll makes the typed character replace the editor's whole
                    // text instead of being inserted into it.
                    quantity.Focus();
                    quantity.SelectAll();
                    // The key typed, as Windows Forms hands it to the focused text box.
                    TextBox text = Find<TextBox>(quantity).Single();
                    // 0x0102 is WM_CHAR; WndProc is protected, so it is invoked by reflection on
                    // the spin edit's inner text box with the character 2.
                    typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(text, new object[] { Message.Create(text.Handle, 0x0102, (IntPtr)'2', IntPtr.Zero) });
                    // A text of exactly 2 shows the earlier quantity was replaced, not appended
                    // to.
                    Assert.Equal("2", quantity.Text);
                });
                // The quantity that reaches the trading server is the typed 2.
                Assert.Equal(2, order.Qty);
            }
        }

        [Fact]
        public void QuoteGridsDoubleClickOnATelnedorContractOpensTheOrderDialogOnItsProvider()
        {
            using (TradingDesk desk = new TradingDesk())
            {
                string symbol = Quoted("SMAZ DEC26");
                Watchlist watchlist = new Watchlist("List " + symbol, "test", DateTime.Now);
                watchlist.InstrumentSymbols.Add(new InstrumentSymbol(watchlist.Name, symbol, "Sorghum"));
                QuoteControl control = new QuoteControl();
                using (Form form = Host(control))
                using (MessageBoxes boxes = new MessageBoxes())
                {
                    control.IniUserControl();
                    control.LoadData(new DragObjectClass(DragObjectTypes.BarContent, ControlTypes.WatchList, watchlist));
                    DataGridView grid = Find<DataGridView>(control).Single();
                    // One row means the watch list's single symbol has loaded.
                    Pump(() => grid.RowCount == 1);
                    // A double click on the row's offer, as the mouse gives it: down, then the double click.
                    int column = grid.Columns.Cast<DataGridViewColumn>().Single(c => ((DevExpress.XtraGrid.Columns.GridColumn)c.Tag).FieldName == "Offer").Index;
                    System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(column, 0, false);
                    // A click count of 2, two pixels inside the cell's top-left corner, lands the
                    // hit on row 0's offer cell; both handlers below are protected, hence
                    // reflection.
                    MouseEventArgs mouse = new MouseEventArgs(MouseButtons.Left, 2, cell.X + 2, cell.Y + 2, 0);
                    foreach (string raise in new[] { "OnMouseDown", "OnMouseDoubleClick" })
                        typeof(Control).GetMethod(raise, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { mouse });
                    // Single fails unless exactly one order dialog is open; disposing it closes it
                    // before the next test.
                    using (frmNewSingleOrder dialog = Application.OpenForms.OfType<frmNewSingleOrder>().Single())
                    {
                        LookUpEdit broker = Named<LookUpEdit>(dialog, "lookupBroker");
                        Assert.Equal(desk.Provider.Id, broker.EditValue);
                        // The broker's display text must also match the provider's DefaultBroker,
                        // not only the id held as its value.
                        Assert.Equal(desk.Provider.DefaultBroker, broker.Text);
                    }
                    // No message box may have appeared during the double click.
                    Assert.Empty(boxes.Texts);
                }
            }
        }

        [Fact]
        public void AClosedOrderBookNoLongerOffersARefusedOrderForResubmission()
        {
            // This book is initialised and its form disposed at once, before any order exists, so
            // only the second book is alive when the refusal arrives.
            OrderBookControl closed = new OrderBookControl();
            using (Form form = Host(closed))
                closed.IniUserControl();
            OrderBookControl open = new OrderBookControl();
            using (Form form = Host(open))
            using (MessageBoxes boxes = new MessageBoxes())
            {
                open.IniUserControl();
                // A fresh symbol keeps this order apart from others in the shared managers, and
                // ProviderId routes it to the link.
                SingleOrder order = new SingleOrder { ProviderId = link.Id, Account = "EQ1", Symbol = NewSymbol("RS"), OrderQty = 1, OrderPrice = 1, Side = Side.Buy, OrderType = OrderType.Limit };
                OrderManager.SendNewOrderSingle(order);
                // The count is read before the refusal because Sent already holds this first send
                // and orders from earlier tests.
                int sent = link.Sent.Count;
                // The open book asks once; each Yes sends the order again.
                link.Refuse(order);
                // Exactly one text asks to re-submit, so the disposed book did not prompt as well.
                Assert.Single(boxes.Texts, t => t.Contains("re-submit"));
                // No pump follows Refuse, so the prompt, the Yes from MessageBoxes and the resend
                // all happen within that call.
                Assert.Equal(sent + 1, link.Sent.Count);
            }
        }

        [Fact]
        public void OrderTicketSendsAnOrderTheTradingServerAcknowledges()
        {
            // The users file is a temp file, deleted in finally; its one line holds the login the
            // provider uses below.
            string usersFile = Path.GetTempFileName();
            File.WriteAllLines(usersFile, new[] { "ticket,secret,Ann,Lee,TEEM,ACC9=50" });
            // Port 0 is passed here, and the provider connects on server.Port, which is read after
            // Start.
            TradingServer server = new TradingServer(0, usersFile);
            // Defines the YMAZ DEC26 contract on the server before it starts, so the ticket's
            // symbol exists there.
            server.Process("CONTRACT,YMAZ DEC26,Yellow maize:1,1,100,3500,2026-12-17");
            server.Start();
            TelnedorProvider provider = new TelnedorProvider { ServerAddress = "127.0.0.1", Port = server.Port, UserName = "ticket", Password = "secret", ShowTradeAlerts = false, Exchange = Exchange.SYVIRIX, DefaultAccount = "ACC9" };
            ProviderManager.AddProvider(provider);
            provider.NeedsLogin = false;
            OrderTicketGrid control = new OrderTicketGrid();
            try
            {
                ProviderManager.ConnectProvider(provider.Id);
                // Both connection and authentication must hold before any order is placed.
                Pump(() => provider.IsConnected && provider.IsAuthenticated, "login");
                using (Form form = Host(control))
                {
                    control.IniUserControl();
                    // The ticket's editors are rows of its single vertical grid, looked up by row
                    // name.
                    var rows = Find<DevExpress.XtraVerticalGrid.VGridControl>(control).Single().Rows.ToList();
                    rows.Single(r => r.Name == "rowSymbol").Properties.Value = "YMAZ DEC26";
                    rows.Single(r => r.Name == "rowProvider").Properties.Value = provider;
                    rows.Single(r => r.Name == "rowOrderQty").Properties.Value = 4;
                    rows.Single(r => r.Name == "rowOrderPrice").Properties.Value = 3150m;
                    Named<SimpleButton>(control, "btnPlaceOrder").PerformClick();
                    // ToArray copies the list before LINQ reads it, so messages handled while
                    // pumping cannot change it mid-enumeration; status New marks the
                    // acknowledgement.
                    Pump(() => OrderManager.OrdersList.ToArray().Any(o => o.Symbol == "YMAZ DEC26" && o.OrderStatus == OrderStatus.New));
                    SingleOrder order = OrderManager.OrdersList.ToArray().Single(o => o.Symbol == "YMAZ DEC26");
                    // No account row is set here; ACC9 is both the provider's DefaultAccount and
                    // the account in the users file.
                    Assert.Equal("ACC9", order.Account);
                    Assert.Equal(4, order.OrderQty);
                    Assert.Equal(3150, order.OrderPrice);
                    // A single stock future's maturity is the month and year its combo shows ("MMMyy").
                    rows.Single(r => r.Name == "rowProvider").Properties.Value = link;
                    rows.Single(r => r.Name == "rowDealType").Properties.Value = DealType.SSF;
                    // ToString("MMMyy") follows the current culture, e.g. Mar08 for March 2008 in
                    // English.
                    rows.Single(r => r.Name == "rowMaturityDate").Properties.Value = new DateTime(2008, 3, 1).ToString("MMMyy");
                    rows.Single(r => r.Name == "rowOrderQty").Properties.Value = 100;
                    rows.Single(r => r.Name == "rowOrderPrice").Properties.Value = 3150m;
                    Named<SimpleButton>(control, "btnPlaceOrder").PerformClick();
                    // No pump follows the click, so the send to the link must happen within it,
                    // with the month string turned back into the first of March 2008.
                    Assert.Equal(new DateTime(2008, 3, 1), link.Sent.Last().MaturityMonthYear);
                }
            }
            finally
            {
                // The ticket stays subscribed to the provider events after it closes; detach it.
                foreach (string name in new[] { "ProviderConnectedEvent", "ProviderDisconnectedEvent" })
                {
                    // The private static event fields are read by reflection.
                    FieldInfo field = typeof(ProviderManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Static);
                    Delegate handlers = (Delegate)field.GetValue(null);
                    // The field is null once no handler is left, hence the empty array.
                    foreach (Delegate d in handlers == null ? new Delegate[0] : handlers.GetInvocationList())
                        if (d.Target == control)
                            field.SetValue(null, Delegate.Remove((Delegate)field.GetValue(null), d));
                }
                // The provider disconnects before the server stops, and then the temp users file
                // is deleted.
                provider.Disconnect();
                server.Stop();
                File.Delete(usersFile);
            }
        }

        [Fact]
        public void OrderEntrySendsALimitOrderToTheClientsAccount()
        {
            string symbol = QuotedFuture("E", AssetSubClass.Future);
            OrderEntryControl control = new OrderEntryControl();
            using (Form form = Host(control))
            using (MessageBoxes boxes = new MessageBoxes())
            {
                control.IniUserControl();
                // The arguments are symbol, price and quantity, matching the 1001.5 and 300
                // asserted below.
                control.Init(symbol, 1001.5, 300);
                // A symbol typed that no instrument has leaves the panel on its instrument.
                TextEdit typed = Named<TextEdit>(control, "tbSymbol");
                typed.Text = "NOSUCH";
                // Char 13 is Enter; OnKeyPress is protected, so it is invoked by reflection.
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(typed, new object[] { new KeyPressEventArgs((char)13) });
                Named<SimpleButton>(control, "btnBuy").PerformClick();
                // Single: the buy click sent exactly one order for the panel's own symbol, not for
                // NOSUCH.
                SingleOrder order = link.Sent.Single(o => o.Symbol == symbol);
                Assert.Equal(OrderType.Limit, order.OrderType);
                Assert.Equal(Side.Buy, order.Side);
                Assert.Equal(1001.5, order.OrderPrice);
                Assert.Equal(300, order.OrderQty);
                Assert.Equal("EQ1", order.Account);
                // DMA is the deal type order entry puts on the order.
                Assert.Equal(DealType.DMA, order.DealType);
            }
        }

        [Fact]
        public void OrderEntryRefusesAnOrderWithoutQuantity()
        {
            string symbol = QuotedFuture("Z", AssetSubClass.Future);
            OrderEntryControl control = new OrderEntryControl();
            using (Form form = Host(control))
            using (MessageBoxes boxes = new MessageBoxes())
            {
                control.IniUserControl();
                // A quantity of 0 is the case the check refuses.
                control.Init(symbol, 1001.5, 0);
                Named<SimpleButton>(control, "btnSell").PerformClick();
                // The text must match exactly, and nothing for this symbol may have reached the
                // link.
                Assert.Contains("The order quantity can not be 0 or less!", boxes.Texts);
                Assert.DoesNotContain(link.Sent, o => o.Symbol == symbol);
            }
        }
        [Fact]
        public void GlobalFuturesListACurrencyFutureAndGlobalOptionsAFuturesOption()
        {
            // The Currency subclass steers the future into the Global Futures list and the option
            // into Global Options.
            string future = QuotedFuture("G", AssetSubClass.Currency);
            string option = QuotedFuture("P", AssetSubClass.Currency, AssetClass.FuturesOption);
            Main main = MainPagesLayoutsTests.NewMain();
            try
            {
                // Each pair is a Main handler name, clicked through MainPagesLayoutsTests, and the
                // symbol that its list must show.
                foreach (var (button, symbol) in new[] { ("bbiFutures_ItemClick", future), ("bbiFuturesOptions_ItemClick", option) })
                {
                    MainPagesLayoutsTests.Click(main, button);
                    // The page just opened is the last control and must hold exactly one grid.
                    DataGridView grid = Find<DataGridView>(MainPagesLayoutsTests.Controls(main).Last()).Single();
                    Pump(() => ChartPortfolioControlsTests.Cells(grid).Contains(symbol), symbol);
                }
            }
            finally
            {
                // Main is disposed even if a list never shows its symbol.
                MainPagesLayoutsTests.Dispose(main);
            }
        }

        [Fact]
        public void ShowDepthOpensTheDepthViewerOnTheSymbolsDepth()
        {
            string symbol = feed.Subscribe(NewSymbol("D"));
            feed.Server.Process(symbol + ",250,251,250.5,7");
            // Waiting for the bid confirms the quote is stored before the depth viewer opens.
            Pump(() => BarTickManager.GetLatestFullQuote(symbol).Quote.Bid == 250);
            Main main = MainPagesLayoutsTests.NewMain();
            // Main's private UserControlManager_CreateNewControl handler is bound by name, so
            // AddControl below makes Main create the control.
            UserControlManager.CreateNewControl += (EventHandler<DragObjectClass>)Delegate.CreateDelegate(typeof(EventHandler<DragObjectClass>), main, "UserControlManager_CreateNewControl");
            try
            {
                // What the quote grid's Show Depth asks for.
                UserControlManager.AddControl(new DragObjectClass(DragObjectTypes.Instrument, ControlTypes.MarketDepth, new Instrument { Symbol = symbol }) { Category = "float" });
                // The cast fails unless the newest control is a depth viewer.
                DepthControl depth = (DepthControl)MainPagesLayoutsTests.Controls(main).Last();
                Assert.Equal("Depth Viewer : " + symbol, depth.Title);
                DataGridView grid = Find<DataGridView>(depth).Single();
                // Both the quote line's first two fields, 250 and 251, must appear in the depth
                // grid.
                Pump(() => ChartPortfolioControlsTests.Cells(grid).Contains("250") && ChartPortfolioControlsTests.Cells(grid).Contains("251"));
            }
            finally
            {
                MainPagesLayoutsTests.Dispose(main);
            }
        }
    }
}

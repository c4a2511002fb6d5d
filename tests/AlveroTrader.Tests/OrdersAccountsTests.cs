/*
 * Drives the order, position, deal and report-only-deal screens and managers end to end against a
 * local trading server. The TradingDesk fixture is shared by every test in the class: it writes
 * one dealer with accounts DESK1 to DESK4, defines two contracts, starts the server, registers a
 * Telnedor provider and waits until it is logged in and the future's instrument exists. Tests
 * place orders through OrderManager, host a control on a form, locate grid rows by cell value,
 * then click cells, pick context-menu items, and fill dialogs from a background watcher.
 * server.Process injects fills, marks, depths and other server-side events. Received captures what
 * the client sent. Pump, Host, Named and Find come from QuotesTradingTests through the static
 * import.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Alvero.Telnedor.Provider.Current;
using Alvero.Trader.Data;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using Alvero.Trader.UserControls.QuotesTrading;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using TelnedorServer;
using Xunit;
using static AlveroTrader.Tests.QuotesTradingTests;
using Exchange = Alvero.Trader.Data.Exchange;
using OrderType = Alvero.Trader.Data.OrderType;
using Side = Alvero.Trader.Data.Side;
using OrderStatus = Alvero.Trader.Data.OrderStatus;

namespace AlveroTrader.Tests
{
    /// <summary>
    /// The trading-server stand-in with one dealer and two accounts, and the SYVIRIX Telnedor
    /// provider logged in to it.
    /// </summary>
    public class TradingDesk : IDisposable
    {
        public readonly string UsersFile = Path.GetTempFileName();
        public readonly TradingServer Server;
        public readonly TelnedorProvider Provider;
        /// <summary>
        /// Every message the server receives is queued here, so tests can find what the client
        /// sent, such as an assignment or a merge request.
        /// </summary>
        public readonly ConcurrentQueue<object> Received = new ConcurrentQueue<object>();
        public const string Future = "SSF ANGQ";

        public TradingDesk()
        {
            File.WriteAllLines(UsersFile, new[] { "desk,secret,Ann,Lee,TEEM,DESK1=500;DESK2=500;DESK3=500;DESK4=500" });
            Server = new TradingServer(0, UsersFile);
            Server.Process("CONTRACT,SMAZ DEC26,Sorghum:1,1,100,3500,2026-12-17");
            // A single stock future (its group ends in Q) expiring in 90 days.
            Server.Process("CONTRACT," + Future + ",Anglo:1,1,10,3500," + DateTime.Today.AddDays(90).ToString("yyyy-MM-dd"));
            // Attached before Start, so no message arriving right after start-up is missed.
            Server.Received += (nr, msg) => Received.Enqueue(msg);
            Server.Start();
            // The managers keep the first provider of an id: the desk's SYVIRIX provider is forgotten when it closes.
            MainProvidersUpdateTests.ForgetTradingProviders();
            Provider = new TelnedorProvider { Exchange = Exchange.SYVIRIX };
            ProviderManager.AddProvider(Provider);
            Provider.ServerAddress = "127.0.0.1";
            Provider.Port = Server.Port;
            Provider.UserName = "desk";
            Provider.Password = "secret";
            Provider.ShowTradeAlerts = false;
            Provider.NeedsLogin = false;
            Provider.Connect();
            // Waiting for the future's instrument as well as authentication shows that the
            // contract list has arrived, which the tests rely on.
            Pump(() => Provider.IsAuthenticated && InstrumentManager.GetInstrument(Future) != null, "login");
        }

        public void Dispose()
        {
            Provider.Disconnect();
            Server.Stop();
            File.Delete(UsersFile);
            MainProvidersUpdateTests.ForgetTradingProviders();
            // Every stand-in numbers its deals from 1: the desk's deals go with it.
            ((System.Collections.IList)typeof(FuturesAccountManager).GetField("deals", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        }
    }

    // The order book, open orders, positions, deals and report-only deals of
    // part 019, through OrderManager and FuturesAccountManager and the trading-server stand-in.
    [Collection("Managers")]
    public class OrdersAccountsTests : IClassFixture<TradingDesk>
    {
        private readonly TradingDesk desk;

        public OrdersAccountsTests(TradingDesk desk)
        {
            this.desk = desk;
        }

        /// <summary>
        /// Places a buy limit order on the fixture's contract and pumps until the book shows it
        /// New, i.e. the server has acknowledged it. The book's copy is returned because it carries
        /// the server's OrderID, which FILL lines refer to.
        /// </summary>
        private SingleOrder Place(string account, int qty, double price)
        {
            SingleOrder order = new SingleOrder { ProviderId = desk.Provider.Id, Account = account, Symbol = "SMAZ DEC26", OrderQty = qty, OrderPrice = price, Side = Side.Buy, OrderType = OrderType.Limit };
            OrderManager.SendNewOrderSingle(order);
            Pump(() => OrderManager.OrdersList.Find(order.ClientOrderID)?.OrderStatus == OrderStatus.New, "order acknowledged");
            return OrderManager.OrdersList.Find(order.ClientOrderID);
        }

        private static GridView View(Control control, string grid)
        {
            return (GridView)Named<GridControl>(control, grid).MainView;
        }

        /// <summary>
        /// Equals compares boxed values, so the argument's type must match the cell's: a price is
        /// passed as 3177.0 (double), and 3177 (int) would never match. The search runs twice, once
        /// inside Pump to wait for the row and once to return its index.
        /// </summary>
        private static int Row(GridView view, string field, object value)
        {
            Pump(() => Enumerable.Range(0, view.RowCount).Any(i => Equals(view.GetRowCellValue(i, field), value)), field + " = " + value);
            return Enumerable.Range(0, view.RowCount).First(i => Equals(view.GetRowCellValue(i, field), value));
        }

        /// <summary>Left-clicks a cell of the grid, as the mouse does.</summary>
        private static void Click(GridView view, int row, string field)
        {
            DataGridView grid = Find<DataGridView>(view.GridControl).First();
            // Each DataGridView column carries its GridColumn in Tag, which is how a field name is
            // mapped to a column index.
            DataGridViewColumn column = grid.Columns.Cast<DataGridViewColumn>().Single(c => ((DevExpress.XtraGrid.Columns.GridColumn)c.Tag).FieldName == field);
            grid.CurrentCell = grid[column.Index, row];
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(column.Index, row, false);
            MouseEventArgs down = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0);
            // Mono's mouse-down raises CellClick itself once the cell is laid out: click it once only.
            bool clicked = false;
            DataGridViewCellEventHandler seen = (s, e) => clicked = true;
            grid.CellClick += seen;
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { down });
            grid.CellClick -= seen;
            if (!clicked)
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(column.Index, row) });
        }

        /// <summary>Chooses an item of the row's context menu.</summary>
        private static void Choose(GridView view, string caption)
        {
            var menu = new DevExpress.XtraGrid.Menu.GridViewMenu(view);
            var args = new PopupMenuShowingEventArgs(GridMenuType.Row, menu);
            // Raising PopupMenuShowing lets the control add its own items to the empty row menu.
            // Single then fails if the caption is missing or appears twice.
            typeof(GridView).GetMethod("RaisePopupMenuShowing", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { args });
            var item = args.Menu.Items.Single(i => i.Caption == caption);
            typeof(DevExpress.Utils.Menu.DXMenuItem).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, null);
        }

        /// <summary>Runs the action on the (matching) form of type T, on its own thread, once it is shown.</summary>
        private static IDisposable OnForm<T>(Action<T> action, Func<T, bool> match = null) where T : Form
        {
            Watch watch = new Watch();
            new Thread(() =>
            {
                // The background thread polls every 50 ms for a visible form with a handle that
                // passes match. Once it finds one it hands the action to that form's UI thread
                // through BeginInvoke and stops, so the action runs on at most one form. Disposing
                // the returned Watch ends the polling if no form ever appears.
                while (!watch.Stopped)
                {
                    T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.IsHandleCreated && f.Visible && (match == null || match(f)));
                    if (form != null)
                    {
                        form.BeginInvoke(new MethodInvoker(() => action(form)));
                        return;
                    }
                    Thread.Sleep(50);
                }
            }) { IsBackground = true }.Start();
            return watch;
        }

        private sealed class Watch : IDisposable
        {
            /// <summary>
            /// Volatile, so the polling thread sees the write made by Dispose on the test thread.
            /// </summary>
            public volatile bool Stopped;

            public void Dispose()
            {
                Stopped = true;
            }
        }

        [Fact]
        public void CancelFromTheOrderBookCancelsTheOrderAtTheServer()
        {
            SingleOrder order = Place("DESK1", 5, 3100);
            OrderBookControl control = new OrderBookControl();
            using (Form form = Host(control))
            using (OnForm<Form>(f => f.Close(), f => f.GetType().Name == "MessageBoxForm"))
            {
                control.IniUserControl();
                GridView view = View(control, "gridOpenOrders");
                Click(view, Row(view, "ID", order.ClientOrderID), "X");
                Pump(() => Equals(view.GetRowCellValue(Row(view, "ID", order.ClientOrderID), "Status"), "Cancelled"), "row cancelled");
                Assert.Equal(OrderStatus.Cancelled, OrderManager.OrdersList.Find(order.ClientOrderID).OrderStatus);
            }
        }

        [Fact]
        public void EditFromOpenOrdersChangesPriceAndQuantity()
        {
            SingleOrder order = Place("DESK1", 5, 3100);
            OpenOrders control = new OpenOrders();
            using (Form form = Host(control))
            using (MessageBoxes boxes = new MessageBoxes())
            using (OnForm<frmEditOrder>(f =>
            {
                ((NumericUpDown)f.Controls["nudQty"]).Value = 8;
                ((NumericUpDown)f.Controls["nudPrice"]).Value = 3125;
                ((Button)f.Controls["btnOK"]).PerformClick();
                f.Close();
            }))
            {
                control.IniUserControl();
                GridView view = View(control, "gridOpenOrder");
                Click(view, Row(view, "ID", order.ClientOrderID), "Y");
                Assert.Empty(boxes.Texts);
                Pump(() => Equals(view.GetRowCellValue(Row(view, "ID", order.ClientOrderID), "Price"), 3125.0), "row repriced");
                Assert.Equal(8, view.GetRowCellValue(Row(view, "ID", order.ClientOrderID), "Qty"));
            }
        }

        [Fact]
        public void AFillMovesThePositionRow()
        {
            SingleOrder order = Place("DESK2", 5, 3100);
            Positions control = new Positions();
            using (Form form = Host(control))
            {
                control.IniUserControl();
                GridView view = View(control, "gridPositions");
                // The fixture is shared, so DESK2 may already hold a position from earlier tests.
                // The check is relative to the current Bought, or 0 when there is no position yet.
                int before = FuturesAccountManager.GetPosition("DESK2", "SMAZ DEC26")?.Bought ?? 0;
                // A partial fill of 2 of the 5 ordered, so the row should read before + 2.
                desk.Server.Process("FILL," + order.OrderID + ",2");
                Pump(() => Equals(view.GetRowCellValue(Row(view, "Account", "DESK2"), "Bought"), before + 2), "position bought");
            }
        }

        [Fact]
        public void TheAccountViewerShowsTheProfitOfAFilledPositionAtTheMarkToMarket()
        {
            FuturesAccountViewer control = new FuturesAccountViewer();
            using (Form form = Host(control))
            {
                control.IniUserControl();
                GridView view = View(control, "gridAccounts");
                Assert.Equal("Ann Lee", view.GetRowCellValue(Row(view, "Account", "DESK3"), "Name"));
                // The mark is set before the fill so the profit is computed at 3200 once the
                // position exists.
                desk.Server.Process("MTM,SMAZ DEC26,3200,20");
                SingleOrder order = Place("DESK3", 2, 3100);
                // With no quantity the whole order of 2 is filled: 2 contracts × (3200 − 3100)
                // points × 100 = 20000.
                desk.Server.Process("FILL," + order.OrderID);
                // Bought 2 at 3100, marked at 3200, 100 a point.
                Pump(() => Equals(view.GetRowCellValue(Row(view, "Account", "DESK3"), "Gross P/L"), 20000.0), "profit shown");
            }
        }

        [Fact]
        public void AssignDealFromTheDealsSendsTheAssignment()
        {
            // Price 3177 is used by no other test, so the row lookup finds this deal only.
            SingleOrder order = Place("DESK1", 4, 3177);
            desk.Server.Process("FILL," + order.OrderID);
            ExecutionReports control = new ExecutionReports();
            using (Form form = Host(control))
            using (OnForm<frmAssignDeal>(f =>
            {
                Named<DevExpress.XtraEditors.TextEdit>(f, "tbAccount").Text = "DESK2";
                Named<DevExpress.XtraEditors.SpinEdit>(f, "spinQty").Value = 1;
                Named<DevExpress.XtraEditors.SimpleButton>(f, "btnOK").PerformClick();
            }))
            {
                control.IniUserControl();
                GridView view = View(control, "gridExecutionReports");
                // The click selects the deal's row, which Assign Deal then acts on.
                Click(view, Row(view, "Price", 3177.0), "Account");
                Choose(view, "Assign Deal");
                Ralmedex.Telnedor.AssignDeal sent = null;
                Pump(() => (sent = desk.Received.OfType<Ralmedex.Telnedor.AssignDeal>().LastOrDefault()) != null, "assignment sent");
                Assert.Equal(1, sent.Qty);
                Assert.Equal("DESK2", sent.Principle);
                Pump(() => Enumerable.Range(0, view.RowCount).Any(i => Equals(view.GetRowCellValue(i, "Price"), 3177.0) && Equals(view.GetRowCellValue(i, "Account"), "DESK2")), "assigned deal row");
            }
        }

        [Fact]
        public void AssignDealActsOnTheRightClickedDealNotTheOneClickedBefore()
        {
            desk.Server.Process("FILL," + Place("DESK1", 1, 3188).OrderID);
            desk.Server.Process("FILL," + Place("DESK1", 1, 3189).OrderID);
            ExecutionReports control = new ExecutionReports();
            using (Form form = Host(control))
            using (OnForm<frmAssignDeal>(f =>
            {
                Named<DevExpress.XtraEditors.TextEdit>(f, "tbAccount").Text = "DESK2";
                Named<DevExpress.XtraEditors.SpinEdit>(f, "spinQty").Value = 1;
                Named<DevExpress.XtraEditors.SimpleButton>(f, "btnOK").PerformClick();
            }))
            {
                control.IniUserControl();
                GridView view = View(control, "gridExecutionReports");
                // Two deals at distinct prices: the left click selects 3188, and the right click
                // below lands on 3189.
                int left = Row(view, "Price", 3188.0), right = Row(view, "Price", 3189.0);
                Click(view, left, "Account");
                // The right click opens the menu the control fills; Assign Deal is chosen from there.
                PopupMenuShowingEventArgs shown = null;
                // The handler captures the menu the control filled and sets Allow to false, so no
                // real menu pops up. The item is then clicked from the captured arguments.
                view.PopupMenuShowing += (s, e) => { shown = e; e.Allow = false; };
                DataGridView grid = Find<DataGridView>(view.GridControl).First();
                System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(0, right, false);
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Right, 1, cell.X + 2, cell.Y + 2, 0) });
                var item = shown.Menu.Items.Single(i => i.Caption == "Assign Deal");
                typeof(DevExpress.Utils.Menu.DXMenuItem).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, null);
                Ralmedex.Telnedor.AssignDeal sent = null;
                // The filter on DESK2 and a price above 3187 skips assignments earlier tests sent,
                // such as the one at 3177.
                Pump(() => (sent = desk.Received.OfType<Ralmedex.Telnedor.AssignDeal>().LastOrDefault(a => a.Principle == "DESK2" && a.Price > 3187)) != null, "assignment sent");
                Assert.Equal(3189.0, sent.Price);
            }
        }

        [Fact]
        public void AddingTheAccountsDealsReplacesTheDealAndTheProfitFollowsIt()
        {
            FuturesAccountViewer control = new FuturesAccountViewer();
            ConcurrentQueue<string> filled = new ConcurrentQueue<string>();
            // Only DESK4 deals are recorded, by ExecID, so the first fill's id can be passed to
            // AddDeals.
            EventHandler<Alvero.Providers.DealEventArgs> seen = (s, e) => { if (e.Data.Account == "DESK4") filled.Enqueue(e.Data.ExecID); };
            desk.Provider.NewDeal += seen;
            try
            {
                using (Form form = Host(control))
                {
                    control.IniUserControl();
                    desk.Server.Process("MTM,SMAZ DEC26,3200,20");
                    desk.Server.Process("FILL," + Place("DESK4", 2, 3100).OrderID);
                    desk.Server.Process("FILL," + Place("DESK4", 1, 3130).OrderID);
                    // Both conditions are needed: Bought reaching 3 shows both fills were booked,
                    // and two NewDeal events give the ids to merge.
                    Pump(() => FuturesAccountManager.GetPosition("DESK4", "SMAZ DEC26")?.Bought == 3 && filled.Count == 2, "both filled");
                    string first = filled.First();

                    // The stand-in merges the account's deals: the first becomes 3 at 3110, the second goes.
                    FuturesAccountManager.AddDeals(first);
                    Pump(() => FuturesAccountManager.GetExecutionReport(first).LastQty == 3, "deal replaced by the merged one");
                    // Margins are recomputed for the account so the viewer's P/L reflects the
                    // merged deal.
                    FuturesAccountManager.RecalculateMargins("DESK4");
                    // Bought 3 at an average of 3110, marked at 3200, 100 a point.
                    GridView view = View(control, "gridAccounts");
                    // Trace: (2 × 3100 + 1 × 3130) / 3 = 9330 / 3 = 3110, and 3 × (3200 − 3110) ×
                    // 100 = 27000.
                    Pump(() => Equals(view.GetRowCellValue(Row(view, "Account", "DESK4"), "Gross P/L"), 27000.0), "profit of the merged deal");
                }
            }
            finally
            {
                desk.Provider.NewDeal -= seen;
            }
        }

        [Fact]
        public void AddSelectedDealsSendsTheMergeOfTheTwoSelectedDeals()
        {
            desk.Server.Process("FILL," + Place("DESK1", 1, 3011).OrderID);
            desk.Server.Process("FILL," + Place("DESK1", 2, 3012).OrderID);
            ExecutionReports control = new ExecutionReports();
            using (Form form = Host(control))
            {
                control.IniUserControl();
                GridView view = View(control, "gridExecutionReports");
                int first = Row(view, "Price", 3011.0), second = Row(view, "Price", 3012.0);
                // The grid shows Report ID as a string. It is parsed to int because the server
                // receives the merge as a list of ints.
                int[] ids = new[] { first, second }.Select(row => int.Parse((string)view.GetRowCellValue(row, "Report ID"))).ToArray();
                DataGridView grid = Find<DataGridView>(view.GridControl).First();
                Click(view, first, "Account");
                // Selecting the second row while the first stays selected gives two selected rows.
                grid.Rows[second].Selected = true;      // Ctrl-click
                // The right click on a selected row opens the menu the control fills; it is chosen from there.
                PopupMenuShowingEventArgs shown = null;
                view.PopupMenuShowing += (s, e) => { shown = e; e.Allow = false; };
                System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(0, second, false);
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Right, 1, cell.X + 2, cell.Y + 2, 0) });
                var item = shown.Menu.Items.Single(i => i.Caption == "Add Selected Deals");
                typeof(DevExpress.Utils.Menu.DXMenuItem).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, null);

                System.Collections.ArrayList sent = null;
                Pump(() => (sent = desk.Received.OfType<System.Collections.ArrayList>().LastOrDefault()) != null, "merge sent");
                // Both sides are sorted, so the check does not depend on the order the ids were
                // sent in.
                Assert.Equal(ids.OrderBy(i => i), sent.Cast<int>().OrderBy(i => i));
            }
        }

        [Fact]
        public void TheReportOnlyDealFormOffersTheServersMembersDealersCounterPartiesAndContracts()
        {
            // The lists come with a login.
            bool initialized = false;
            EventHandler<EventArgs> done = (s, e) => initialized = true;
            desk.Provider.Initialized += done;
            // Reconnecting makes the provider raise Initialized again after the server sends its
            // lists with the login.
            desk.Provider.Disconnect();
            desk.Provider.Connect();
            Pump(() => initialized, "login");
            desk.Provider.Initialized -= done;
            using (frmReportOnlyDeal form = new frmReportOnlyDeal())
            {
                // Reads the lookup's DataSource and, by reflection, the property each list
                // displays: DealerCode for dealers, Symbol for contracts, Account for the others.
                Func<string, IEnumerable<string>> offered = lookup => ((System.Collections.IEnumerable)Named<DevExpress.XtraEditors.LookUpEdit>(form, lookup).Properties.DataSource).Cast<object>()
                    .Select(o => (string)o.GetType().GetProperty(lookup == "lookupDealer" ? "DealerCode" : lookup == "lookupContract" ? "Symbol" : "Account").GetValue(o));
                Assert.Equal(new[] { "TEEM" }, offered("lookupMember"));
                Assert.Equal("TEEM", Named<DevExpress.XtraEditors.LookUpEdit>(form, "lookupMember").EditValue);
                // A dealer code holds three characters.
                Assert.Equal(new[] { "des" }, offered("lookupDealer"));
                Assert.Equal("des", Named<DevExpress.XtraEditors.LookUpEdit>(form, "lookupDealer").EditValue);
                // Sorted before comparing. The counterparties are the four accounts plus the
                // member code.
                Assert.Equal(new[] { "DESK1", "DESK2", "DESK3", "DESK4", "TEEM" }, offered("lookupCounterParty").OrderBy(a => a));
                Assert.Contains("SMAZ DEC26", offered("lookupContract"));
            }
        }

        [Fact]
        public void DepthViewerFollowsTheTradingServersDepths()
        {
            DepthControl depth = new DepthControl();
            using (Form form = Host(depth))
            {
                depth.IniUserControl();
                // LoadData receives the instrument as if it had been dragged onto the depth
                // control.
                depth.LoadData(new DragObjectClass(DragObjectTypes.Instrument, ControlTypes.MarketDepth, InstrumentManager.GetInstrument("SMAZ DEC26")));
                DataGridView grid = Find<DataGridView>(depth).Single();
                // The provider raises each depth as a snapshot, which does not go on the quote bus.
                desk.Server.Process("DEPTH,SMAZ DEC26,3401,4,3409,6,3405,3410,3400,10,5");
                Pump(() => ChartPortfolioControlsTests.Cells(grid).Contains("3401"), "first depth");
                desk.Server.Process("DEPTH,SMAZ DEC26,3402,4,3408,6,3405,3410,3400,10,5");
                // A second depth line with different prices must replace the first in the grid,
                // shown by 3408 appearing.
                Pump(() => ChartPortfolioControlsTests.Cells(grid).Contains("3408"), "next depth");
            }
        }

        [Fact]
        public void ReportOnlyDealIsInsertedAndAccepted()
        {
            ReportOnlyDeals control = new ReportOnlyDeals();
            using (Form form = Host(control))
            using (OnForm<frmReportOnlyDeal>(f =>
            {
                Named<DevExpress.XtraEditors.LookUpEdit>(f, "lookupContract").EditValue = "SMAZ DEC26";
                Named<DevExpress.XtraEditors.LookUpEdit>(f, "lookupAccount").EditValue = "DESK1";
                Named<NumericUpDown>(f, "numQuantity").Value = 3;
                Named<NumericUpDown>(f, "numericPrice").Value = 3333;
                Named<Button>(f, "buttonSubmit").PerformClick();
            }))
            {
                control.IniUserControl();
                GridView view = View(control, "gridReportOnlyDeals");
                // Insert opens the report-only deal form, which the watcher fills with 3 at 3333
                // for DESK1 and submits.
                Choose(view, "Insert");
                int row = Row(view, "DealPrice", 3333.0);
                // Status is a char, so 'P' and later 'A' are compared as chars, not strings.
                Assert.Equal('P', view.GetRowCellValue(row, "Status"));
                Assert.Equal("DESK1", view.GetRowCellValue(row, "DealsPrincipal"));
                // Focusing the row makes Accept act on this deal.
                view.FocusedRowHandle = row;
                Choose(view, "Accept");
                Pump(() => Equals(view.GetRowCellValue(Row(view, "DealPrice", 3333.0), "Status"), 'A'), "accepted");
            }
        }

        [Fact]
        public void CancellingAnOrderTheServerNoLongerHoldsReportsThatItDoesNotExist()
        {
            SingleOrder order = Place("DESK1", 6, 3050);
            // Another session of the dealer cancels the order; this one still shows it working.
            TelnedorProvider other = new TelnedorProvider { Exchange = Exchange.SYVIRIX, ServerAddress = "127.0.0.1", Port = desk.Server.Port, UserName = "desk", Password = "secret", NeedsLogin = false };
            BlockingCollection<string> messages = new BlockingCollection<string>();
            EventHandler<Alvero.Providers.ProviderInfoErrorEventArgs> shown = (s, e) => messages.Add(e.InfoError.Message);
            ProviderManager.ProviderShowMessage += shown;
            OrderBookControl control = new OrderBookControl();
            try
            {
                other.Connect();
                Pump(() => other.IsAuthenticated, "second login");
                other.SendOrderCancelRequest(new OrderCancelRequest { OriginalClientOrderID = order.OrderID, OrderType = OrderType.Limit });
                using (Form form = Host(control))
                using (OnForm<Form>(f => f.Close(), f => f.GetType().Name == "MessageBoxForm"))
                {
                    control.IniUserControl();
                    GridView view = View(control, "gridOpenOrders");
                    Click(view, Row(view, "ID", order.ClientOrderID), "X");
                    string message;
                    // The provider's show-message event carries the server's refusal. The test
                    // waits up to 10 s for it.
                    Assert.True(messages.TryTake(out message, 10000));
                    Assert.Equal("Order " + order.OrderID + " does not exist", message);
                    // The refused cancel leaves the local order New rather than marking it
                    // Cancelled.
                    Assert.Equal(OrderStatus.New, OrderManager.OrdersList.Find(order.ClientOrderID).OrderStatus);
                }
            }
            finally
            {
                ProviderManager.ProviderShowMessage -= shown;
                // The second session is disconnected in finally so its connection does not outlast
                // the test.
                other.Disconnect();
            }
        }
    }
}

/*
 * Hosts the chart, financials and portfolio manager controls on a plain form, drives them through
 * their named child controls, and checks what their grids and chart series show. Input reaches
 * them through the managers' stores (saved daily bars, an imported financials file, test-exchange
 * instruments) or through the shared LiveFeed server, and Pump runs the message loop until they
 * catch up. Drops and mouse input invoke Control's protected handlers by reflection, and each
 * modal dialog is answered by a timer ticking inside the dialog's own loop. The last three tests
 * open full main windows through MainPagesLayoutsTests and dispose them in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alvero.Serialization.Fast;
using Alvero.Trader.Data;
using Alvero.Trader.Data.Financial;
using Alvero.Trader.Data.Portfolios;
using Alvero.Trader.Framework;
using Alvero.Trader.Framework.Controls;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using Alvero.Trader.Shared.Chart;
using Alvero.Trader.UserControls.EasyChart;
using Alvero.Trader.UserControls.Financials;
using Alvero.Trader.UserControls.PortFolioManager;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Easychart.Finance;
using Easychart.Finance.Objects;
using Easychart.Finance.Win;
using FML.Custom;
using Xceed.Compression;
using Xunit;

namespace AlveroTrader.Tests
{
    // The chart, financials and portfolio controls of parts 016-018, on a form as Main hosts them.
    [Collection("Managers")]
    public class ChartPortfolioControlsTests : IClassFixture<LiveFeed>
    {
        /// <summary>
        /// One LiveFeed instance serves every test in this class, so tests that share its server
        /// keep apart by subscribing fresh symbols from NewSymbol.
        /// </summary>
        private readonly LiveFeed feed;

        public ChartPortfolioControlsTests(LiveFeed feed)
        {
            this.feed = feed;
        }

        /// <summary>
        /// Pumps the form's messages until the condition holds (bounded).
        /// </summary>
        private static void Pump(Func<bool> condition)
        {
            // The wait is bounded by ten seconds of wall-clock time; once the deadline passes, the
            // final Assert evaluates the condition once more and fails the test if it is still
            // false.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                // DoEvents handles the queued messages on this thread, which is where timer ticks
                // and callbacks posted to the form's thread run; the short sleep keeps the loop
                // from spinning.
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.True(condition());
        }

        /// <summary>
        /// Single throws when no descendant of type T, or more than one, carries the name, so a
        /// name must be unique among controls of that type under parent.
        /// </summary>
        private static T Named<T>(Control parent, string name) where T : Control
        {
            return Find<T>(parent).Single(c => c.Name == name);
        }
        private static string NewSymbol(string prefix)
        {
            // Puts the first five hex digits of a new GUID, upper-cased, behind the prefix: "F"
            // and "3a9c1..." give "F3A9C1". The stores outlive a single test, so each test works
            // on a symbol unlikely to clash with earlier data.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 5).ToUpper();
        }

        private static Form Host(Control control)
        {
            // The control fills a 900 by 600 form; showing the form and pumping once creates the
            // handles before the test calls IniUserControl. The caller owns the form and disposes
            // it through using.
            Form form = new Form { Size = new System.Drawing.Size(900, 600) };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Walks the tree depth first: each child is yielded before its own descendants, and parent
        /// itself is never yielded.
        /// </summary>
        private static IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T)
                    yield return (T)c;
                foreach (T t in Find<T>(c))
                    yield return t;
            }
        }

        internal static IEnumerable<string> Cells(DataGridView grid)
        {
            // Flattens every cell of every row, row by row, into its formatted text, so assertions
            // compare what the grid displays (for example "1,234.5") rather than the bound values;
            // a null formatted value becomes an empty string.
            return grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => Convert.ToString(c.FormattedValue));
        }

        [Fact]
        public void FinancialsViewerShowsTheImportedStatementsOfTheSelectedKind()
        {
            // One Financials record holds two statements, Balance Sheet and Income Statement, each
            // with a single line item of 1234.5 named "Total assets" or "Turnover" respectively.
            string symbol = NewSymbol("F");
            Financials fin = new Financials("Test", "Test Holdings", symbol, 2025, "ZAR", 6, 12, "", "");
            foreach (string description in new[] { "Published Financials - Balance Sheet", "Published Financials - Income Statement" })
            {
                // The statement code is the description's length: 36 for the Balance Sheet text
                // and 39 for the Income Statement text, so the codes differ and each line item is
                // tied to its own statement through fs.Code.
                FinancialStatement fs = new FinancialStatement(symbol, "2025", description.Length.ToString(), description);
                fs.LineItems.Add(new StatementLineItem(symbol, "2025", fs.Code, "1", description.Contains("Balance") ? "Total assets" : "Turnover", 1234.5));
                fin.FinancialStatements.Add(fs);
            }
            // The record is written in the Fast format and compressed into a temp file named by a
            // date with the .fin extension; that file is what SaveFinancials imports.
            string path = Path.Combine(Path.GetTempPath(), DateTime.Today.AddDays(-3).ToString("yyyy-MM-dd") + ".fin");
            SerializationWriter record = new SerializationWriter(true);
            fin.Write(record);
            using (CompressedStream file = new CompressedStream(File.Create(path)))
            {
                byte[] bytes = record.ToArray();
                file.Write(bytes, 0, bytes.Length);
            }
            FinancialsManager.SaveFinancials(path);

            FinancialsControl control = new FinancialsControl();
            using (Form form = Host(control))
            {
                control.IniUserControl();
                control.UpdateInstrument(new Instrument { Symbol = symbol, Name = "Test Holdings" });
                // With the combo at its first entry only the Balance Sheet rows show: its item and
                // value appear, and the Income Statement's "Turnover" does not.
                string[] cells = Cells(Find<DataGridView>(control).Single()).ToArray();
                Assert.Contains("Total assets", cells);
                Assert.Contains("1,234.5", cells);
                Assert.DoesNotContain("Turnover", cells);

                // The statement filter follows the combo.
                Named<ComboBoxEdit>(control, "cbPubFinancials").SelectedIndex = 1;
                // Index 1 selects the Income Statement, whose line item now appears in the same
                // single grid.
                Assert.Contains("Turnover", Cells(Find<DataGridView>(control).Single()));
            }
        }
    
        [Fact]
        public void PortfolioCreatedWithTwoBuysShowsTheHoldingValuedAtTheLatestQuote()
        {
            // Subscribe returns the symbol the fixture's feed carries; the test waits until
            // InstrumentManager knows the instrument defined on the test exchange, because the
            // holdings row is checked by that instrument's name.
            string symbol = feed.Subscribe(NewSymbol("H"));
            TestExchange exchange = new TestExchange(107);
            InstrumentManager.AddProvider(exchange);
            exchange.Define(new Instrument { Symbol = symbol, Name = "Holding " + symbol, Exchange = Exchange.ALMELIO, AssetClass = AssetClass.Stock, SectorCode = "TEST" });
            Pump(() => InstrumentManager.GetInstrument(symbol) != null);

            PortfolioManagerControl control = new PortfolioManagerControl();
            using (Form form = Host(control))
            {
                control.IniUserControl();
                ComboBoxEdit portfolios = Named<ComboBoxEdit>(control, "cePortfolios");
                // A new control starts with the "-ALL-" entry selected.
                Assert.Equal("-ALL-", portfolios.SelectedItem.ToString());

                // "*NEW*" opens the dialog modally; a timer fills it in and presses OK.
                Timer fill = new Timer { Interval = 50 };
                // The handler keeps returning until the dialog is among the open forms, then stops
                // the timer first so the dialog is filled and confirmed exactly once.
                fill.Tick += delegate
                {
                    frmNewPortfolio dialog = Application.OpenForms.OfType<frmNewPortfolio>().FirstOrDefault();
                    if (dialog == null)
                        return;
                    fill.Stop();
                    dialog.Controls["teName"].Text = "Test " + symbol;
                    ((Button)dialog.Controls["btnOK"]).PerformClick();
                };
                // The timer must run before the selection below: setting "*NEW*" shows the dialog
                // modally and does not return until it closes, so only a tick inside the dialog's
                // loop can press OK.
                fill.Start();
                portfolios.SelectedItem = "*NEW*";
                // Once the dialog closes, the combo has moved to the portfolio just created.
                Assert.Equal("Test " + symbol, portfolios.SelectedItem.ToString());

                DevExpress.XtraTab.XtraTabControl tabs = Named<DevExpress.XtraTab.XtraTabControl>(control, "tcPortFolio");
                // Tab 1 holds the transaction editor; each pass enters one equity buy at a price
                // of 10, first 100 shares and then 50, and saves it.
                tabs.SelectedTabPageIndex = 1;
                foreach (int quantity in new[] { 100, 50 })
                {
                    Named<Button>(control, "btnNew").PerformClick();
                    Named<ComboBoxEdit>(control, "ceInstrumentType").EditValue = InstrumentTypes.Equity;
                    Named<LookUpEdit>(control, "leInstrument").EditValue = symbol;
                    Named<ComboBoxEdit>(control, "ceTransactionType").EditValue = TransActionTypes.Bought;
                    Named<CalcEdit>(control, "cePrice").EditValue = 10;
                    Named<CalcEdit>(control, "ceQuantity").EditValue = quantity;
                    Named<Button>(control, "btnSaveTransAction").PerformClick();
                }
                // Back on tab 0, where the holdings grid is.
                tabs.SelectedTabPageIndex = 0;

                DataGridView holdings = Find<DataGridView>(Named<DevExpress.XtraGrid.GridControl>(control, "gcHoldings")).Single();
                // The holding row appears before any quote arrives, so the later value check
                // proves the row is revalued when the quote comes in.
                Pump(() => Cells(holdings).Contains("Holding " + symbol));
                feed.Server.Process(symbol + ",1249,1251,1250,5");
                // Both buys held: 150 shares at 12.50 (the quote's 1250 cents).
                Pump(() => Cells(holdings).Contains("1,875.00"));
            }
        }

        /// <summary>Drops the drag object on the control as a tree-list node, as the side bars do.</summary>
        private static void Drop(Control target, DragObjectClass drag)
        {
            // A tree-list node has to come from a tree, so a throwaway TreeList makes it; the drag
            // object travels in the node's Tag, as on the draw-tools side bar's nodes read in the
            // side-bar test below.
            TreeListNode node = new TreeList().AppendNode(new object[] { "" }, null);
            node.Tag = drag;
            Drop(target, node);
        }

        /// <summary>Drops the node on the control, as a tree list's node drag does.</summary>
        private static void Drop(Control target, TreeListNode node)
        {
            // The data object is keyed by the node type's full name and carries the node; the drop
            // point is client (10, 10), with Copy both allowed and chosen. DragEnter runs before
            // DragDrop with the same arguments, the order a real drag raises them in, and invoking
            // Control's virtual method reaches the target's override.
            DragEventArgs args = new DragEventArgs(new DataObject(typeof(TreeListNode).FullName, node), 0, 10, 10, DragDropEffects.Copy, DragDropEffects.Copy);
            foreach (string handler in new[] { "OnDragEnter", "OnDragDrop" })
                typeof(Control).GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(target, new object[] { args });
        }

        [Fact]
        public void ChartLoadsTheDailyBarsOfASymbolAndAddsADroppedIndicator()
        {
            string symbol = NewSymbol("C");
            DateTime day1 = DateTime.Today.AddDays(-2), day2 = DateTime.Today.AddDays(-1);
            // Two consecutive daily bars closing at 10 and 14 give the chart a two-point CLOSE
            // series to check.
            BarTickManager.Database.SaveDailyBar(day1, symbol, new Daily { Date = day1, Open = 10, High = 12, Low = 9, Close = 10, Volume = 100 });
            BarTickManager.Database.SaveDailyBar(day2, symbol, new Daily { Date = day2, Open = 11, High = 15, Low = 10, Close = 14, Volume = 200 });
            // The assembly that defines LowerC is copied into a fresh folder so PluginManager.Load
            // picks it up as a plugin and its indicator can be dropped by display name.
            string folder = Path.Combine(Path.GetTempPath(), "plugins-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.Copy(typeof(LowerC).Assembly.Location, Path.Combine(folder, Path.GetFileName(typeof(LowerC).Assembly.Location)));
            PluginManager.Load(folder);

            UserChartControl control = new UserChartControl(ChartDataType.Historical);
            using (Form form = Host(control))
            {
                control.IniUserControl();
                // LoadData takes the same drag object that a symbol drop carries.
                control.LoadData(new DragObjectClass(DragObjectTypes.Symbol, ControlTypes.Chart, new Instrument { Symbol = symbol }));
                ChartWinControl chart = Find<ChartWinControl>(control).Single();
                // The CLOSE series holds the saved closes in date order.
                Assert.Equal(new double[] { 10, 14 }, chart.Chart.DataProvider["CLOSE"]);

                // The indicator dialog opens modally; a timer presses OK (new pane).
                Timer ok = new Timer { Interval = 50 };
                // The same pattern as the portfolio dialog: wait for the parameters dialog, stop
                // the timer, press OK once.
                ok.Tick += delegate
                {
                    frmParams dialog = Application.OpenForms.OfType<frmParams>().FirstOrDefault();
                    if (dialog == null)
                        return;
                    ok.Stop();
                    ((Button)dialog.Controls["btnOK"]).PerformClick();
                };
                // Started before the drop, because the drop opens the dialog modally and blocks
                // until it closes.
                ok.Start();
                Drop(chart, new DragObjectClass(DragObjectTypes.Indicator, ControlTypes.Chart, new LowerC().DisplayName));
                // DefaultFormulas now lists the main area followed by the dropped indicator's
                // formula.
                Assert.Equal("MAIN#;Custom.LowerC", chart.DefaultFormulas);
                // The indicator sits alone in the second area with one value per bar, 5 and 7
                // against the closes 10 and 14.
                Assert.Equal(new double[] { 5, 7 }, chart.Areas[1].FormulaDataArray.Single().Data);
            }
        }

        private static void Mouse(Control target, string handler, int y)
        {
            // Left button, one click, x fixed at 100 pixels, y as given, no wheel delta; the
            // handler is looked up on Control, and the invoke dispatches to the chart's own
            // override.
            typeof(Control).GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(target, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 100, y, 0) });
        }

        [Fact]
        public void DraggingADrawingThatIsNoOrderLineMovesIt()
        {
            string symbol = NewSymbol("D");
            DateTime day = DateTime.Today.AddDays(-1);
            // One bar ranging from 10 to 20 gives the price axis a scale that pixel positions map
            // onto.
            BarTickManager.Database.SaveDailyBar(day, symbol, new Daily { Date = day, Open = 10, High = 20, Low = 10, Close = 15, Volume = 100 });
            UserChartControl control = new UserChartControl(ChartDataType.Historical);
            using (Form form = Host(control))
            {
                control.IniUserControl();
                control.LoadData(new DragObjectClass(DragObjectTypes.Symbol, ControlTypes.Chart, new Instrument { Symbol = symbol }));
                ChartWinControl chart = Find<ChartWinControl>(control).Single();
                // Refresh paints once so the chart has laid out its areas before points are mapped
                // from pixels.
                chart.Refresh();
                // The drop arms the horizontal-line tool; the press and release at y 100 that
                // follow place the line.
                Drop(chart, new DragObjectClass(DragObjectTypes.DrawToolbox, ControlTypes.Chart, new ObjectInit("Horizontal Line", typeof(LineObject), "InitHLine", "Line", "HLine")));
                Mouse(chart, "OnMouseDown", 100);
                Mouse(chart, "OnMouseUp", 100);
                // The objects menu lists the chart's drawings, and its first item's Tag is the
                // line just placed.
                BaseObject line = (BaseObject)chart.ChartObjectsMenu.DropDownItems[0].Tag;
                double price = line.ControlPoints[0].Y;

                // Pressing at y 100, on the line itself, grabs it; dragging to y 150 moves it 50
                // pixels down the screen, and since screen y grows downward the line's price must
                // fall.
                Mouse(chart, "OnMouseDown", 100);
                Mouse(chart, "OnMouseMove", 150);
                Mouse(chart, "OnMouseUp", 150);
                Assert.True(line.ControlPoints[0].Y < price);
            }
        }

        [Fact]
        public void TradeOnTheBusUpdatesTheLiveChartsLastBar()
        {
            string symbol = feed.Subscribe(NewSymbol("L"));
            // A Live chart follows trades from the bus instead of stored daily bars.
            UserChartControl control = new UserChartControl(ChartDataType.Live);
            using (Form form = Host(control))
            {
                control.IniUserControl();
                control.LoadData(new DragObjectClass(DragObjectTypes.Symbol, ControlTypes.Chart, new Instrument { Symbol = symbol }));
                ChartWinControl chart = Find<ChartWinControl>(control).Single();
                // Each processed trade record should move the last bar's close, first to 100 and
                // then to 102, with the bar's high at least the latest close.
                feed.Server.Process(symbol + ",99,101,100,5");
                Pump(() => chart.Chart.DataProvider["CLOSE"].LastOrDefault() == 100);
                feed.Server.Process(symbol + ",101,103,102,5");
                Pump(() => chart.Chart.DataProvider["CLOSE"].LastOrDefault() == 102);
                Assert.True(chart.Chart.DataProvider["HIGH"].Last() >= 102);
                // Disconnected with the size tool and then closed, the chart lets go of the quote events.
                Named<CheckBox>(control, "connect").Checked = false;
            }
            // After the form is disposed, BarTickManager's private static RefreshQuote delegate is
            // read by reflection; null means no subscribers at all, and otherwise none of its
            // targets may be the disposed control.
            Delegate quotes = (Delegate)typeof(BarTickManager).GetField("RefreshQuote", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            Assert.DoesNotContain(control, (quotes == null ? new Delegate[0] : quotes.GetInvocationList()).Select(d => d.Target));
        }
        // A chart page the ribbon button opens on the main window, with the symbol's daily bars loaded.
        private static ChartWinControl ChartPage(Main main, string button, string symbol)
        {
            // Clicks the ribbon item through its handler name; the newest chart page is the last
            // UserChartControl on the main window, and the symbol arrives by a simulated drop, as
            // when a user drags it there.
            MainPagesLayoutsTests.Click(main, button);
            UserChartControl control = MainPagesLayoutsTests.Controls(main).OfType<UserChartControl>().Last();
            ChartWinControl chart = Find<ChartWinControl>(control).Single();
            Drop(chart, new DragObjectClass(DragObjectTypes.Symbol, ControlTypes.Chart, new Instrument { Symbol = symbol }));
            return chart;
        }

        private static string DailyBar()
        {
            // A fresh symbol with a single daily bar saved for yesterday, for tests that only need
            // a chart with data.
            string symbol = NewSymbol("B");
            DateTime day = DateTime.Today.AddDays(-1);
            BarTickManager.Database.SaveDailyBar(day, symbol, new Daily { Date = day, Open = 10, High = 20, Low = 10, Close = 15, Volume = 100 });
            return symbol;
        }

        [Fact]
        public void LiveDataChartFromTheRibbonLoadsTheTradesOfADroppedSymbol()
        {
            string symbol = feed.Subscribe(NewSymbol("I"));
            feed.Server.Process(symbol + ",99,101,100,5");
            // The trade is processed and counted before the window opens, so the chart finds it
            // when the symbol is dropped rather than through a later update.
            Pump(() => BarTickManager.GetTradesToday(symbol).Count == 1);
            Main main = MainPagesLayoutsTests.NewMain();
            try
            {
                ChartWinControl chart = ChartPage(main, "bbiTickChart_ItemClick", symbol);
                Assert.Equal(symbol, chart.Symbol);
                Assert.Equal(100, chart.Chart.DataProvider["CLOSE"].Last());
            }
            finally
            {
                // Disposing in finally keeps a failed assertion from leaving the main window open
                // for the tests that follow.
                MainPagesLayoutsTests.Dispose(main);
            }
        }

        [Fact]
        public void DrawToolDraggedFromTheSideBarOntoAChartAddsTheDrawing()
        {
            Main main = MainPagesLayoutsTests.NewMain();
            try
            {
                DrawObjectSideBar sideBar = MainPagesLayoutsTests.Get<DrawObjectSideBar>(main, "sbDrawTools");
                // IniControl fills the side bar's tree; the tools sit one level below the group
                // nodes, and the one needed is picked by its ObjectInit name.
                sideBar.IniControl();
                ChartWinControl chart = ChartPage(main, "bbiChartCntrl_ItemClick", DailyBar());
                TreeListNode tool = Find<TreeList>(sideBar).Single().Nodes.Cast<TreeListNode>().SelectMany(c => c.Nodes.Cast<TreeListNode>())
                    .Single(n => ((ObjectInit)((DragObjectClass)n.Tag).DragObject).Name == "Horizontal Line");
                // Dropping the node arms the tool, and the press and release then place the
                // drawing, which becomes the only entry of the objects menu.
                Drop(chart, tool);
                Mouse(chart, "OnMouseDown", 100);
                Mouse(chart, "OnMouseUp", 100);
                Assert.Equal("Horizontal Line", ((BaseObject)chart.ChartObjectsMenu.DropDownItems.Cast<ToolStripItem>().Single().Tag).Name);
            }
            finally
            {
                MainPagesLayoutsTests.Dispose(main);
            }
        }

        [Fact]
        public void DrawingChosenFromTheChartObjectsMenuIsShownInThePropertiesGrid()
        {
            Main main = MainPagesLayoutsTests.NewMain();
            // ChartManager keeps the grid in a static property, so the previous value is saved
            // here and put back in finally for the tests that follow.
            PropertyGridControl grid = ChartManager.ChartPropertyGrid;
            // The main window's Properties panel, handed to ChartManager as the main window's start does.
            ChartManager.ChartPropertyGrid = MainPagesLayoutsTests.Get<DevExpress.DXperience.Demos.XtraPropertyGrid>(main, "pgProperties").PropertyGrid;
            try
            {
                ChartWinControl chart = ChartPage(main, "bbiChartCntrl_ItemClick", DailyBar());
                // The draw menu is two levels deep; the first leaf item titled "Line" arms that
                // tool.
                chart.DrawMenu.DropDownItems.Cast<ToolStripMenuItem>().SelectMany(c => c.DropDownItems.Cast<ToolStripItem>()).First(i => i.Text == "Line").PerformClick();
                Mouse(chart, "OnMouseDown", 100);
                Mouse(chart, "OnMouseUp", 100);
                ToolStripItem drawing = chart.ChartObjectsMenu.DropDownItems.Cast<ToolStripItem>().Single();
                // Clicking a drawing's menu item must hand that very object, not a copy, to the
                // properties grid, which Assert.Same checks by reference.
                drawing.PerformClick();
                Assert.Same(drawing.Tag, ChartManager.ChartPropertyGrid.SelectedObject);
            }
            finally
            {
                ChartManager.ChartPropertyGrid = grid;
                MainPagesLayoutsTests.Dispose(main);
            }
        }
    }
}

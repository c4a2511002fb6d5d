/*
 * Drives the main window in-process on a Main whose constructor never ran. NewMain fills the
 * fields that constructor would have set, and the reflection helpers Set, Get, Call and Click
 * reach its private members and call its event handlers directly. Each test opens controls through
 * handlers, ribbon menus, UserControlManager requests, saved layouts, the instrument search or
 * keys, then reads the dock manager's panels through Controls and Pages. Every test calls Dispose
 * in its finally block, because the manager and provider events it cleans outlive the window and
 * are shared by every test in the "Managers" collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Alvero.Trader.Data;
using Alvero.Trader.Data.WatchList;
using Alvero.Trader.Framework;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using Alvero.Trader.UserControls.Base;
using Alvero.Trader.UserControls.EasyChart;
using Alvero.Trader.UserControls.Financials;
using Alvero.Trader.UserControls.PortFolioManager;
using Alvero.Trader.UserControls.QuotesTrading;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using NLog;
using Xunit;

namespace AlveroTrader.Tests
{
    // The main window's component buttons, pages, layouts, instrument
    // search and keys, on a Main whose constructor (the licence check) never ran.
    [Collection("Managers")]
    public class MainPagesLayoutsTests
    {
        /// <summary>
        /// Covers public and non-public instance members, and every field and method lookup on Main
        /// uses it; static members such as the log field need their own flags.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        // The unstarted Main with the fields its constructor would have set.
        internal static Main NewMain()
        {
            // The collections set below are the ones the handlers under test read, and the
            // constructor that would have filled them did not run.
            Main main = FrameworkStartTests.UnstartedMain(true);
            Set(main, "htControlIDs", new Hashtable());
            Set(main, "stylesettings", new Hashtable());
            Set(main, "floatingControlHostIDs", new ArrayList());
            Set(main, "insList", new List<Instrument>());
            Set(main, "subList", new List<Instrument>());
            // The log field is static and non-public, so it needs its own flags and a null target
            // instead of Any.
            typeof(Main).GetField("log", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, LogManager.GetLogger("Main"));
            return main;
        }

        private static void Set(object target, string field, object value)
        {
            // A misspelled field name makes GetField return null, and the SetValue call then
            // throws NullReferenceException.
            typeof(Main).GetField(field, Any).SetValue(target, value);
        }

        internal static T Get<T>(Main main, string field)
        {
            // A T that does not match the field's runtime type throws InvalidCastException here.
            return (T)typeof(Main).GetField(field, Any).GetValue(main);
        }

        internal static object Call(Main main, string method, params object[] args)
        {
            // The method is picked by name and argument count, so Single throws if no overload
            // matches or if two overloads share that count.
            return typeof(Main).GetMethods(Any).Single(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(main, args);
        }

        internal static void Click(Main main, string handler)
        {
            // The handler gets a null sender and null event args, so this works only for handlers
            // that use neither.
            Call(main, handler, null, null);
        }

        // The user controls the main window's dock pages hold, in panel order.
        internal static List<UserControlBase> Controls(Main main)
        {
            // Only direct children of each panel that are UserControlBase are taken, in
            // DockManager.Panels order, so Last() is the control opened most recently.
            return Get<DockManager>(main, "dockManagerMain").Panels.SelectMany(p => p.Controls.OfType<UserControlBase>()).ToList();
        }

        // The classes of those controls.
        private static List<Type> Pages(Main main)
        {
            // Most tests compare Last() of this list with the type they expect to have been
            // opened.
            return Controls(main).Select(c => c.GetType()).ToList();
        }

        // Disposes the main window and takes its controls' handlers off the managers' static
        // events and the providers' events, so later tests do not reach them.
        internal static void Dispose(Main main)
        {
            FrameworkStartTests.Detach(main, typeof(UserControlManager));
            // Gathers every control nested at any depth under the dock panels, before Dispose
            // tears that tree down; the panels seed the stack but are not added themselves.
            var controls = new HashSet<object>();
            var open = new Stack<Control>(Get<DockManager>(main, "dockManagerMain").Panels);
            while (open.Count > 0)
                foreach (Control c in open.Pop().Controls)
                {
                    controls.Add(c);
                    open.Push(c);
                }
            main.Dispose();
            // These manager types are matched by simple name across every loaded assembly whose
            // name starts with the prefix, so types of the same name in different namespaces all
            // count.
            string[] managers = { "BarTickManager", "FuturesAccountManager", "OrderManager", "PortfoliosManager", "ProviderManager", "WatchListsManager" };
            // Builds (field, owner) pairs: the static fields of those managers with a null owner,
            // plus every instance field of each registered provider with that provider as owner;
            // with no Providers table only the static fields remain.
            var holders = AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetName().Name.StartsWith("Alvero"))
                .SelectMany(a => a.GetTypes()).Where(t => managers.Contains(t.Name))
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).Select(f => (f, (object)null)))
                .Concat((ProviderManager.Providers == null ? new List<object>() : ProviderManager.Providers.Values.Cast<object>().ToList())
                    .SelectMany(p => p.GetType().GetFields(Any).Select(f => (f, p))));
            // Only writable, delegate-typed fields that hold a value are rewritten. Aggregate
            // starts from null, and Delegate.Combine(null, d) gives d, so a list of [control
            // handler, manager handler] becomes just the manager handler, and a list made only of
            // the window's handlers becomes null.
            foreach (var (field, owner) in holders)
                if (typeof(Delegate).IsAssignableFrom(field.FieldType) && !field.IsInitOnly && !field.IsLiteral && field.GetValue(owner) is Delegate handlers)
                    field.SetValue(owner, handlers.GetInvocationList().Where(d => !controls.Contains(d.Target)).Aggregate((Delegate)null, Delegate.Combine));
        }

        // Opens the ribbon page's tab and clicks the button of that caption, as the user does.
        private static void ClickRibbon(Main main, string page, string button)
        {
            // The cast works only where RibbonControl derives from MenuStrip; each ribbon page is
            // then a top-level menu item found by its Text, and Single throws if the caption is
            // missing or appears twice.
            ToolStripMenuItem tab = ((MenuStrip)Get<RibbonControl>(main, "rcMain")).Items.OfType<ToolStripMenuItem>().Single(i => i.Text == page);
            tab.ShowDropDown();
            tab.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == button).PerformClick();
        }

        // Shown without its Load and Shown handlers, which check the licence and log the providers in.
        private static void Show(Main main)
        {
            // CreateDelegate binds Main_Load to this instance, and an equal delegate (same target,
            // same method) removes the designer's subscription; removing a delegate that was never
            // subscribed does nothing. This has to come before Show, which raises Load.
            main.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, "Main_Load");
            main.Shown -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), main, "Main_Shown");
            main.Show();
        }

        [Fact]
        public void MinimizedRibbonsPageTabShowsItsButtonsAndOneOpensItsControl()
        {
            Main main = NewMain();
            Show(main);
            try
            {
                // As Main's constructor leaves it.
                Get<RibbonControl>(main, "rcMain").Minimized = true;
                // The Depth button is clicked from the tab the minimized ribbon drops down.
                ClickRibbon(main, "Components", "Depth");
                Assert.Equal(typeof(DepthControl), Pages(main).Last());
            }
            finally
            {
                Dispose(main);
            }
        }

        [Fact]
        public void TwoPagesOpenedFromTheRibbonAreEachShownByTheirTabs()
        {
            Main main = NewMain();
            Show(main);
            try
            {
                ClickRibbon(main, "Components", "Depth");
                ClickRibbon(main, "Components", "Portfolio");
                // Lets the queued tab and layout messages run before the TabControl is looked up.
                Application.DoEvents();
                // Single requires exactly one TabControl directly on the form, and it has one tab
                // per opened page.
                TabControl tabs = main.Controls.OfType<TabControl>().Single();
                Assert.Equal(2, tabs.TabCount);
                foreach (TabPage page in tabs.TabPages)
                {
                    tabs.SelectedTab = page;
                    // The selected page is laid out only once its messages are processed.
                    Application.DoEvents();
                    // What the user sees in the middle of the document area is the page, not the MdiClient.
                    Assert.Same(tabs, main.GetChildAtPoint(new System.Drawing.Point(tabs.Left + tabs.Width / 2, tabs.Top + tabs.Height / 2)));
                    // Each tab page holds exactly one DockPanel, which holds exactly one visible
                    // UserControlBase.
                    Assert.True(page.Controls.OfType<DockPanel>().Single().Controls.OfType<UserControlBase>().Single().Visible);
                }
            }
            finally
            {
                Dispose(main);
            }
        }

        [Fact]
        public void AClickOnTheAutoHideStripShowsThePanelOfThatCaptionWhole()
        {
            Main main = NewMain();
            Show(main);
            try
            {
                AutoHideContainer strip = Get<AutoHideContainer>(main, "hideContainerRight");
                DockPanel drawTools = Get<DockPanel>(main, "dpDrawTools"), properties = Get<DockPanel>(main, "dpProperties");
                // The captions run down the strip from the top: Draw Tools, then Properties.
                int propertiesCaption = TextRenderer.MeasureText(drawTools.Text, strip.Font).Width + 20;
                // Properties is clicked first and Draw Tools second, so the second click must
                // switch away from the panel the first one showed.
                foreach (var (y, shown, hidden) in new[] { (propertiesCaption, properties, drawTools), (10, drawTools, properties) })
                {
                    // OnMouseClick is protected, so it is invoked by reflection on the strip
                    // itself; x = 10 is inside the strip.
                    typeof(Control).GetMethod("OnMouseClick", Any).Invoke(strip, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, y, 0) });
                    Application.DoEvents();
                    Assert.True(shown.Visible);
                    Assert.False(hidden.Visible);
                    Assert.True(strip.ClientRectangle.Contains(shown.Bounds));
                    // The shown panel must reach the strip's right edge: with a client width of
                    // 300 and Left 100, its Width must be 200.
                    Assert.Equal(shown.Width, strip.ClientSize.Width - shown.Left);
                }
            }
            finally
            {
                Dispose(main);
            }
        }

        [Fact]
        public void ComponentButtonsAndQuoteGridRequestsOpenTheirControls()
        {
            Main main = NewMain();
            // Subscribes main's handler to the static CreateNewControl event, because the unrun
            // constructor did not; the AddControl requests below reach the window only through
            // this subscription.
            UserControlManager.CreateNewControl += (EventHandler<DragObjectClass>)Delegate.CreateDelegate(typeof(EventHandler<DragObjectClass>), main, "UserControlManager_CreateNewControl");
            try
            {
                // Pairs each button's click handler with the control type it must add; several
                // buttons open the same type.
                var buttons = new (string, Type)[]
                {
                    ("bbiTickChart_ItemClick", typeof(UserChartControl)), ("bbiChartCntrl_ItemClick", typeof(UserChartControl)),
                    ("bbiDepthControl_ItemClick", typeof(DepthControl)), ("bbiCard_ItemClick", typeof(DepthControl)),
                    ("bbiTradeViewer_ItemClick", typeof(OrderEntryControl)), ("bbiAlertManager_ItemClick", typeof(PortfolioManagerControl)),
                    ("bbiPortfolioCntrl_ItemClick", typeof(PortfolioManagerControl)), ("bbiNewsWebCntrl_ItemClick", typeof(NewsControl)),
                    ("bbiOrderTicket_ItemClick", typeof(OrderTicketGrid)), ("bbiOrderBook_ItemClick", typeof(OrderBookControl)),
                    ("bbiFuturesOptions_ItemClick", typeof(QuoteControlOptionSpreadsSplits)), ("bbiFutures_ItemClick", typeof(QuoteControlOptionSpreadsSplits)),
                    ("bbiAccountViewer_ItemClick", typeof(FuturesAccountViewer)), ("bbiOpenOrders_ItemClick", typeof(OpenOrders)),
                    ("bbiPositions_ItemClick", typeof(Positions)), ("bbiTrades_ItemClick", typeof(ExecutionReports)),
                    ("bbiReportOnlyDeals_ItemClick", typeof(ReportOnlyDeals)),
                };
                foreach (var (handler, type) in buttons)
                {
                    // Each click must add a page whose control has the paired type as the last
                    // panel.
                    Click(main, handler);
                    Assert.Equal(type, Pages(main).Last());
                }
                // The watch-list selection handler is called directly with a new list, and it
                // opens a QuoteControl.
                Call(main, "f_OnWatchListSelected", new Watchlist("Picked", "", DateTime.Today), EventArgs.Empty);
                Assert.Equal(typeof(QuoteControl), Pages(main).Last());

                // The quote grid's row menu: Show Depth (floating), Trades, Chart, Spreads.
                Instrument ins = new Instrument { Symbol = "MPPOP", Exchange = Exchange.ALMELIO };
                // Category "float" makes the new depth page a floating panel instead of a tabbed
                // one, as the next assertion checks.
                UserControlManager.AddControl(new DragObjectClass(DragObjectTypes.Instrument, ControlTypes.MarketDepth, ins) { Category = "float" });
                Assert.Equal(typeof(DepthControl), Pages(main).Last());
                Assert.Equal(DockingStyle.Float, Get<DockManager>(main, "dockManagerMain").Panels.Last().Dock);
                // A TimeSales request for an instrument opens an OrderEntryControl.
                UserControlManager.AddControl(new DragObjectClass(DragObjectTypes.Instrument, ControlTypes.TimeSales, ins));
                Assert.Equal(typeof(OrderEntryControl), Pages(main).Last());
                UserControlManager.AddControl(new DragObjectClass(DragObjectTypes.Instrument, ControlTypes.Chart, ins));
                Assert.Equal(typeof(UserChartControl), Pages(main).Last());
                // The FuturesQuote payload carries its own ControlType, the spread one, which
                // yields the options, spreads and splits grid.
                UserControlManager.AddControl(new DragObjectClass(DragObjectTypes.FuturesQuote, ControlTypes.SyvirixFuturesQuote,
                    new FuturesQuoteType { ControlType = ControlTypes.SyvirixFuturesSpread, Type = "FuturesSpread", Symbol = "MPPOP" }));
                Assert.Equal(typeof(QuoteControlOptionSpreadsSplits), Pages(main).Last());
            }
            finally
            {
                Dispose(main);
            }
        }

        private static Easychart.Finance.Win.ChartWinControl ChartControlOf(UserChartControl chart)
        {
            // The chart's inner control is held in a private field, so it is read by reflection to
            // check Symbol and StockBars.
            return (Easychart.Finance.Win.ChartWinControl)typeof(UserChartControl).GetField("chartControl", Any).GetValue(chart);
        }

        [Fact]
        public void SavedDefaultLayoutIsLoadedBackWithTheSameControls()
        {
            // A layouts folder of its own: the test host's folder name has capitals, which LayoutPath lower-cases.
            FieldInfo folder = typeof(PathSettings).GetField("layoutPath", BindingFlags.Static | BindingFlags.NonPublic);
            // Kept so the finally block can restore the folder for later tests.
            object hostFolder = folder.GetValue(null);
            // Unique per run and deleted recursively in the finally block.
            string dir = Path.Combine(Path.GetTempPath(), "layouts-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            folder.SetValue(null, dir);
            // Loading a layout overwrites this setting, as the last assertion checks, so its value
            // is restored afterwards.
            string lastLoaded = DefaultAppSettings.LastLoadedLayout2;
            // One window saves and a second, fresh one loads, so what the second shows can come
            // only from the saved file.
            Main saved = NewMain();
            Main loaded = NewMain();
            try
            {
                // The click order sets the page order that the load must reproduce.
                Click(saved, "bbiDepthControl_ItemClick");
                Click(saved, "bbiOrderBook_ItemClick");
                Click(saved, "bbiPortfolioCntrl_ItemClick");
                Click(saved, "bbiTickChart_ItemClick");
                // The chart shows a symbol, zoomed in to fewer bars than the default.
                UserChartControl chart = Controls(saved).OfType<UserChartControl>().Single();
                chart.LoadData(new DragObjectClass(DragObjectTypes.Symbol, ControlTypes.Chart, new Instrument { Symbol = "MPBARS" }));
                // A non-default bar count, so the equality check after loading shows that the
                // chart's zoom round-trips through the file.
                ChartControlOf(chart).StockBars = 18;
                Click(saved, "iSaveDefaultLayout_ItemClick");

                Click(loaded, "iDefaultLayout_ItemClick");

                Assert.Equal(new[] { typeof(DepthControl), typeof(OrderBookControl), typeof(PortfolioManagerControl), typeof(UserChartControl) }, Pages(loaded));
                Assert.Equal(18, ChartControlOf(Controls(loaded).OfType<UserChartControl>().Single()).StockBars);
                // After loading, LastLoadedLayout2 names the default.xml file under LayoutPath.
                Assert.Equal(PathSettings.LayoutPath + "\\default.xml", DefaultAppSettings.LastLoadedLayout2);
            }
            finally
            {
                // Both windows are disposed before the settings and folder are restored and the
                // folder deleted.
                Dispose(saved);
                Dispose(loaded);
                DefaultAppSettings.LastLoadedLayout2 = lastLoaded;
                folder.SetValue(null, hostFolder);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void PageButtonsOpenPagesAndAFloatingHostAndCloseAllTabsClosesThePages()
        {
            Main main = NewMain();
            DockManager docks = Get<DockManager>(main, "dockManagerMain");
            ControlHost host = null;
            try
            {
                // Main may already have panels, so only the panels added after this count are
                // checked.
                int before = docks.Panels.Count;
                // Each page button adds one tabbed-document panel that is empty, as the Assert.All
                // below checks.
                Click(main, "iAddSingleCntrlPage_ItemClick");
                Click(main, "iAddNewPage_ItemClick");
                Assert.Equal(before + 2, docks.Panels.Count);
                Assert.All(docks.Panels.Skip(before), p => Assert.True(p.DockedAsTabbedDocument && p.Controls.Count == 0));
                Click(main, "bbiDepthControl_ItemClick");
                // The depth control fills the empty page instead of adding a panel, so the count
                // stays at before + 2.
                Assert.Equal(before + 2, docks.Panels.Count);
                Assert.IsType<DepthControl>(docks.Panels.Last().Controls[0]);

                Click(main, "iAddFloatingPage_ItemClick");
                // The floating host is its own form, found among the open forms; Single requires
                // exactly one.
                host = Application.OpenForms.OfType<ControlHost>().Single();
                Assert.True(host.Visible);
                // The host's ID is the only entry Main records in its floating-host list.
                Assert.Equal(new object[] { host.ID }, Get<ArrayList>(main, "floatingControlHostIDs").ToArray());

                Click(main, "bbiCloseAllTabs_ItemClick");
                // After closing all tabs, no panel holds a UserControlBase.
                Assert.Empty(Pages(main));
                Click(main, "bbiOrderBook_ItemClick");
                // A control opened after closing all tabs gets exactly one page, and that page is
                // visible.
                DockPanel page = docks.Panels.Single(p => p.Controls.OfType<OrderBookControl>().Any());
                Assert.Equal(DockVisibility.Visible, page.Visibility);
            }
            finally
            {
                // The host is a separate form outside the dock manager, so Dispose(main) would not
                // close it.
                if (host != null)
                    host.Close();
                Dispose(main);
            }
        }

        [Fact]
        public void FoundInstrumentOpensAChartPageForIt()
        {
            Main main = NewMain();
            // The instrument is registered with no manager; the chart gets it only from the drag
            // object.
            Instrument ins = new Instrument { Symbol = "MPFIND", Name = "Findable", Exchange = Exchange.ALMELIO };
            try
            {
                Click(main, "bbiStockSearch_ItemClick");
                // The search form is found by its caption; Single throws if it did not open.
                Form search = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Find Instrument ...");
                // The search grid's double click on the instrument's row, as StockSearchControl raises it.
                var raise = typeof(Alvero.Trader.Framework.Controls.StockSearchControl).GetField("ControlDoubleClick", Any);
                ((Delegate)raise.GetValue(search.Controls[0])).DynamicInvoke(new DragObjectClass(DragObjectTypes.ChartGridSingleInstrument, ControlTypes.Chart, ins));
                search.Close();

                UserChartControl chart = Get<DockManager>(main, "dockManagerMain").Panels.SelectMany(p => p.Controls.OfType<UserChartControl>()).Single();
                // The chart opened for the found instrument shows its symbol.
                Assert.Equal("MPFIND", ChartControlOf(chart).Symbol);
            }
            finally
            {
                Dispose(main);
            }
        }

        [Fact]
        public void CtrlF11ShowsTheControlMenuAndCtrlCommaAndPeriodStepTheInstrumentLookup()
        {
            // A test provider for InstrumentManager; its definitions arrive asynchronously, so the
            // loop below polls for them.
            TestExchange exchange = new TestExchange(117);
            InstrumentManager.AddProvider(exchange);
            exchange.Define(new Instrument { Symbol = "MPKEYA", Name = "Key A", Exchange = Exchange.ALMELIO, AssetClass = AssetClass.Stock, SectorCode = "MPKEYS" });
            exchange.Define(new Instrument { Symbol = "MPKEYB", Name = "Key B", Exchange = Exchange.ALMELIO, AssetClass = AssetClass.Stock, SectorCode = "MPKEYS" });
            // Polls up to 100 times at 50 ms, about 5 seconds, until MPKEYB can be looked up; if
            // it never appears, the later assertions fail.
            for (int i = 0; i < 100 && InstrumentManager.GetInstrument("MPKEYB") == null; i++)
                System.Threading.Thread.Sleep(50);
            Main main = NewMain();
            Show(main);
            try
            {
                // The key handler is called directly, with main as sender.
                Call(main, "Main_KeyDown", main, new KeyEventArgs(Keys.Control | Keys.F11));
                Assert.True(Get<DevExpress.XtraBars.PopupMenu>(main, "popupMenuCntrls").Visible);

                // The lookup's list, filled once at start with the ALMELIO instruments: here these two.
                Get<List<Instrument>>(main, "insList").AddRange(new[] { InstrumentManager.GetInstrument("MPKEYA"), InstrumentManager.GetInstrument("MPKEYB") });
                // AddInstruments fills the lookup's list from insList.
                Call(main, "AddInstruments");
                var lookup = Get<DevExpress.XtraBars.BarEditItem>(main, "lookupInstrumentCntrl");
                // Period steps forward and comma steps back: from no selection, period gives
                // MPKEYA and then MPKEYB, a third period stays on the last item MPKEYB, and comma
                // returns to MPKEYA.
                foreach (var (key, symbol) in new[] { (Keys.OemPeriod, "MPKEYA"), (Keys.OemPeriod, "MPKEYB"), (Keys.OemPeriod, "MPKEYB"), (Keys.Oemcomma, "MPKEYA") })
                {
                    Call(main, "Main_KeyDown", main, new KeyEventArgs(Keys.Control | key));
                    Assert.Equal(symbol, lookup.EditValue);
                }
                // Clearing the lookup selects nothing.
                lookup.EditValue = null;
            }
            finally
            {
                Dispose(main);
            }
        }
    }
}

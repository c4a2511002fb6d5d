/*
 * Each test saves its data under a fresh random symbol in the shared BarTickManager.Database,
 * reads it back through a chart data manager, and compares the OPEN to DATE columns as one jagged
 * array. The last test builds the draw-tools menu from ChartManager's static state and checks its
 * entries and image list. The Managers collection makes xUnit run these tests one at a time with
 * the other tests of that collection, which share the same static stores.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Alvero.Trader.Data;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared.Chart;
using Easychart.Finance;
using Easychart.Finance.DataProvider;
using Easychart.Finance.Objects;
using Xunit;

namespace AlveroTrader.Tests
{
    // Part 014: the chart's data managers over BarTickManager's stores, and the draw-tools list.
    [Collection("Managers")]
    public class ChartDataTests
    {
        /// <summary>
        /// The prefix is followed by the first five hex digits of a new Guid in upper case, e.g.
        /// "E" + "3F9A1", so each test reads back only the rows it saved itself.
        /// </summary>
        private static string NewSymbol(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 5).ToUpper();
        }

        /// <summary>
        /// Reads the six columns in a fixed order so that one Assert.Equal compares a whole
        /// provider. DATE holds OLE Automation dates, which is why the expected values use
        /// ToOADate.
        /// </summary>
        private static double[][] Columns(IDataProvider d)
        {
            return new[] { "OPEN", "HIGH", "LOW", "CLOSE", "VOLUME", "DATE" }.Select(n => d[n]).ToArray();
        }

        [Fact]
        public void EODDataManagerServesTheStoredDailyBars()
        {
            string symbol = NewSymbol("E");
            DateTime day1 = DateTime.Today.AddDays(-3), day2 = DateTime.Today.AddDays(-2);
            BarTickManager.Database.SaveDailyBar(day1, symbol, new Daily { Date = day1, Open = 10, High = 12, Low = 9, Close = 11, Volume = 100 });
            BarTickManager.Database.SaveDailyBar(day2, symbol, new Daily { Date = day2, Open = 11, High = 14, Low = 10, Close = 13, Volume = 200 });

            IDataProvider d = new MemoryDataManager(new EODDataManager()).GetData(symbol, 0);

            Assert.Equal(new[]
            {
                new double[] { 10, 11 }, new double[] { 12, 14 }, new double[] { 9, 10 }, new double[] { 11, 13 },
                new double[] { 100, 200 }, new[] { day1.ToOADate(), day2.ToOADate() }
            }, Columns(d));
        }

        [Fact]
        public void TickDataManagerMergesTheLatestTradesOfTheDayIntoBarsOfItsCycle()
        {
            string symbol = NewSymbol("T");
            DateTime ten = DateTime.Today.AddHours(10);
            foreach (Trade t in new[] { new Trade(ten.AddSeconds(10), 10, 100), new Trade(ten.AddSeconds(40), 12, 50),
                                        new Trade(ten.AddSeconds(50), 9, 10), new Trade(ten.AddSeconds(65), 11, 5) })
                BarTickManager.Database.SaveTrade(symbol, t);
            // With a one-minute cycle, the kept trades at 10:00:40 and 10:00:50 form the 10:00
            // bar: open 12, high 12, low 9, close 9, volume 50 + 10 = 60. The trade at 10:01:05
            // alone forms the 10:01 bar, at 11 with volume 5.
            TickDataManager ticks = new TickDataManager(3, new DataCycle(DataCycleBase.MINUTE, 1));

            // The constructor's count keeps the latest three trades: 12, 9 in the 10:00 bar, 11 in the 10:01 bar.
            Assert.Equal(new[]
            {
                new double[] { 12, 11 }, new double[] { 12, 11 }, new double[] { 9, 11 }, new double[] { 9, 11 },
                new double[] { 60, 5 }, new[] { ten.ToOADate(), ten.AddMinutes(1).ToOADate() }
            }, Columns(ticks.GetData(symbol)));
            // Asking for up to 100 trades brings in the 10:00:10 trade as well, so the first bar
            // opens at 10 instead of 12.
            Assert.Equal(new double[] { 10, 11 }, ticks.GetData(symbol, 100)["OPEN"]);
        }

        // A tool registered as "Price Line" that the draw-tools menu must leave out.
        public class PriceLineTool : BaseObject
        {
            /// <summary>
            /// Registers this tool under the name "Price Line". The menu test below checks that
            /// this name does not appear among the Line entries.
            /// </summary>
            public static ObjectInit[] RegObject()
            {
                return new[] { new ObjectInit("Price Line", typeof(PriceLineTool), null, "Line", "PriceLine") };
            }

            /// <summary>
            /// Draws nothing; the class exists only for its registration.
            /// </summary>
            public override void Draw(Graphics g, Pen pen, PointF[] points, RectangleF area) { }
        }

        [Fact]
        public void IniDrawToolsListsTheDrawToolsWithTheirIconsLeavingOutThePriceLine()
        {
            // IniDrawTools runs first. The menu built next and the ilDraw image list checked at
            // the end are both read after it.
            ChartManager.IniDrawTools();
            // The click handler does nothing, because the test only inspects the menu items.
            ToolStripMenuItem menu = ChartManager.DrawTools((s, e) => { });

            Assert.Equal("Select", menu.DropDownItems[0].Text);
            ToolStripMenuItem line = menu.DropDownItems.Cast<ToolStripMenuItem>().Single(i => i.Text == "Line");
            // The Line submenu must hold exactly these four entries in this order, so this
            // assertion also proves that "Price Line" is absent.
            Assert.Equal(new[] { "Line", "Arrow Line", "Horizontal Line", "Vertical Line" }, line.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.All(line.DropDownItems.Cast<ToolStripItem>(), i => Assert.NotNull(i.Image));
            // Pins the number of images in the shared draw-tools image list after initialisation.
            Assert.Equal(73, ChartManager.ilDraw.Images.Count);
        }
    }
}

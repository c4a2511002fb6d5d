using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alvero.Serialization.Fast;
using Alvero.Trader.Data;
using Alvero.Trader.Data.Financial;
using Alvero.Trader.Data.Portfolios;
using Alvero.Trader.Managers;
using Alvero.Trader.UserControls.Financials;
using Alvero.Trader.UserControls.PortFolioManager;
using DevExpress.XtraEditors;
using Xceed.Compression;
using Xunit;

namespace AlveroTrader.Tests
{
    // Jobs J45-J46: the chart, financials and portfolio controls of parts 016-018, on a form as Main hosts them.
    [Collection("Managers")]
    public class ChartPortfolioControlsTests : IClassFixture<LiveFeed>
    {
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
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.True(condition());
        }

        private static T Named<T>(Control parent, string name) where T : Control
        {
            return Find<T>(parent).Single(c => c.Name == name);
        }
        private static string NewSymbol(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 5).ToUpper();
        }

        private static Form Host(Control control)
        {
            Form form = new Form { Size = new System.Drawing.Size(900, 600) };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }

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

        private static IEnumerable<string> Cells(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).Select(c => Convert.ToString(c.FormattedValue));
        }

        [Fact]
        public void FinancialsViewerShowsTheImportedStatementsOfTheSelectedKind()
        {
            string symbol = NewSymbol("F");
            Financials fin = new Financials("Test", "Test Holdings", symbol, 2025, "ZAR", 6, 12, "", "");
            foreach (string description in new[] { "Published Financials - Balance Sheet", "Published Financials - Income Statement" })
            {
                FinancialStatement fs = new FinancialStatement(symbol, "2025", description.Length.ToString(), description);
                fs.LineItems.Add(new StatementLineItem(symbol, "2025", fs.Code, "1", description.Contains("Balance") ? "Total assets" : "Turnover", 1234.5));
                fin.FinancialStatements.Add(fs);
            }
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
                string[] cells = Cells(Find<DataGridView>(control).Single()).ToArray();
                Assert.Contains("Total assets", cells);
                Assert.Contains("1,234.5", cells);
                Assert.DoesNotContain("Turnover", cells);
            }
        }
    
        [Fact]
        public void PortfolioCreatedWithABuyShowsTheHoldingValuedAtTheLatestQuote()
        {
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
                Assert.Equal("-ALL-", portfolios.SelectedItem.ToString());

                // "*NEW*" opens the dialog modally; a timer fills it in and presses OK.
                Timer fill = new Timer { Interval = 50 };
                fill.Tick += delegate
                {
                    frmNewPortfolio dialog = Application.OpenForms.OfType<frmNewPortfolio>().FirstOrDefault();
                    if (dialog == null)
                        return;
                    fill.Stop();
                    dialog.Controls["teName"].Text = "Test " + symbol;
                    ((Button)dialog.Controls["btnOK"]).PerformClick();
                };
                fill.Start();
                portfolios.SelectedItem = "*NEW*";
                Assert.Equal("Test " + symbol, portfolios.SelectedItem.ToString());

                DevExpress.XtraTab.XtraTabControl tabs = Named<DevExpress.XtraTab.XtraTabControl>(control, "tcPortFolio");
                tabs.SelectedTabPageIndex = 1;
                Named<Button>(control, "btnNew").PerformClick();
                Named<ComboBoxEdit>(control, "ceInstrumentType").EditValue = InstrumentTypes.Equity;
                Named<LookUpEdit>(control, "leInstrument").EditValue = symbol;
                Named<ComboBoxEdit>(control, "ceTransactionType").EditValue = TransActionTypes.Bought;
                Named<CalcEdit>(control, "cePrice").EditValue = 10;
                Named<CalcEdit>(control, "ceQuantity").EditValue = 100;
                Named<Button>(control, "btnSaveTransAction").PerformClick();
                tabs.SelectedTabPageIndex = 0;

                DataGridView holdings = Find<DataGridView>(Named<DevExpress.XtraGrid.GridControl>(control, "gcHoldings")).Single();
                Pump(() => Cells(holdings).Contains("Holding " + symbol));
                feed.Server.Process(symbol + ",1249,1251,1250,5");
                Pump(() => Cells(holdings).Contains("1,250.00"));
            }
        }
    }
}

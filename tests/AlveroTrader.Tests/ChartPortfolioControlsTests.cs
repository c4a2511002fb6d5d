using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alvero.Serialization.Fast;
using Alvero.Trader.Data;
using Alvero.Trader.Data.Financial;
using Alvero.Trader.Managers;
using Alvero.Trader.UserControls.Financials;
using Xceed.Compression;
using Xunit;

namespace AlveroTrader.Tests
{
    // Jobs J45-J46: the chart, financials and portfolio controls of parts 016-018, on a form as Main hosts them.
    [Collection("Managers")]
    public class ChartPortfolioControlsTests
    {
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
    }
}

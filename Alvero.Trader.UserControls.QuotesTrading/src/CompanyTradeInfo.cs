/*
 * A symbol box docked to the left of a label that fills the rest. UpdateData moves to the UI
 * thread first, then writes the name, last price and percent change into the label. It caches the
 * last price, and Enter in the box raises SymbolChanged with the upper-cased text and that cached
 * price. Init only sets the box text, so the label stays blank until a quote arrives.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Alvero.Trader.Data;

namespace Alvero.Trader.UserControls.QuotesTrading
{
    /// <summary>
    /// The symbol box with the instrument's name and last price; Enter in the box asks for
    /// another symbol.
    /// </summary>
    public class CompanyTradeInfo : XtraUserControl
    {
        private TextEdit tbSymbol;
        private LabelControl lblName;
        /// <summary>
        /// This holds the price from the latest UpdateData, so Enter hands on the previous quote's
        /// price with the newly typed symbol; it is 0 when that quote had no last trade.
        /// </summary>
        private double last;

        public event EventHandler<SymbolChangedEventArgs> SymbolChanged;

        public CompanyTradeInfo()
        {
            tbSymbol = new TextEdit();
            tbSymbol.Dock = DockStyle.Left;
            tbSymbol.Name = "tbSymbol";
            tbSymbol.KeyPress += tbSymbol_KeyPress;
            lblName = new LabelControl();
            lblName.Dock = DockStyle.Fill;
            lblName.Name = "lblName";
            // tbSymbol is added after lblName, so it docks first and takes the left edge; the Fill
            // label gets what remains.
            Controls.Add(lblName);
            Controls.Add(tbSymbol);
        }

        public void Init(string symbol)
        {
            tbSymbol.Text = symbol;
        }

        /// <summary>
        /// Shows the last price; a non-empty description replaces the name shown.
        /// </summary>
        public void UpdateData(FullQuote quote, string description)
        {
            if (quote == null) return;
            // Off the UI thread the call re-posts itself; before the handle exists the quote is
            // dropped.
            if (InvokeRequired)
            {
                if (IsHandleCreated) BeginInvoke(new MethodInvoker(() => UpdateData(quote, description)));
                return;
            }
            // An empty description keeps the earlier Tag and box text, so the name shown persists
            // across later quotes.
            if (!string.IsNullOrEmpty(description))
            {
                tbSymbol.Text = quote.Instrument.Symbol;
                lblName.Tag = description;
            }
            last = quote.LastTrade == null ? 0 : quote.LastTrade.Price;
            // P2 multiplies by 100, so a PercentChange of 0.0123 shows as 1.23 with the culture's
            // percent sign; a null Tag leaves the text starting with two spaces.
            lblName.Text = lblName.Tag + "  " + last.ToString("N2") + " (" + quote.PercentChange.ToString("P2") + ")";
        }

        private void tbSymbol_KeyPress(object sender, KeyPressEventArgs e)
        {
            // (char)13 is the carriage return the Enter key produces.
            if (e.KeyChar == (char)13 && SymbolChanged != null)
            {
                SymbolChanged(this, new SymbolChangedEventArgs(tbSymbol.Text.ToUpper(), last));
            }
        }
    }
}

using System.Windows.Forms;
using DevExpress.XtraEditors;
using Alvero.Trader.Data;

namespace Alvero.Trader.UserControls.QuotesTrading
{
    /// <summary>
    /// One line of the latest quote: bid, offer, last trade, change, high, low and volume.
    /// </summary>
    public class TradeDataControl : XtraUserControl
    {
        private LabelControl lblData;

        public TradeDataControl()
        {
            lblData = new LabelControl();
            lblData.Dock = DockStyle.Fill;
            lblData.Name = "lblData";
            Controls.Add(lblData);
        }

        /// <summary>
        /// Shows the quote; quotes from the bus threads are posted to the UI thread.
        /// </summary>
        public void UpdateData(FullQuote quote)
        {
            if (quote == null) return;
            if (InvokeRequired)
            {
                if (IsHandleCreated) BeginInvoke(new MethodInvoker(() => UpdateData(quote)));
                return;
            }
            string last = quote.LastTrade == null ? "" : quote.LastTrade.Price.ToString("N2");
            lblData.Text = "Bid " + quote.Quote.BidSize + " @ " + quote.Quote.Bid.ToString("N2")
                + "   Offer " + quote.Quote.AskSize + " @ " + quote.Quote.Ask.ToString("N2")
                + "   Last " + last + "   Change " + quote.Change.ToString("N2")
                + "\nHigh " + quote.Bar.High.ToString("N2") + "   Low " + quote.Bar.Low.ToString("N2")
                + "   Volume " + quote.Bar.Volume.ToString("N0");
        }
    }
}

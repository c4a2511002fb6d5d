using System;

namespace Alvero.Trader.UserControls.QuotesTrading
{
    /// <summary>
    /// A single stock future expiry as a maturity list item. The text sorts in date order and
    /// DateTime.Parse reads it back.
    /// </summary>
    public class SSFDate
    {
        private DateTime date;

        public SSFDate(DateTime date)
        {
            this.date = date;
        }

        public override string ToString()
        {
            return date.ToString("yyyy-MM-dd");
        }
    }
}

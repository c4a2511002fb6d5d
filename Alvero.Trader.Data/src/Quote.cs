using System;

namespace Alvero.Trader.Data
{
    /// <summary>
    /// Best bid and offer of an instrument with the size at each.
    /// </summary>
    public class Quote
    {
        private string symbol;
        private DateTime dateTime;
        private double bid;
        private int bidSize;
        private double ask;
        private int askSize;

        public Quote()
        {
        }

        public Quote(DateTime dateTime, double bid, int bidSize, double ask, int askSize)
        {
            this.dateTime = dateTime;
            this.bid = bid;
            this.bidSize = bidSize;
            this.ask = ask;
            this.askSize = askSize;
        }

        public DateTime DateTime { get { return dateTime; } set { dateTime = value; } }
        public double Bid { get { return bid; } set { bid = value; } }
        public int BidSize { get { return bidSize; } set { bidSize = value; } }
        public double Ask { get { return ask; } set { ask = value; } }
        public int AskSize { get { return askSize; } set { askSize = value; } }
        public string Symbol { get { return symbol; } set { symbol = value; } }

        /// <summary>
        /// Takes the time, prices and sizes of a newer quote of the same symbol.
        /// </summary>
        public void Update(Quote quote)
        {
            dateTime = quote.dateTime;
            bid = quote.bid;
            bidSize = quote.bidSize;
            ask = quote.ask;
            askSize = quote.askSize;
        }
    }
}

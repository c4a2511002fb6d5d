/*
 * Reads a symbol's historical ticks into nested lists, with each Trade reading its own fields from
 * the same stream.
 */
using System.Collections.Generic;
using Alvero.Serialization.Fast;

namespace Alvero.Trader.Data
{
    /// <summary>
    /// A historical tick file of one symbol: its trades in lists, oldest first.
    /// </summary>
    public class TradeHistoryUpdate
    {
        private string symbol;
        private List<TradeHistoryList> tradeList;

        public string Symbol { get { return symbol; } set { symbol = value; } }

        public List<TradeHistoryList> TradeList
        {
            // Created on first access, so callers can add lists without checking for null.
            get { if (tradeList == null) { tradeList = new List<TradeHistoryList>(); } return tradeList; }
            set { tradeList = value; }
        }

        public void Read(SerializationReader sr)
        {
            symbol = sr.ReadStringDirect();
            // The stream holds the symbol, the number of lists, then for each list its trade count
            // followed by that many trades; a count of 0 yields an empty list.
            int count = sr.ReadOptimizedInt32();
            // Replaces any lists the object held before, using the count as capacity.
            tradeList = new List<TradeHistoryList>(count);
            for (int i = 0; i < count; i++)
            {
                TradeHistoryList tl = new TradeHistoryList();
                int trades = sr.ReadOptimizedInt32();
                for (int j = 0; j < trades; j++)
                {
                    Trade trade = new Trade();
                    trade.Read(sr);
                    tl.Trades.Add(trade);
                }
                tradeList.Add(tl);
            }
        }
    }

    /// <summary>
    /// One list of trades in a historical tick file.
    /// </summary>
    public class TradeHistoryList
    {
        private List<Trade> trades;

        public List<Trade> Trades
        {
            get { if (trades == null) { trades = new List<Trade>(); } return trades; }
            set { trades = value; }
        }
    }
}

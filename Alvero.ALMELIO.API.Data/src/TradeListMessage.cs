/*
 * Wraps one trade list and hands both directions of serialization to it.
 */
using Alvero.Serialization.Fast;
using Alvero.Trader.Data;

namespace Alvero.ALMELIO.API.Data
{
    public class TradeListMessage : IMessage
    {
        private TradeList trades;

        public TradeListMessage(TradeList trades)
        {
            this.trades = trades;
        }

        public TradeListMessage()
        {
        }

        public TradeList Trades
        {
            get { return trades; }
            set { trades = value; }
        }

        #region IMessage Members

        public void Write(SerializationWriter sw)
        {
            trades.Write(sw);
        }

        public void Read(SerializationReader sr)
        {
            trades = new TradeList();
            // Any exception from the list's Read is caught and dropped, so this Read returns
            // normally with whatever the list had filled.
            try
            {
                trades.Read(sr);
            }
            catch
            {
            }
        }

        #endregion

        public override string ToString()
        {
            // Requires trades to be set, through the constructor, the property or a prior Read.
            return "Todays trades for " + trades.Symbol + ":" + trades.Trades.Count;
        }
    }
}

/*
 * Pairs a symbol with one trade. Write emits the symbol as a direct string and then the trade's
 * own fields, and Read restores them in that order into a new Trade.
 */
using Alvero.Serialization.Fast;
using Alvero.Trader.Data;

namespace Alvero.ALMELIO.API.Data
{
    public class TradeMessage : IMessage
    {
        private string symbol;
        /// <summary>
        /// Not part of the serialized form, so after Read it keeps its prior value, which is 0 on a
        /// new instance.
        /// </summary>
        private byte decimalPlaces;
        private Trade trade;

        public TradeMessage(string symbol, Trade trade)
        {
            this.symbol = symbol;
            this.trade = trade;
        }

        public TradeMessage()
        {
        }

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        public byte DecimalPlaces
        {
            get { return decimalPlaces; }
            set { decimalPlaces = value; }
        }

        public Trade Trade
        {
            get { return trade; }
            set { trade = value; }
        }

        #region IMessage Members

        public void Write(SerializationWriter sw)
        {
            sw.WriteStringDirect(symbol);
            // Requires trade to be set first, through the constructor or the property.
            trade.Write(sw);
        }

        public void Read(SerializationReader sr)
        {
            symbol = sr.ReadStringDirect();
            trade = new Trade();
            trade.Read(sr);
        }

        #endregion

        public override string ToString()
        {
            return symbol + " " + trade.ToString();
        }
    }
}

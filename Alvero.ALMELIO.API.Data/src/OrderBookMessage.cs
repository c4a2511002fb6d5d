/*
 * Sends a symbol string and then the OrderBook's own serialization. Read follows the same order
 * and builds a new OrderBook before filling it, so Write and Read must keep the same order.
 */
using Alvero.Serialization.Fast;
using Alvero.Trader.Data;

namespace Alvero.ALMELIO.API.Data
{
    public class OrderBookMessage : IMessage
    {
        #region members

        private string symbol;
        private OrderBook orderBook;
        #endregion

        #region IMessage

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        public OrderBook OrderBook
        {
            get { return orderBook; }
            set { orderBook = value; }
        }

        public void Write(SerializationWriter sw)
        {
            sw.WriteStringDirect(symbol);
            // OrderBook must be set before Write.
            orderBook.Write(sw);
        }

        public void Read(SerializationReader sr)
        {
            symbol = sr.ReadStringDirect();
            orderBook = new OrderBook();
            orderBook.Read(sr);
        }

        #endregion
    }
}

using Alvero.Serialization.Fast;

namespace Alvero.Trader.Data
{
    /// <summary>
    /// The price at which an auction would uncross, published for a symbol during the auction.
    /// </summary>
    public class UncrossingPrice
    {
        private string symbol;
        private decimal price;

        public string Symbol { get { return symbol; } set { symbol = value; } }
        public decimal Price { get { return price; } set { price = value; } }

        public void Write(SerializationWriter sw)
        {
            sw.WriteStringDirect(symbol);
            sw.WriteOptimized(price);
        }

        public void Read(SerializationReader sr)
        {
            symbol = sr.ReadStringDirect();
            price = sr.ReadOptimizedDecimal();
        }

        public override string ToString()
        {
            return string.Format("Uncrossing {0} Price {1}", symbol, price);
        }
    }
}

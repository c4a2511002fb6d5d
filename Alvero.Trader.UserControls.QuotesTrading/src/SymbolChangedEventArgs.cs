using System;

namespace Alvero.Trader.UserControls.QuotesTrading
{
    /// <summary>
    /// The symbol a grid row or panel switched to, with its price at that moment.
    /// </summary>
    public class SymbolChangedEventArgs : EventArgs
    {
        private string symbol;
        private double price;

        public SymbolChangedEventArgs(string symbol, double price)
        {
            this.symbol = symbol;
            this.price = price;
        }

        public string Symbol
        {
            get { return symbol; }
        }

        public double Price
        {
            get { return price; }
        }
    }
}

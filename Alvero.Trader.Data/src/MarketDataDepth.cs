/*
 * Holds one row of a market depth view for a symbol: a buy side and a sell side, each with a
 * source, price and quantity, plus a position value. It is a plain mutable container with no
 * checks, so callers set and read each side on its own.
 */
using System.Xml.Serialization;
using Alvero.Serialization;
using System.Security;

namespace Alvero.Trader.Data 
{	
	public class MarketDataDepth
	{
		private string symbol;
		/// <summary>
		/// Sources start as empty strings and prices and quantities as zero, so an unset side reads
		/// as empty rather than null; symbol has no default and stays null until set.
		/// </summary>
		private string buysource = "";
		private double buyprice = 0;
		private int buyquantity = 0;
		private string sellsource = "";
		private double sellprice = 0;
		private int sellquantity = 0;
		private int position = 0;
		
        public string Symbol
		{
			get { return symbol; }
			set { symbol = value; }
		}
        public string BuySource
        {
            get { return buysource; }
            set { buysource = value; }
        }
        public double BuyPrice
        {
            get { return buyprice; }
            set { buyprice = value; }
        }
		public int BuyQuantity
        {
            get { return buyquantity; }
            set { buyquantity = value; }
        }
        public string SellSource
        {
            get { return sellsource; }
            set { sellsource = value; }
        }
        public double SellPrice
        {
            get { return sellprice; }
            set { sellprice = value; }
        }
		public int SellQuantity
        {
            get { return sellquantity; }
            set { sellquantity = value; }
        }	
        public int Position
        {
            get { return position; }
            set { position = value; }
        }		
	}
}

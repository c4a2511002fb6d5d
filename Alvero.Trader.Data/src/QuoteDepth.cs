/*
 * Holds one entry of quote depth for an instrument, pairing a buy side with a sell side: member,
 * price and quantity for each. The properties read and write the fields directly with no checks,
 * so zero, negative or null values are stored as given.
 */
namespace Alvero.Trader.Data
{
    ///<summary >
    /// This class represents the quote depth for an equity/equiyt derivative instrument. 
    ///</summary>
    public class QuoteDepth
    {
        /// <summary>
        /// Member fields hold text and stay null until set.
        /// </summary>
        private string buymember;        
        private double buyprice;
        private int buyquantity;        
        private string sellmember;
        private double sellprice;        
        private int sellquantity;

        public string BuyMember
        {
            get { return buymember; }
            set { buymember = value; }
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
        public string SellMember
        {
            get { return sellmember; }
            set { sellmember = value; }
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
    }
}

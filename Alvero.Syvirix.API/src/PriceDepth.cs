/*
 * Plain data holder for one price level of a depth view. It pairs a buy side and a sell side, each
 * with its own member, price, quantity, member id and phantom flag, and it has no logic.
 */
namespace Alvero.Syvirix.API
{
    public class PriceDepth
    {
        public bool IsBuySidePhantom { get; set; }
        public bool IsSellSidePhantom { get; set; }

        /// <summary>
        /// Numeric ids sit beside the member strings, and nothing here keeps the two in step.
        /// </summary>
        public int BuyMemberId { get; set; }
        public int SellMemberId { get; set; }

        private string buymember;

        private double buyprice;

        private int buyquantity;

        private string sellmember;

        private double sellprice;

        private int sellquantity;

        public string BuyMember { get { return buymember; } set { buymember = value; } }

        public double BuyPrice { get { return buyprice; } set { buyprice = value; } }

        public int BuyQuantity { get { return buyquantity; } set { buyquantity = value; } }

        public string SellMember { get { return sellmember; } set { sellmember = value; } }

        public double SellPrice { get { return sellprice; } set { sellprice = value; } }

        public int SellQuantity { get { return sellquantity; } set { sellquantity = value; } }
    }
}

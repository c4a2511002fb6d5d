/*
 * Serializable record of a deal assignment: quantity, price, the DealSeq and NewSeq sequence
 * numbers, and principle, dealer, sub-account and exchange reference strings.
 */
using System;
namespace Ralmedex.Telnedor{
    /// <summary>
	/// Summary description for AssignDeal.
	/// </summary>
    [Serializable] 
    public class AssignDeal
	{
		public int Qty;
        public long DealSeq;
		public string Principle;
		public string Dealer;
		public long NewSeq;
        public string ExchangeRef;
        public string SubAccount;
        public double Price;
    }
}

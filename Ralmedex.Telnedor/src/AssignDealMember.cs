/*
 * Serializable flat record of a deal with both a Member and a NewMember field, alongside contract,
 * side char, quantity, price, volatility, time, sequence number, and dealer, principle and
 * sub-account strings.
 */
using System;
namespace Ralmedex.Telnedor{
	/// <summary>
	/// Summary description for AssignDealMember.
	/// </summary>
	[Serializable] public class AssignDealMember
	{
		public string Contract;
		public char BuySell;
		public int Qty;
		public double Price;
		public string Member;
		public string NewMember;
        public string RefCode;
        public DateTime Time;
        public string Dealer;
        public string Principle;
        public char Dtype;
        public double Volatility;
        public Int32 DealSeq;
        public string FaxNum;
        public short ShtLine;
        public string SubAccount;
    }
}

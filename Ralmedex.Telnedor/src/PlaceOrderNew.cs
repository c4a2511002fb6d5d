/*
 * Serializable order request with the same contract, quantity, side, price, bid type, account and
 * reference fields as PlaceOrder, but with no volatility, dealer routing, comparison or IsComplete
 * check; each property only stores its field.
 */
using System;
namespace Ralmedex.Telnedor{
	/// <summary>
	/// Summary description for PlaceOrderNew.
	/// </summary>
	[Serializable] public class PlaceOrderNew : ContractBase
	{
		private int _Qty;
		private Char _BS;
		private float _Price;
		private Char _BidType;
		private string _SYVIRIXCode;
		private string _ReferenceCode;

		public int Qty
		{
			set{ _Qty = value;}
			get{ return _Qty ;}

		}
		
		public char BS
		{
			set{ _BS = value;}
			get{ return _BS ;}

		}

		public float Price
		{
			set{ _Price = value;}
			get{ return _Price ;}

		}
		
		public char BidType
		{
			set{ _BidType = value;}
			get{ return _BidType ;}

		}

		public string SYVIRIXCode
		{
			set{ _SYVIRIXCode = value;}
			get{ return _SYVIRIXCode ;}

		}
		
		public string ReferenceCode
		{
			set{ _ReferenceCode = value;}
			get{ return _ReferenceCode ;}

		}

		
	}


}

/*
 * Serializable order request for one contract, carrying side, quantity, price, volatility, bid
 * type, account code, reference code, current and previous dealers and a routed-to-dealer flag.
 * IsComplete returns a message for the first missing field, or an empty string when every check
 * passes, and CompareTo orders requests by ReferenceCode.
 */
using System;


namespace Ralmedex.Telnedor{

	/// <summary>
	/// Summary description for PlaceOrder.
	/// </summary>
	[Serializable] public class PlaceOrder : ContractBase, IComparable
	{
		private int _Qty = 0;
		private Char _BS;
		private float _Price = 0F;
		private float _Volatility = 0F;
		private Char _BidType;
		private string _SYVIRIXCode = null;
		private string _ReferenceCode = null;
		private TelnedorDealer _Dealer;
		private TelnedorDealer _PreviousDealer;
		private bool _HasBeenRoutedToDealer=false;

		public bool HasBeenRoutedToDealer
		{
			set{ _HasBeenRoutedToDealer = value;}
			get{ return _HasBeenRoutedToDealer ;}

		}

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
		
		public float Volatility
		{
			set{ _Volatility = value;}
			get{ return _Volatility ;}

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

		public TelnedorDealer Dealer
		{
			set{ _Dealer = value;}
			get{ return _Dealer ;}
		}

		public TelnedorDealer PreviousDealer
		{
			set{ _PreviousDealer = value;}
			get{ return _PreviousDealer ;}

		}
		public string ReferenceCode
		{
			set{ _ReferenceCode = value;}
			get{ return _ReferenceCode ;}

		}

		/// <summary>
		/// Culture-sensitive comparison of ReferenceCode; a null ReferenceCode on this order throws
		/// NullReferenceException, and a non-PlaceOrder argument throws InvalidCastException.
		/// </summary>
		public int CompareTo(object obj){
			PlaceOrder oso2 = (PlaceOrder) obj;
			return ReferenceCode.CompareTo(oso2.ReferenceCode);
		}


		public string IsComplete
		{
			get
			{
				// Checks run in a fixed order and stop at the first failure: with no contract and
				// Qty 0, only the contract message comes back. Only zero quantity is rejected, so
				// negative values pass, and Price is not checked.
				if (mOM.IsStringEmpty(Contract))
					return "You must select a contract!";

				if (this._Qty == 0)
					return "Quantity can not be zero!";

				// A char's ToString is never empty, so an unset BS ('\0') is tested directly.
				// The same holds for BidType below.
				if (this._BS == '\0' || mOM.IsStringEmpty((string) this._BS.ToString()))
					return "Buy/Sell can not be empty!";

				if (mOM.IsStringEmpty(this._SYVIRIXCode))
					return "You must select an account!";

				if (this._BidType == '\0' || mOM.IsStringEmpty(this._BidType.ToString()))
					return "You must select a bid type!";

				return "";
			}
		}

		
	}
}

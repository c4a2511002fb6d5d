/*
 * Serializable order with quantity, side, price, account and reference codes, a dealer and a
 * routed flag, plus public Contract, Seq, Stock, StockPrice and Time fields. It does not derive
 * from ContractBase, so its contract is this plain string field.
 */
using System;
namespace Ralmedex.Telnedor{
	/// <summary>
	/// Summary description for SSFOrder.
	/// </summary>
	[Serializable] public class SSFOrder : IComparable
	{
		private int _Qty;
		private Char _BS;
		private float _Price;
		private string _SYVIRIXCode;
		private string _ReferenceCode;
		private TelnedorDealer _Dealer;
		private bool _HasBeenRoutedToDealer=false;
		public string Contract;
		public int Seq;
		public string Stock;
		public float StockPrice;
		public string Time;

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
		

		
		public string SYVIRIXCode
		{
			set{ _SYVIRIXCode = value;}
			get{ return _SYVIRIXCode ;}

		}
		public String ReferenceCode
		{
			set{ _ReferenceCode = value;}
			get{ return _ReferenceCode ;}

		}

		public TelnedorDealer Dealer
		{
			set{ _Dealer = value;}
			get{ return _Dealer ;}
		}

		/// <summary>
		/// Culture-sensitive comparison of ReferenceCode; a null ReferenceCode on this order throws
		/// NullReferenceException, and a non-SSFOrder argument throws InvalidCastException.
		/// </summary>
		public int CompareTo(object obj)
		{
			SSFOrder oso2 = (SSFOrder) obj;
			return ReferenceCode.CompareTo(oso2.ReferenceCode);
		}

		
	}


}

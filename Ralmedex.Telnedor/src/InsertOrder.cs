/*
 * Serializable order-entry request holding a symbol, an Exchange, price, quantity, a BuySell side,
 * an OrderType, an account and an order id. Every property only stores and returns its field, so
 * zero or negative quantities and null strings are kept exactly as given; the quantity is exposed
 * as Quantity over the _qty field.
 */
using System;


namespace Ralmedex.Telnedor{

	/// <summary>
	/// Summary description for InsertOrder.
	/// </summary>
	[Serializable] 
	public class InsertOrder
	{
		private string _symbol;
		private Exchange _exchange;
		private double _price;
		private int _qty;
		private BuySell _bs;
		private OrderType _ordertype;
		private string _account;
		private String _orderid;

		public string Symbol
		{
			set{ _symbol = value;}
			get{ return _symbol ;}

		}
		public Exchange Exchange
		{
			set{ _exchange = value;}
			get{ return _exchange ;}

		}
		public double Price
		{
			set{ _price = value;}
			get{ return _price ;}

		}
		public int Quantity
		{
			set{ _qty = value;}
			get{ return _qty ;}

		}
		public BuySell BuySell
		{
			set{ _bs = value;}
			get{ return _bs ;}

		}
		public OrderType OrderType
		{
			set{ _ordertype = value;}
			get{ return _ordertype ;}

		}
		public string Account
		{
			set{ _account = value;}
			get{ return _account ;}

		}

		public String OrderID
		{
			set{ _orderid = value;}
			get{ return _orderid ;}

		}

	}
}

/*
 * Serializable trade with contract, time, float price and volume behind plain properties.
 * CompareTo orders trades by TradeDateTime alone, so sorting a list of them gives chronological
 * order; it casts its argument, so a non-Trade object throws InvalidCastException.
 */
using System;

namespace Ralmedex.Telnedor
{
	/// <summary>
	/// Summary description for Trade.
	/// </summary>
	[Serializable]
	public class Trade:IComparable
	{
		private string _Contract;
		private DateTime _TradeDateTime;
		private float _Price;
		private int _Volume;

		public Trade()
		{}
		public string Contract
		{
			get
			{
				return _Contract;
			}

			set
			{
				_Contract = value;
			}
		}

		public DateTime TradeDateTime
		{
			get
			{
				return _TradeDateTime;
			}

			set
			{
				_TradeDateTime = value;
			}
		}

		public float Price
		{
			get
			{
				return _Price;
			}

			set
			{
				_Price = value;
			}
		}
		public int Volume
		{
			get
			{
				return _Volume;
			}

			set
			{
				_Volume = value;
			}
		}
		public int CompareTo(object obj) 
		{ 
			Trade item = (Trade)obj; 
			return this.TradeDateTime.CompareTo(item.TradeDateTime); 
		} 
	}
}

/*
 * Trades is a ReaderWriterList of Trade with a typed Add that returns its argument. TradeHistory
 * holds a time, a float price and a quantity and compares by Time, and TradeHistoryList is an
 * ArrayList tagged with a Symbol, so sorting one that holds TradeHistory entries orders them by
 * Time.
 */
using System;
using Bamboo.Prevalence.Collections;
using System.Collections;
using Microsoft.VisualBasic;
using Bamboo.Prevalence;


namespace Ralmedex.Telnedor
{
	/// <summary>
	/// Summary description for Trades.
	/// </summary>
	[Serializable]
	public class Trades : ReaderWriterList
	{			
		public Trades():base()
		{
		}
		public Trade Add(Trade value)
		{
			base.Add(value);
			return value;
		}
	}

	[Serializable]
	public class TradeHistory:IComparable 
	{
		public DateTime Time;
		public float Price;
		public int Qty;

		public TradeHistory()
		{}

		public int CompareTo(object obj) 
		{ 
			TradeHistory item = (TradeHistory)obj; 
			return this.Time.CompareTo(item.Time); 
		} 
	}

	[Serializable]
	public class TradeHistoryList : ArrayList
	{
		public string Symbol;

		public TradeHistoryList()
		{}
	}
}

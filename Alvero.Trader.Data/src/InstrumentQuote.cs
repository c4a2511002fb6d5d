/*
 * Holds one instrument's quote values (prices, quantities, time and depth) as plain settable
 * properties with no logic between them; only the depth list is created on first access.
 */
using System;
using System.Collections.Generic;

namespace Alvero.Trader.Data
{
	public class InstrumentQuote
	{
		private string symbol;
		private double last;
		private double high;
		private double low;
		private double open;
		private int volume;
		private double change;
		private DateTime time;

		private int openInterest;
		private double dY;
		private double eY;
		private double vWAP;

		private int lastQty;
		private double lastPrice;
		private double volatility;

		private int buyQty;
		private int sellQty;
		private double buyPrice;
		private double sellPrice;

		/// <summary>
		/// Created on first Depth access, so readers get an empty list rather than null unless null
		/// is assigned through the setter.
		/// </summary>
		private List<QuoteDepth> depth;

		public string Symbol
		{
			get { return symbol; }
			set { symbol = value;}
		}

		public double Last
		{
			get { return last; }
			set { last = value; }
		}

		public double High
		{
			get { return high; }
			set { high = value; }
		}

		public double Low
		{
			get { return low; }
			set { low = value; }
		}

		public double Open
		{
			get { return open; }
			set { open = value; }
		}

		public int Volume
		{
			get { return volume; }
			set { volume = value; }
		}

		public double Change
		{
			get { return change; }
			set { change = value; }
		}

		public DateTime Time
		{
			get { return time; }
			set { time = value; }
		}

		public int OpenInterest
		{
			get { return openInterest; }
			set { openInterest = value; }
		}

		public double DY
		{
			get { return dY; }
			set { dY = value; }
		}

		public double EY
		{
			get { return eY; }
			set { eY = value; }
		}

		public double VWAP
		{
			get { return vWAP; }
			set { vWAP = value; }
		}

		public int LastQty
		{
			get { return lastQty; }
			set { lastQty = value; }
		}

		public double LastPrice
		{
			get { return lastPrice; }
			set { lastPrice = value; }
		}

		public double Volatility
		{
			get { return volatility; }
			set { volatility = value; }
		}

		public int BuyQty
		{
			get { return buyQty; }
			set { buyQty = value; }
		}

		public int SellQty
		{
			get { return sellQty; }
			set { sellQty = value; }
		}

		public double BuyPrice
		{
			get { return buyPrice; }
			set { buyPrice = value; }
		}

		public double SellPrice
		{
			get { return sellPrice; }
			set { sellPrice = value; }
		}

		/// <summary>
		/// Lazily creates the list once and then returns that same instance, so callers add levels
		/// to the quote's own list.
		/// </summary>
		public List<QuoteDepth> Depth
		{
			get {
				if (depth == null)
				{
					depth = new List<QuoteDepth>();
				}
				return depth; }
			set { depth = value; }
		}

	}
}

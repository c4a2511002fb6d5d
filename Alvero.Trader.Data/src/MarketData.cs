/*
 * Holds one symbol's market snapshot: last price and time, high, low, volume, open interest,
 * change and a list of depth rows. Best prices and best quantities are not set by callers; their
 * getters work them out from the first depth row and cache the result in a field. With an empty
 * list those getters return whatever they last computed, which starts at 0. The depth list is
 * created on first access and has no setter, so callers fill the returned list in place.
 */
using System;
using System.Collections.Generic;
namespace Alvero.Trader.Data
{
	public class MarketData:Entity
	{
		private string      symbol;
		private double      lastprice;
		private DateTime    lasttime;
		private double      highprice;
		private double      lowprice;
		private int         volume;
		private int         openinterest;
		private double      change;
		/// <summary>
		/// Created only through the MarketDepth getter.
		/// </summary>
		private List<MarketDataDepth> marketdepth;

		/// <summary>
		/// Caches written only by the derived getters below.
		/// </summary>
		private int buyqty;
		private int sellqty;
		private double bestbuyprice;
		private double bestsellprice;
		private byte[] updatetime;

		public MarketData()
		{
		}

		public string Symbol
		{
			get
			{ 
				return symbol;
			}
			set
			{
				symbol = value;
			}
		}

		public double LastPrice
		{
			get
			{
				return lastprice;
			}
			
			set
			{
				lastprice = value;
			}
		}
		
		public DateTime LastTime
		{
			get
			{  
				return lasttime;
			}
			set
			{
				lasttime = value;
			}
		}
		
		public double HighPrice
		{
			get
			{
				return highprice;
			}
			
			set
			{
				highprice = value;
			}
		}
		
		public double LowPrice
		{
			get
			{
				return lowprice;
			}
			
			set
			{
				lowprice = value;
			}
			
		}
		
		public int Volume
		{
			get
			{
				return volume;
			}
			
			set
			{
				volume = value;
			}
			
		}
		public int OpenInterest
		{
			get
			{
				return openinterest;
			}
			
			set
			{
				openinterest = value;
			}
			
		}

		public double Change
		{
			get
			{
				return change;
			}
			
			set
			{
				change = value;
			}
		}
		
		public List<MarketDataDepth> MarketDepth
		{
			get
			{
				if( marketdepth == null)
				{
					marketdepth = new List<MarketDataDepth>();
				}
				
				return marketdepth;
			}
		}
		
		/// <summary>
		/// Sums buy quantity over every depth row priced at the first row's buy price. With an
		/// empty depth list the last cached value is returned.
		/// </summary>
		public int BuyQty
		{
			get
			{
				double bestbuy = 0.0;
				// The depth list is created through MarketDepth if needed.
				if( MarketDepth.Count > 0)
				{
					buyqty = marketdepth[0].BuyQuantity;
					bestbuy = marketdepth[0].BuyPrice;
				}
				// marketdepth is non-null here because the MarketDepth call above created it.
				for( int i = 0; i < marketdepth.Count; i++)
				{
					MarketDataDepth temp = marketdepth[i];
					
					if( i > 0)
					{
						// Rows anywhere in the list count if they match the first price. For
						// example, buy prices 10.05, 10.03, 10.05 with quantities 5, 7, 3 give 8.
						if( temp.BuyPrice == bestbuy)
							buyqty += temp.BuyQuantity;
					}
				}
				return buyqty;
			}
		}

		/// <summary>
		/// Same rule as BuyQty on the sell side: sums sell quantity at the first row's sell price,
		/// and an empty list returns the cached value.
		/// </summary>
		public int SellQty
		{
			get
			{
				double bestsell = 0.0;
				
				if( MarketDepth.Count > 0)
				{
					sellqty = marketdepth[0].SellQuantity;
					bestsell = marketdepth[0].SellPrice;
				}
				for( int i = 0; i < marketdepth.Count; i++)
				{
					MarketDataDepth temp = marketdepth[i];
					
					if( i > 0)
					{
						if( temp.SellPrice == bestsell)
							sellqty += temp.SellQuantity;
					}
				}
				return sellqty;
			}
		}
		
		/// <summary>
		/// Refreshed from the first depth row; with no rows the previous value stays.
		/// </summary>
		public double BestBuyPrice
		{
			get
			{

				if( MarketDepth.Count > 0)
				{
					bestbuyprice = marketdepth[0].BuyPrice;
				}
				
				return bestbuyprice;
			}
			
			
		}
		
		/// <summary>
		/// Sell-side twin of BestBuyPrice: the first row's sell price, or the previous value when
		/// there are no rows.
		/// </summary>
		public double BestSellPrice
		{
			get
			{

				if( MarketDepth.Count > 0)
				{
					bestsellprice = marketdepth[0].SellPrice;
				}
				
				return bestsellprice;
			}
			
			
		}

		public byte[] UpdateTime
		{
			get
			{
				return updatetime;
			}
			set
			{
				updatetime=value;
			}
		}
	}
}

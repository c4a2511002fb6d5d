/*
 * Keeps buy and sell price levels and moves them to and from two binary formats. Buy levels are
 * sent as the first price followed by drops from each level to the next, sell levels as the first
 * price followed by rises. The first sell price may be stored relative to the best bid, chosen by
 * a flag. Read methods add decoded levels to the current lists and stamp each with the current
 * time. MarketDataDepth merges the two sides row by row for display.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Alvero.Serialization.Fast;

namespace Alvero.Trader.Data
{
	public class OrderBook
	{
		/// <summary>
		/// Sets the scale factor used only by the integer format; 2 places means prices are
		/// multiplied by 100.
		/// </summary>
		private byte decimalPlaces;
		private List<MarketDepth> buyBook;
		private List<MarketDepth> sellBook ;
		
		private List<MarketDataDepth> marketdepth;

		public byte DecimalPlaces {get{return decimalPlaces;}set{decimalPlaces = value;}}
		
		/// <summary>
		/// Both lists start empty, and the getters recreate one if it is later set to null.
		/// </summary>
		public OrderBook()
		{
			this.buyBook = new List<MarketDepth>();
			this.sellBook = new List<MarketDepth>();
		}
	
		public List<MarketDepth> BuyBook 
		{
			get 
			{
				if (buyBook == null)
				{
					buyBook = new List<MarketDepth>() ;
				}
				return buyBook;
			}
			set {buyBook  = value;}
		}

		public List<MarketDepth> SellBook 
		{
			get {

				if (sellBook == null)
				{
					sellBook = new List<MarketDepth>() ;
				}
				return sellBook;

			}
			set {sellBook  = value;}
		}

		/// <summary>
		/// Returns one list reused across calls: each get clears it and rebuilds it, so an earlier
		/// returned reference changes too. Row i holds buy level i and sell level i.
		/// </summary>
		public List<MarketDataDepth> MarketDataDepth
		{
			get
			{
				
				if ( marketdepth == null)
				{
					marketdepth = new List<MarketDataDepth>();
				}
				
				marketdepth.Clear();
				
				for( int i = 0; i < buyBook.Count; i++)
				{
					MarketDepth temp = buyBook[i];
					MarketDataDepth md = new MarketDataDepth();
					md.BuyPrice = temp.Price;
					md.BuyQuantity = temp.Size;
					md.BuySource = temp.Source;
					md.Position = i;
					marketdepth.Add(md);
				}
				
				// Sell level i fills row i if a buy level made it, else adds a new row. With 3
				// buys and 2 sells, rows 0 and 1 carry both sides and row 2 only the buy.
				for(int i = 0; i< sellBook.Count; i++)
				{
					MarketDepth temp = sellBook[i];
					
					MarketDataDepth md;
					bool create = false;

					if(marketdepth.Count<i+1)
					{
						md = new MarketDataDepth();
						create = true;
					}
					else
					{
						md = marketdepth[i];
						if( md == null)
						{
							md = new MarketDataDepth();
							marketdepth[i] = md; 
						}
					}
					
					md.SellPrice = temp.Price;
					md.SellQuantity = temp.Size;
					md.SellSource = temp.Source;
					md.Position = i;
					if( create)
					{
						marketdepth.Add(md);
					}
				}
					
				
				return marketdepth;
			}
		}

		/// <summary>
		/// Layout: buy count, then for each level a price value and a size; then sell count, and
		/// the same per level, with a flag before the first sell price.
		/// </summary>
		public void Write(BinaryWriter sw)
		{
			sw.Write(this.BuyBook.Count);
			
			double book = 0;
			
			int factor = 1;
			if (decimalPlaces>0)
			{
				factor = (int)Math.Pow(10,decimalPlaces);
			}
			
			for(int i = 0; i< this.BuyBook.Count; i++)
			{
				if ( i == 0)
				{
					book = Math.Round(this.BuyBook[i].Price * factor);
					sw.Write((int)(book));
				}
				else
				{
					// Sends how far each buy level sits below the one before it. With 2 places,
					// 10.05 then 10.03 are sent as 1005 and 2.
					sw.Write((int)Math.Round(this.BuyBook[i-1].Price * factor - this.BuyBook[i].Price * factor));
				}
				sw.Write((int)this.BuyBook[i].Size);
				
			}
			
			sw.Write(this.SellBook.Count);

			for(int i = 0; i< this.SellBook.Count; i++)
			{
				if ( i == 0)
				{
					// An ask above the best bid is sent as its distance from the bid behind a true
					// flag, otherwise as an absolute price behind false. With an empty buy book
					// the bid base is 0.
					if (this.SellBook[i].Price * factor> book)
					{
						sw.Write(true);
						sw.Write((int)Math.Round(this.SellBook[i].Price * factor - book));
					}
					else
					{
						sw.Write(false);
						sw.Write((int)Math.Round(this.SellBook[i].Price * factor));
					}
				}
				else
				{
					// Later sell levels are sent as the rise from the previous level.
					sw.Write((int)Math.Round(this.SellBook[i].Price * factor - this.SellBook[i-1].Price *factor));
				}
				sw.Write((int)this.SellBook[i].Size);
			}
		}

		/// <summary>
		/// Decodes Write's layout using this book's own decimal places, which must equal those used
		/// for writing.
		/// </summary>
		public void Read(BinaryReader sr)
		{
			int bookcount = sr.ReadInt32();
			double pricebook = 0.0;
			double pricediff = 0.0;
			
			int factor = 1;
			if (decimalPlaces>0)
			{
				factor = (int)Math.Pow(10,decimalPlaces);
			}
			
			for(int i = 0;i<bookcount;i++ )
			{
				if ( i == 0)
				{
					pricebook = (double)((double)sr.ReadInt32()/factor);
					this.BuyBook.Add(new MarketDepth(DateTime.Now,0,Side.Buy,pricebook,sr.ReadInt32()));
				}
				else
				{
					// The drops add up, so level i's price is the first bid minus the sum of drops
					// so far: 1005 then 2 give 10.05 and 10.03.
					pricediff += (double)sr.ReadInt32()/factor;
					this.BuyBook.Add(new MarketDepth(DateTime.Now,0,Side.Buy,pricebook- pricediff , sr.ReadInt32()));
				}
			}

			int sellbookcount =  sr.ReadInt32() ;
			double sellprice = 0.0;
			double sellpricediff = 0.0;
			for(int i = 0;i<sellbookcount;i++ )
			{
				if ( i == 0)
				{
					// The flag says whether the first ask was stored relative to the first bid
					// read above.
					bool gtr = sr.ReadBoolean();
					if( gtr)
						sellprice = (double)sr.ReadInt32() /factor +pricebook;
						
					else
						sellprice = (double)sr.ReadInt32() /factor;
					this.SellBook.Add(new MarketDepth(DateTime.Now,0,Side.Sell,sellprice , sr.ReadInt32()));
				}
				else
				{
					// Rises add up from the first ask, mirroring the buy side.
					sellpricediff += (double)sr.ReadInt32() /factor;
					this.SellBook.Add(new MarketDepth(DateTime.Now,0,Side.Sell,sellprice + sellpricediff , sr.ReadInt32()));
				}
			}
		}
		
		/// <summary>
		/// Same layout as the integer Write but with unscaled decimal values, so decimal places
		/// play no part.
		/// </summary>
		public void Write(SerializationWriter sw)
		{
			sw.WriteOptimized(this.BuyBook.Count);
		
			double book = 0;

			for(int i = 0; i< this.BuyBook.Count; i++)
			{
				if ( i == 0)
				{
					book = this.BuyBook[i].Price;
					sw.WriteOptimized((decimal)book);
				}
				else
				{
					sw.WriteOptimized((decimal)(this.BuyBook[i-1].Price - this.BuyBook[i].Price));
				}
				sw.WriteOptimized((int)this.BuyBook[i].Size);
			
			}

			sw.WriteOptimized(this.SellBook.Count);
			for(int i = 0; i< this.SellBook.Count; i++)
			{
				if ( i == 0)
				{
					if (this.SellBook[i].Price> book)
					{
						((BinaryWriter)sw).Write(true);
						sw.WriteOptimized((decimal)(this.SellBook[i].Price - book));
					}
					else
					{
						((BinaryWriter)sw).Write(false);
						sw.WriteOptimized((decimal)this.SellBook[i].Price);
					}
				}
				else
				{
					sw.WriteOptimized((decimal)(this.SellBook[i].Price - this.SellBook[i-1].Price));
				}
				sw.WriteOptimized((int)this.SellBook[i].Size);
			}
		}

		/// <summary>
		/// Decodes the fast layout in Write's order, adding levels to the current lists.
		/// </summary>
		public void Read(SerializationReader sr)
		{
			
			int bookcount = sr.ReadOptimizedInt32() ;
			double pricebook = 0.0;
			double pricediff = 0.0;
			
			for(int i = 0;i<bookcount;i++ )
			{
				if ( i == 0)
				{
					pricebook = (double) sr.ReadOptimizedDecimal();
					this.BuyBook.Add(new MarketDepth(DateTime.Now,0,Side.Buy,pricebook,sr.ReadOptimizedInt32()));
				}
				else
				{
					pricediff += (double) sr.ReadOptimizedDecimal()  ;
					this.BuyBook.Add(new MarketDepth(DateTime.Now,0,Side.Buy,pricebook- pricediff , sr.ReadOptimizedInt32()));
				}
			}

			int sellbookcount =  sr.ReadOptimizedInt32() ;

			double sellprice = 0;
			double sellpricediff = 0;
			for(int i = 0;i<sellbookcount;i++ )
			{
				if ( i == 0)
				{
					// Reads the flag through the base BinaryReader to match how it was written.
					if ( ((BinaryReader)sr).ReadBoolean() ) 
					{
						sellprice =  (double) sr.ReadOptimizedDecimal()  + pricebook;
					}
					else
					{
						sellprice = (double) sr.ReadOptimizedDecimal() ;
					}
					this.SellBook.Add(new MarketDepth(DateTime.Now,0,Side.Sell,sellprice,sr.ReadOptimizedInt32()));
				}
				else
				{
					sellpricediff += (double) sr.ReadOptimizedDecimal();
					this.SellBook.Add(new MarketDepth(DateTime.Now,0,Side.Sell,sellprice+sellpricediff, sr.ReadOptimizedInt32()));
				}
			}
		}
		
	}
}

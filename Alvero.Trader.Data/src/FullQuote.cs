/*
 * Holds one instrument's full market snapshot (daily bar, last trade, order book, top-of-book
 * quote and derived change figures) and moves it to and from two binary formats. Both Write
 * methods send the symbol, then the bar with prices as offsets from the bar's low, then the last
 * trade, previous close, VWAP and finally the order book. Each Read takes fields back in exactly
 * that order, rebuilds absolute prices by adding the low, derives change from trade price and
 * previous close, and sets the bid and ask from the first book levels. Clone runs the
 * fast-serialization pair through a memory stream.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using Alvero.Serialization.Fast;

namespace Alvero.Trader.Data
{
	public class FullQuote:Entity
	{
		/// <summary>
		/// Properties create these objects on first access, while Write, Read and ToString
		/// sometimes use the fields directly after an earlier property call has created them.
		/// </summary>
		private Instrument instrument;
		private	Daily bar;
		private OrderBook orderBook ;
		private Quote quote ;
		private Trade trade ;
		private double previousClose;
		private double change ;
		private double percentchange ;
		private double vwap ;
		private int sequence = 0;
		private bool hasTraded;
		private bool hasOpenInterest;

		private bool hasOrderBookSources;

		public Instrument Instrument
		{
			get
			{
				if (instrument == null)
				{
					instrument = new Instrument();
				}
				return instrument;
			}
			set {instrument = value;}
		}
		
		public Daily Bar
		{
			get
			{
				if (bar == null)
				{
					bar = new Daily();
				}
				return bar;
			}
			set {bar = value;}
		}

		public OrderBook OrderBook
		{
			get
			{
				if (orderBook == null)
				{
					orderBook = new OrderBook();
				}
				return orderBook;
			}
			set { orderBook = value;}
		}
	
		public Quote Quote
		{
			get 
			{
				if (quote == null)
				{
					quote = new Quote();
				}
				return quote;
			}
			set {quote = value;}
		}

	
		
		public Trade LastTrade
		{
			get
			{
				if ( trade == null)
				{
					trade = new Trade();
				}
				return trade;
			}
			set {trade = value;}
		}

	
		public double PreviousClose
		{
			get
			{
				return previousClose;
			}
			set {previousClose = value;}
		}
		
		public double Change
		{
			get {return change;}
			set {change = value;}
		}
		
		public double PercentChange
		{
			get 
			{
				// The getter derives the ratio from change and previous close rather than
				// returning the stored field, e.g. change 2 and previous close 50 give 0.04; a
				// zero previous close gives 0.0 instead of a division by zero.
				if (previousClose!=0)
					return change/previousClose;
				else
					return 0.0;
			}
			set {percentchange = value;}
		}
		
		public double VWAP
		{
			get {return vwap; }
			set {vwap = value;}
		}

		public bool HasTraded
		{
			get {return hasTraded;}
			set {hasTraded = value;}
		}

		public bool HasOpenInterest
		{
			get {return hasOpenInterest;}
			set {hasOpenInterest = value;}
		}

		public bool HasOrderBookSources
		{
			get {return hasOrderBookSources;}
			set {hasOrderBookSources = value;}
		}

		public int Sequence
		{
			get {return sequence;}
			set {sequence = value;}
		}
	
		public override string ToString()
		{
			return  "Quote:" +
				string.Format("{0} Change {1} Open {2} " ,instrument.Symbol, change, bar.Open ) +
				"Trade:" + LastTrade.ToString()   ;
		}

		/// <summary>
		/// Copies by writing this quote with the fast writer, rewinding the same stream and reading
		/// it into a new instance, so the copy gets only what that format carries.
		/// </summary>
		public FullQuote Clone()
		{
			FullQuote quote = null;
			using(MemoryStream stream = new MemoryStream())
			{
				using(SerializationWriter writer = new SerializationWriter(stream, false))
				{
					this.Write(writer);
					stream.Position = 0;
					quote = new FullQuote();
					// Must be set before Read, because the reading quote's own flag decides
					// whether an open-interest value is read from the stream.
					quote.hasOpenInterest = this.hasOpenInterest;
					using(SerializationReader reader = new SerializationReader(stream, false))
					{
						quote.Read(reader);
					}
				}
			}
			return quote;
		}

		/// <summary>
		/// Fixed-point layout: symbol, decimal places, then prices as scaled integers, most of them
		/// relative to the bar's low so they stay small.
		/// </summary>
		public void Write(BinaryWriter sw)
		{
			sw.Write(this.Instrument.Symbol);

			byte decimalPlaces = instrument.DecimalPlaces;
			sw.Write(decimalPlaces);
			// The order book scales its prices by its own decimal places, so this keeps book and
			// quote on the same factor.
			this.OrderBook.DecimalPlaces = decimalPlaces;	
			
			int factor = 1;
			if (decimalPlaces>0)
			{
				// Scale factor, e.g. 2 decimal places gives 100, so 12.34 is sent as 1234. Each
				// scaled value is rounded to the nearest integer before the cast.
				factor = (int)Math.Pow(10,decimalPlaces);
			}

			if (this.bar == null)
			{
				this.bar = new Daily();
			}
			// Low is sent absolute; close, high and open follow as offsets. With 2 decimal places,
			// low 12.30 and close 12.34 are sent as 1230 and 4.
			sw.Write((int)Math.Round(this.bar.Low*factor));
			sw.Write((int)Math.Round((this.bar.Close - this.bar.Low)*factor));
			sw.Write((int)Math.Round((this.bar.High - this.bar.Low)*factor));
			// A zero open is replaced by the low on this object itself, so the write changes the
			// bar and the reader gets open equal to low.
			if ( this.bar.Open == 0) this.bar.Open = this.bar.Low;
			sw.Write((int)Math.Round((this.bar.Open - this.bar.Low)*factor));
			sw.Write(this.bar.Volume);

			// Goes through LastTrade, so a quote whose trade was never touched gets an empty
			// trade here.
			sw.Write((int)Math.Round((this.LastTrade.Price - this.bar.Low)*factor ));
			// The trade field is non-null here because the LastTrade call just above created it if
			// needed.
			sw.Write(this.trade.Size);
			sw.Write(this.trade.Time.Ticks);
			sw.Write((int)Math.Round(this.previousClose*factor));
			// A zero VWAP is sent as zero rather than as an offset, so the reader can tell "no
			// VWAP" apart from a value equal to the low.
			if (this.vwap!=0)
			{
				sw.Write((int)Math.Round((this.vwap - this.bar.Low)*factor));
			}
			else
			{
				sw.Write((int)Math.Round(this.vwap*factor));
			}
			// The book comes last; Read reads it last too and then derives the quote from it.
			OrderBook.Write(sw);
		}
		/// <summary>
		/// Reads fields in the order Write sends them; any change to one side's order or types must
		/// be made on the other.
		/// </summary>
		public void Read(BinaryReader sr)
		{
			{
				Instrument.Symbol = sr.ReadString();
				
				// Decimal places arrive before any price because they fix the divisor for every
				// scaled value that follows.
				instrument.DecimalPlaces = sr.ReadByte();
				byte decimalPlaces = instrument.DecimalPlaces;

				int factor = 1;
				if (decimalPlaces>0)
				{
					factor = (int)Math.Pow(10,decimalPlaces);
				}

				// Bar creates the bar if needed; the following lines then use the field directly.
				Bar.Low = ((double)sr.ReadInt32()) / factor;
				bar.Close = ((double)sr.ReadInt32()) / factor + bar.Low;
				bar.High = ((double)sr.ReadInt32()) / factor + bar.Low;
				bar.Open = ((double)sr.ReadInt32()) / factor + bar.Low;	
				bar.Volume = (int)sr.ReadInt32();

				LastTrade.Price = ((double)sr.ReadInt32()) / factor + bar.Low;
				trade.Size = (int) sr.ReadInt32();
				trade.Time = new DateTime(sr.ReadInt64());
				// The bar's date is taken from the last trade's time, not sent separately.
				bar.Date = trade.Time;
				previousClose = ((double)sr.ReadInt32()) / factor ;
				// Change figures are derived only when both prices are non-zero, otherwise earlier
				// values stay. Trade 51 and previous close 50 give change 1 and percent change
				// 0.02.
				if (trade.Price!=0 && previousClose != 0 )
				{
					change = trade.Price - previousClose;
					percentchange = trade.Price/previousClose - 1;
				}

				vwap = ((double)sr.ReadInt32()) / factor;
				// Mirrors Write: only a non-zero value was sent as an offset from the low.
				if ( vwap != 0 )
				{
					vwap += bar.Low;
				}

				OrderBook.Read(sr);
				// Bid comes from the first buy level, and its size adds every later level at the
				// same price. Levels 10.00×100, 10.00×50, 9.99×20 give bid 10.00 with size 150.
				if (orderBook.BuyBook.Count >0)
				{
						Quote.Bid = orderBook.BuyBook[0].Price;
						Quote.BidSize = orderBook.BuyBook[0].Size;
						for(int i = 0; i< orderBook.BuyBook.Count;i++)
						{
							MarketDepth mTemp = orderBook.BuyBook[i];
							if (i>0)
							{
								if (mTemp.Price == orderBook.BuyBook[0].Price)
								{
									Quote.BidSize += mTemp.Size;
								}
							}

						}
				}
					
				// Same rule for the ask: first sell level's price, with sizes of all levels at
				// that price added together.
				if (orderBook.SellBook.Count >0)
				{
						Quote.Ask = orderBook.SellBook[0].Price;
						Quote.AskSize = orderBook.SellBook[0].Size;
						for(int i = 0; i< orderBook.SellBook.Count;i++)
						{
							MarketDepth mTemp = orderBook.SellBook[i];
							if (i>0)
							{
								if (mTemp.Price == orderBook.SellBook[0].Price)
								{
									Quote.AskSize += mTemp.Size;
								}
							}

						}
				}
			}

		}

		/// <summary>
		/// Same field order as the integer format but with unscaled decimal values, so no decimal
		/// places are written and open interest can be added after the VWAP.
		/// </summary>
		public void Write(Alvero.Serialization.Fast.SerializationWriter sw)
		{
			sw.WriteStringDirect(this.Instrument.Symbol);

			if (this.bar == null)
			{
				this.bar = new Daily();
			}
			sw.WriteOptimized((decimal)this.bar.Low);

			sw.WriteOptimized((decimal)(this.bar.Close - this.bar.Low));
			sw.WriteOptimized((decimal)(this.bar.High - this.bar.Low));
			if ( this.bar.Open == 0) this.bar.Open = this.bar.Low;
			sw.WriteOptimized((decimal)(this.bar.Open - this.bar.Low));
			sw.WriteOptimized(this.bar.Volume);

			// Makes sure the trade exists before its fields are read directly below.
			if ( trade == null)
			{
				trade = new Trade();
			}
			sw.WriteOptimized((decimal)((this.trade.Price - this.bar.Low)));
			sw.WriteOptimized(this.trade.Size);
			sw.WriteOptimized(this.trade.Time);
			sw.WriteOptimized((decimal)(this.previousClose));
			if (this.vwap!=0)
			{
				sw.WriteOptimized((decimal)((this.vwap - this.bar.Low)));
			}
			else
			{
				sw.WriteOptimized((decimal)(this.vwap));
			}
			// Open interest is written only when the flag is set, and Read reads it only when the
			// reading quote has the flag set too.
			if (this.hasOpenInterest)
			{
				sw.WriteOptimized(this.bar.OpenInterest);
			}
			OrderBook.Write(sw);
		}

		/// <summary>
		/// Reads in the fast writer's order; with no decimal places in this stream, the
		/// instrument's decimal places are left untouched.
		/// </summary>
		public void Read(Alvero.Serialization.Fast.SerializationReader sr)
		{
			{
				Instrument.Symbol = sr.ReadStringDirect();

				Bar.Low = (double)sr.ReadOptimizedDecimal();
				bar.Close = (double)sr.ReadOptimizedDecimal() + bar.Low;
				bar.High = (double)sr.ReadOptimizedDecimal() + bar.Low;
				bar.Open = (double)sr.ReadOptimizedDecimal() + bar.Low;	
				bar.Volume = (int)sr.ReadOptimizedInt32();

				LastTrade.Price = (double)sr.ReadOptimizedDecimal() + bar.Low;
				trade.Size = (int) sr.ReadOptimizedInt32();
				trade.Time = sr.ReadOptimizedDateTime();
				bar.Date = trade.Time;
				previousClose = (double)sr.ReadOptimizedDecimal() ;
				if (trade.Price!=0 && previousClose != 0 )
				{
					change = trade.Price - previousClose;
					percentchange = trade.Price/previousClose - 1;
				}

				vwap = (double)sr.ReadOptimizedDecimal() ;
				if ( vwap != 0 )
				{
					vwap += bar.Low;
				}

				if (this.hasOpenInterest)
				{
					bar.OpenInterest = sr.ReadOptimizedInt32();
				}
				OrderBook.Read(sr);
				if (orderBook.BuyBook.Count >0)
				{
						Quote.Bid = orderBook.BuyBook[0].Price;
						Quote.BidSize = orderBook.BuyBook[0].Size;
						for(int i = 0; i< orderBook.BuyBook.Count;i++)
						{
							MarketDepth mTemp = orderBook.BuyBook[i];
							if (i>0)
							{
								if (mTemp.Price == orderBook.BuyBook[0].Price)
								{
									Quote.BidSize += mTemp.Size;
								}
							}

						}
				}
					
				if (orderBook.SellBook.Count >0)
				{
						Quote.Ask = orderBook.SellBook[0].Price;
						Quote.AskSize = orderBook.SellBook[0].Size;
						for(int i = 0; i< orderBook.SellBook.Count;i++)
						{
							MarketDepth mTemp = orderBook.SellBook[i];
							if (i>0)
							{
								if (mTemp.Price == orderBook.SellBook[0].Price)
								{
									Quote.AskSize += mTemp.Size;
								}
							}

						}
				}
			}

		}
	}
}

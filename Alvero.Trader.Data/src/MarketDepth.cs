/*
 * Represents one timestamped depth entry on one side of a book at a given position, with price,
 * size and an optional source. Every constructor except the parameterless one leads into the
 * six-argument one, and Clone goes through the copy constructor, so a clone carries all six
 * fields. CompareTo orders entries by price alone.
 */
using System;
using System.Xml.Serialization;
using Alvero.Serialization;

#pragma warning disable 0168
#pragma warning disable 0169
#pragma warning disable 0219
#pragma warning disable 0414

namespace Alvero.Trader.Data 
{	
	public class MarketDepth
	{
		public MarketDepth()
		{
		}
		public MarketDepth(MarketDepth marketDepth) : this(marketDepth.datetime, marketDepth.source, marketDepth.position, marketDepth.side, marketDepth.price, marketDepth.size)
		{
		}
		/// <summary>
		/// Source becomes an empty string here, matching the field default.
		/// </summary>
		public MarketDepth(DateTime datetime,int position,Side side,double price,int size) : this(datetime,"",position,side,price,size)
		{ 
		}
		public MarketDepth(DateTime datetime,string source,int position,Side side,double price,int size)
		{ 
			this.datetime = datetime;
			this.source = source;
			this.position = position;
			this.side = side ;
			this.price = price ;
			this.size = size ;
		}
        public virtual object Clone()
        {
            return new MarketDepth(this);
        }

		/// <summary>
		/// Only price is compared: an entry at 10.5 against one at 10.25 gives a positive result,
		/// and entries with equal prices compare as 0 whatever their side, time or size.
		/// </summary>
		public int CompareTo(object obj)
        {
            if (obj is MarketDepth)
                return price.CompareTo(((MarketDepth)obj).price);
            else
                throw new ArgumentException("Cannot compare with object type " + obj.GetType().ToString());
        }
		/// <summary>
		/// Source is left out of this text.
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0} {1} {2} price={3} size={4}",DateTime,Side,Position,Price,Size);;
		}

		private DateTime datetime;
		private string source = "";
		private int position;
		private Side side;
		private double price;
		private int size;
		
		public DateTime DateTime
		{
			get { return datetime; }
			set { datetime = value; }
		}
		public string Source
		{
			get { return source; }
			set { source = value; }
		}
		public int Position
		{
			get { return position; }
			set { position = value; }
		}
		public Side Side
		{
			get { return side; }
			set { side = value; }
		}
		public double Price
		{
			get { return price; }
			set { price = value; }
		}
		public int Size
		{
			get { return size; }
			set { size = value; }
		}
	}
}

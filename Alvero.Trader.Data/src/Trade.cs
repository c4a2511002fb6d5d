/*
 * Represents one trade as a time, price and size, with copying, a fresh-instance factory and three
 * pairs of serialization methods. The SerializationWriter pair writes optimized values and routes
 * price through decimal; Write/Read on BinaryWriter and WriteTo/ReadFrom share one raw layout of
 * tick count, double price and Int32 size, so data written by one pair can be read by the other.
 */
using System;
using System.IO;
using Alvero.Serialization.Fast;

namespace Alvero.Trader.Data
{
    public class Trade : IDataObject, ISeriesObject, System.ICloneable
    {
        private DateTime time;
        private double price;
        private int size;

        /// <summary>
        /// Default Constructor that creates a new instance of the Trade class.
        /// </summary>
        public Trade(DateTime time, double price, int size)
        {
            this.time = time;
            this.price = price;
            this.size = size;
        }

        /// <summary>
        /// Copy Constructor that creates a new instance of the Trade class.
        /// </summary>
        public Trade(Trade trade)
            : this(trade.time, trade.price, trade.size)
        {
        }

        /// <summary>
        /// Parameterless Contructor that creates a new instance of the Trade class.
        /// </summary>
        public Trade()
        {
        }

        public DateTime Time { get { return time; } set { time = value; } }
        /// <summary>
        /// Time and DateTime are two names for the same field; setting either changes both.
        /// </summary>
        public DateTime DateTime { get { return time; } set { time = value; } }
        public double Price { get { return price; } set { price = value; } }
        public int Size { get { return size; } set { size = value; } }

        #region ICloneable Members

        /// <summary>
        /// Builds a new Trade through the copy constructor, so the copy holds its own field values.
        /// </summary>
        public virtual object Clone()
        {
            return new Trade(this);
        }

        #endregion

        #region ISeriesObject Members

        /// <summary>
        /// Returns an empty Trade for series code to fill afterwards, for example by ReadFrom.
        /// </summary>
        public virtual ISeriesObject NewInstance()
        {
            return new Trade();
        }

        #endregion

        public override string ToString()
        {
            return string.Format("{0} Price {1} Size {2} ", time.ToLongTimeString(), price, size);
        }

        public void Write(SerializationWriter sw)
        {
            sw.WriteOptimized(time);
            // The double is cast to decimal here and back to double on read; NaN, infinity or
            // values beyond decimal's range throw OverflowException.
            sw.WriteOptimized((decimal)price);
            sw.WriteOptimized(size);
        }

        public void Read(SerializationReader sr)
        {
            time = sr.ReadOptimizedDateTime();
            price = (double)sr.ReadOptimizedDecimal();
            size = (int)sr.ReadOptimizedInt32();
        }
        /// <summary>
        /// Fixed 20 bytes per trade: 8 for ticks, 8 for the price and 4 for the size. Only ticks
        /// are stored, so the DateTime Kind comes back Unspecified.
        /// </summary>
        public void Write(System.IO.BinaryWriter bw)
        {
            bw.Write(time.Ticks);
            bw.Write(price);
            bw.Write(size);
        }
        public void Read(System.IO.BinaryReader br)
        {
            long t = br.ReadInt64(); time = new DateTime(t);
            price = br.ReadDouble();
            size = br.ReadInt32();
        }

        public virtual void ReadFrom(BinaryReader reader)
        {
            time = new DateTime(reader.ReadInt64());
            price = reader.ReadDouble();
            size = reader.ReadInt32();
        }

        public virtual void WriteTo(BinaryWriter writer)
        {
            writer.Write(time.Ticks);
            writer.Write(price);
            writer.Write(size);
        }
    }
}

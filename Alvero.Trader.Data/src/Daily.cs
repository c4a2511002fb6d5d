/*
 * Holds one day's prices and yields for an instrument and moves them to and from binary streams.
 * FileSeries makes empty bars with NewInstance, fills them with ReadFrom, and stores copies made
 * by Clone, so ReadFrom and WriteTo must keep the same field order. Only the date, the four
 * prices, volume, open interest and previous close reach the stream. The earnings yield, dividend
 * yield and price-earnings values stay in memory only.
 */
using System;
using System.IO;

namespace Alvero.Trader.Data
{
    /// <summary>
    /// One day's bar of an instrument, stored in the daily series and carried in FullQuote.
    /// Date and DateTime are one field under two names, as on Trade.
    /// </summary>
    public class Daily : IDataObject, ISeriesObject
    {
        /// <summary>
        /// Backs both Date and DateTime; FileSeries orders its elements by this value.
        /// </summary>
        private DateTime date;
        private double open;
        private double high;
        private double low;
        private double close;
        private int volume;
        private int openInterest;
        private double previousDaysClose;
        private double earningsYield;
        private double dividendYield;
        private double priceEarnings;

        public Daily()
        {
        }

        /// <summary>
        /// PriceEarnings is not among the arguments and stays 0 after this constructor.
        /// </summary>
        public Daily(DateTime date, double open, double high, double low, double close, int volume, int openInterest, double previousDaysClose, double earningsYield, double dividendYield)
        {
            this.date = date;
            this.open = open;
            this.high = high;
            this.low = low;
            this.close = close;
            this.volume = volume;
            this.openInterest = openInterest;
            this.previousDaysClose = previousDaysClose;
            this.earningsYield = earningsYield;
            this.dividendYield = dividendYield;
        }

        public DateTime Date { get { return date; } set { date = value; } }
        public DateTime DateTime { get { return date; } set { date = value; } }
        public double Open { get { return open; } set { open = value; } }
        public double High { get { return high; } set { high = value; } }
        public double Low { get { return low; } set { low = value; } }
        public double Close { get { return close; } set { close = value; } }
        public int Volume { get { return volume; } set { volume = value; } }
        public int OpenInterest { get { return openInterest; } set { openInterest = value; } }
        public double PreviousDaysClose { get { return previousDaysClose; } set { previousDaysClose = value; } }
        public double EarningsYield { get { return earningsYield; } set { earningsYield = value; } }
        public double DividendYield { get { return dividendYield; } set { dividendYield = value; } }
        public double PriceEarnings { get { return priceEarnings; } set { priceEarnings = value; } }

        public object Clone()
        {
            // All fields are value types, so the shallow copy shares nothing with the original and
            // FileSeries can hand out copies that callers change freely.
            return MemberwiseClone();
        }

        public ISeriesObject NewInstance()
        {
            return new Daily();
        }

        /// <summary>
        /// Plain binary layout: ticks, the four prices, volume, open interest and the previous
        /// close. Read, ReadFrom and WriteTo use the same layout.
        /// </summary>
        public void Write(BinaryWriter bw)
        {
            WriteTo(bw);
        }

        public void Read(BinaryReader br)
        {
            ReadFrom(br);
        }

        public void WriteTo(BinaryWriter writer)
        {
            // Each bar takes 56 bytes: 8 for the ticks, 8 for each of the four prices, 4 each for
            // volume and open interest, and 8 for the previous close.
            writer.Write(date.Ticks);
            writer.Write(open);
            writer.Write(high);
            writer.Write(low);
            writer.Write(close);
            writer.Write(volume);
            writer.Write(openInterest);
            writer.Write(previousDaysClose);
        }

        public void ReadFrom(BinaryReader reader)
        {
            // Reads back in WriteTo's order; the yields and price-earnings keep whatever this
            // instance held, which for a NewInstance bar is 0.
            date = new DateTime(reader.ReadInt64());
            open = reader.ReadDouble();
            high = reader.ReadDouble();
            low = reader.ReadDouble();
            close = reader.ReadDouble();
            volume = reader.ReadInt32();
            openInterest = reader.ReadInt32();
            previousDaysClose = reader.ReadDouble();
        }
    }
}

/*
 * Stores a day's trades for one symbol in two layouts: a plain BinaryWriter form and a compact
 * SerializationWriter form. Each Read matches its Write field by field, and neither layout can be
 * read with the other's reader.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Alvero.Serialization.Fast;

namespace Alvero.Trader.Data
{
    /// <summary>
    /// The trades of one symbol for one day, in the order they happened.
    /// </summary>
    public class TradeList
    {
        private string symbol;
        private DateTime date;
        private byte decimalPlaces;
        private List<Trade> trades;

        public string Symbol { get { return symbol; } set { symbol = value; } }
        public DateTime Date { get { return date; } set { date = value; } }
        public byte DecimalPlaces { get { return decimalPlaces; } set { decimalPlaces = value; } }

        public List<Trade> Trades
        {
            get { if (trades == null) { trades = new List<Trade>(); } return trades; }
            set { trades = value; }
        }

        public void Write(BinaryWriter bw)
        {
            bw.Write(symbol);
            // Full ticks keep the time of day; DateTime.Kind is not written and reads back as
            // Unspecified.
            bw.Write(date.Ticks);
            bw.Write(decimalPlaces);
            // The Trades getter, not the field, creates the list when it is null, so the foreach
            // below runs over an empty list instead of a null one.
            bw.Write(Trades.Count);
            foreach (Trade trade in trades)
            {
                trade.Write(bw);
            }
        }

        public void Read(BinaryReader br)
        {
            symbol = br.ReadString();
            date = new DateTime(br.ReadInt64());
            decimalPlaces = br.ReadByte();
            // Replaces any trades already held; a count of 0 leaves an empty list.
            int count = br.ReadInt32();
            trades = new List<Trade>(count);
            for (int i = 0; i < count; i++)
            {
                Trade trade = new Trade();
                trade.Read(br);
                trades.Add(trade);
            }
        }

        public void Write(SerializationWriter sw)
        {
            sw.WriteStringDirect(symbol);
            sw.WriteOptimized(date);
            sw.Write(decimalPlaces);
            // As in the binary Write, the Trades getter makes sure trades is not null before the
            // loop.
            sw.WriteOptimized(Trades.Count);
            foreach (Trade trade in trades)
            {
                trade.Write(sw);
            }
        }

        public void Read(SerializationReader sr)
        {
            symbol = sr.ReadStringDirect();
            date = sr.ReadOptimizedDateTime();
            decimalPlaces = sr.ReadByte();
            int count = sr.ReadOptimizedInt32();
            trades = new List<Trade>(count);
            for (int i = 0; i < count; i++)
            {
                Trade trade = new Trade();
                trade.Read(sr);
                trades.Add(trade);
            }
        }
    }
}

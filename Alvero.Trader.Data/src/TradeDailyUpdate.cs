/*
 * Keeps the day's trade lists and serializes them as an Int32 count followed by each TradeList.
 * There is one Write/Read pair for BinaryWriter/BinaryReader and one for
 * SerializationWriter/SerializationReader, each reading back what its partner wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Alvero.Serialization.Fast;

namespace Alvero.Trader.Data
{
    public class TradeDailyUpdate
    {
        private List<TradeList> todaysTrades;

        public List<TradeList> TodaysTrades
        {
            // Creates an empty list on first access, so a null set through the setter is replaced
            // rather than returned.
            get { if (todaysTrades == null) { todaysTrades = new List<TradeList>(); } return todaysTrades; }
            set { todaysTrades = value; }
        }

        public void Write(BinaryWriter sw)
        {
            // Taking Count through the property makes the field non-null before the foreach over
            // it.
            sw.Write(TodaysTrades.Count);
            foreach (TradeList tl in todaysTrades)
            {
                tl.Write(sw);
            }
        }

        /// <summary>
        /// A TradeList that fails to read is skipped and the loop moves on from wherever the stream
        /// was left, so fewer lists than count may result.
        /// </summary>
        public void Read(BinaryReader sr)
        {
            // Reading replaces any earlier contents instead of appending to them.
            todaysTrades = new List<TradeList>();
            int count = sr.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                TradeList tl = new TradeList();
                try
                {
                    tl.Read(sr);
                    todaysTrades.Add(tl);
                }
                catch { }
            }
        }

        /// <summary>
        /// The count goes out through the BinaryWriter cast as a plain Int32, which
        /// Read(SerializationReader) reads back the same way.
        /// </summary>
        public void Write(SerializationWriter sw)
        {
            ((BinaryWriter)sw).Write(TodaysTrades.Count);
            foreach (TradeList tl in todaysTrades)
            {
                tl.Write(sw);
            }
        }

        public void Read(SerializationReader sr)
        {
            todaysTrades = new List<TradeList>();
            int count = ((BinaryReader)sr).ReadInt32();
            for (int i = 0; i < count; i++)
            {
                TradeList tl = new TradeList();
                try
                {
                    // A list whose read throws is dropped, as in the BinaryReader overload.
                    tl.Read(sr);
                    todaysTrades.Add(tl);
                }
                catch { }
            }
        }
    }
}

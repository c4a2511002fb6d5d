using Alvero.Serialization.Fast;
using System;
using System.Collections.Generic;
using Alvero.Trader.Data;

namespace Alvero.ALMELIO.API.Data
{
    /// <summary>
    /// The MAC address is never written or read, so it does not survive serialization; only quotes
    /// and trades go on the wire.
    /// </summary>
    public class SubscribeReply : IMessage
    {
        private string macAddress;
        private List<FullQuote> latestQuotes;
        private List<TradeList> todaysTrades;

        public string MacAddress
        {
            get { return macAddress; }
            set { macAddress = value; }
        }

        public List<FullQuote> LatestQuotes
        {
            get
            {
                if (latestQuotes == null)
                {
                    latestQuotes = new List<FullQuote>();
                }
                return latestQuotes;
            }
            set { latestQuotes = value; }
        }

        public List<TradeList> TodaysTrades
        {
            get 
            { 
                if (todaysTrades==null)
                {
                    todaysTrades = new List<TradeList>();
                }
                return todaysTrades; 
            }
            set { todaysTrades = value; }
        }

        #region IMessage Members

        /// <summary>
        /// Uses the list properties, so lists that were never set are written as empty.
        /// </summary>
        public void Write(SerializationWriter sw)
        {
            sw.WriteOptimized(LatestQuotes.Count);
            foreach (FullQuote item in LatestQuotes)
            {
                item.Write(sw);
            }
            // Trades follow all quotes, each block prefixed by its own optimized count.
            sw.WriteOptimized(TodaysTrades.Count);
            foreach (TradeList item in TodaysTrades)
            {
                item.Write(sw);
            }
        }

        public void Read(SerializationReader sr)
        {
            latestQuotes = new List<FullQuote>();
            int count = sr.ReadOptimizedInt32();
            for (int i = 0; i < count; i++)
            {
                FullQuote instrument = new FullQuote();
                instrument.Read(sr);
                latestQuotes.Add(instrument);
            }

            todaysTrades = new List<TradeList>();
            int count2 = sr.ReadOptimizedInt32();
            // A trade list whose Read throws ends the read, keeping the quotes and the lists read
            // before it.
            for (int ii = 0; ii < count2; ii++)
            {
                TradeList tl = new TradeList();
                // After a failed read the reader may sit in mid-record, so no further lists are read.
                try
                {
                    tl.Read(sr);
                    todaysTrades.Add(tl);
                }
                catch
                {
                    break;
                }
            }
        }

        #endregion
    }
}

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
        /// Uses the backing fields, so both lists must have been set or touched through their
        /// getters before writing.
        /// </summary>
        public void Write(SerializationWriter sw)
        {
            sw.WriteOptimized(latestQuotes.Count);
            foreach (FullQuote item in latestQuotes)
            {
                item.Write(sw);
            }
            // Trades follow all quotes, each block prefixed by its own optimized count.
            sw.WriteOptimized(todaysTrades.Count);
            foreach (TradeList item in todaysTrades)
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
            // A trade list whose Read throws is skipped and the loop goes on, so TodaysTrades can
            // hold fewer entries than the count read.
            for (int ii = 0; ii < count2; ii++)
            {
                TradeList tl = new TradeList();
                // After a failed read the reader may sit in mid-record, so the following lists can
                // decode from a shifted position.
                try
                {
                    tl.Read(sr);
                    todaysTrades.Add(tl);
                }
                catch
                {
                }
            }
        }

        #endregion
    }
}

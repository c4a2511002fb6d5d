/*
 * Carries a login result together with the latest quotes, the day's trade lists and the day's SENS
 * items. Write sends the status byte and server ticks, then each of the three lists as a count
 * followed by each element's own serialization. Read takes them back in that order into new lists.
 * The list properties create empty lists on demand, so a list that was never set goes out as a
 * count of zero.
 */
using System;
using System.Collections.Generic;
using Alvero.Serialization.Fast;
using Alvero.Trader.Data;

namespace Alvero.ALMELIO.API.Data
{
    public class LogonReply : IMessage
    {
        private byte loginStatus;

        public LoginStatus LoginStatus
        {
            // The byte is cast back without a range check; an unknown status becomes an undefined
            // enum value.
            get { return (LoginStatus)loginStatus; }
            set { loginStatus = (byte)value; }
        }

        private long serverTime;

        public DateTime ServerTime
        {
            // Built from raw ticks, so the original DateTimeKind is not kept.
            get { return new DateTime(serverTime); }
            set { serverTime = value.Ticks; }
        }

        private List<FullQuote> latestQuotes;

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

        private List<TradeList> todaysTrades;

        public List<TradeList> TodaysTrades
        {
            get
            {
                if (todaysTrades == null)
                {
                    todaysTrades = new List<TradeList>();
                }
                return todaysTrades;
            }
            set { todaysTrades = value; }
        }

        private List<SENS> todaysSENS;

        public List<SENS> TodaysSENS
        {
            get
            {
                if (todaysSENS == null)
                {
                    todaysSENS = new List<SENS>();
                }
                return todaysSENS;
            }
            set { todaysSENS = value; }
        }

        public void Write(SerializationWriter sw)
        {

            sw.Write(loginStatus);
            sw.Write(serverTime);

            // Calling the LatestQuotes property creates the list if it is null, and the foreach
            // over the field just below relies on that.
            sw.WriteOptimized(LatestQuotes.Count);
            foreach (FullQuote quote in latestQuotes)
            {
                quote.Write(sw);
            }

            // The same pattern applies here: going through the property makes sure todaysTrades is
            // not null before the loop.
            sw.WriteOptimized(TodaysTrades.Count);
            foreach (TradeList tl in todaysTrades)
            {
                tl.Write(sw);
            }

            sw.WriteOptimized(TodaysSENS.Count);
            foreach (SENS s in todaysSENS)
            {
                s.Write(sw);
            }
        }

        public void Read(SerializationReader sr)
        {
            loginStatus = sr.ReadByte();
            serverTime = sr.ReadInt64();

            // Fresh lists replace any earlier content, so reading into a reused instance does not
            // append to it.
            latestQuotes = new List<FullQuote>();
            int Total = sr.ReadOptimizedInt32();
            for (int i = 0; i < Total; i++)
            {
                FullQuote quote = new FullQuote();
                quote.Read(sr);
                latestQuotes.Add(quote);
            }

            todaysTrades = new List<TradeList>();
            Total = sr.ReadOptimizedInt32();
            for (int i = 0; i < Total; i++)
            {
                TradeList tl = new TradeList();
                // A TradeList that throws while reading is left out and the exception is not
                // passed on; the loop goes on with the next one.
                try
                {
                    tl.Read(sr);
                    todaysTrades.Add(tl);
                }
                catch
                {
                }
            }

            todaysSENS = new List<SENS>();
            Total = sr.ReadOptimizedInt32();
            for (int i = 0; i < Total; i++)
            {
                SENS s = new SENS();
                // Unlike a trade list, a SENS item that throws here ends the whole Read.
                s.Read(sr);
                todaysSENS.Add(s);
            }
        }

        public override string ToString()
        {
            return this.LoginStatus.ToString() + " - ServerTime:" + ServerTime.ToLongTimeString();
        }
    }
}

/*
 * A subscription request is written as a serial number, then a count, then one record per
 * instrument holding its symbol, its exchange as one byte and its last update time as ticks. Read
 * rebuilds the list in that order. The Subscriptions getter creates an empty list on first use, so
 * callers can add to it without setting it first.
 */
using Alvero.Serialization.Fast;
using System;
using System.Collections.Generic;
using Alvero.Trader.Data;

namespace Alvero.ALMELIO.API.Data
{
    public class Subscribe : IMessage 
    {
        private string serialNumber;
        private List<SubscriptionInstrument> subscriptions;

        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        public List<SubscriptionInstrument> Subscriptions
        {
            get
            {
                if (subscriptions == null)
                    subscriptions = new List<SubscriptionInstrument>();
                return subscriptions;
            }
            set { subscriptions = value; }
        }

        #region IMessage Members

        /// <summary>
        /// Counts through the Subscriptions getter, so a list that was never set is written as
        /// empty.
        /// </summary>
        public void Write(SerializationWriter sw)
        {
            sw.WriteStringDirect(serialNumber);

            sw.WriteOptimized(Subscriptions.Count);
            // The Count call above has already created the list through the getter, so iterating
            // the field here never meets null.
            foreach (SubscriptionInstrument item in subscriptions)
            {
                sw.WriteStringDirect(item.Symbol);
                // The exchange is narrowed to a byte, so only values from 0 to 255 come back
                // unchanged after Read.
                sw.Write((byte)item.Exchange);
                // Only the tick count is written, so the DateTime that Read rebuilds from it has
                // Unspecified kind whatever kind it had before.
                sw.Write(item.LastUpdateTime.Ticks);
            }
        }

        public void Read(SerializationReader sr)
        {
            serialNumber = sr.ReadStringDirect();

            int count = sr.ReadOptimizedInt32();
            // A fresh list, not the getter, so Read discards any instruments held before.
            subscriptions = new List<SubscriptionInstrument>();
            for (int i = 0; i < count; i++)
            {
                SubscriptionInstrument instrument = new SubscriptionInstrument();
                instrument.Symbol = sr.ReadStringDirect();
                instrument.Exchange = (Exchange)sr.ReadByte();
                instrument.LastUpdateTime = new DateTime(sr.ReadInt64());                
                subscriptions.Add(instrument);
            }
        }

        #endregion
    }
}

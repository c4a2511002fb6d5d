using System;
using System.Collections.Generic;
using Alvero.Serialization.Fast;
using Alvero.Trader.Data;

namespace Alvero.ALMELIO.API.Data
{
    public class Logon : IMessage
    {
        /// <summary>
        /// A unique identifier, such as a HDD Serial Number, that uniquely identifies this local machine.
        /// </summary>
        string serialNumber;

        /// <summary>
        /// The Serial Number of the last SENS received.
        /// </summary>
        int lastSENSNumber;

        /// <summary>
        /// A list of instruments to which to subscribe and the date and time that the last update for that
        /// instrument was received.
        /// </summary>
        List<SubscriptionInstrument> subscriptions;

        public Logon(string serialNumber)
        {
            this.serialNumber = serialNumber;
        }

        public Logon()
        {
        }

        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        public int LastSENSNumber
        {
            get { return lastSENSNumber; }
            set { lastSENSNumber = value; }
        }

        public List<SubscriptionInstrument> Subscriptions
        {
            get
            {
                if (subscriptions == null) subscriptions = new List<SubscriptionInstrument>();
                return subscriptions;
            }

            set { subscriptions = value; }
        }

        public void Write(SerializationWriter sw)
        {
            sw.WriteStringDirect(serialNumber);
            sw.WriteOptimized(lastSENSNumber);
            // Reading Count through the property creates the list when it is null, so the loop
            // over the field never meets null. An unset list writes a count of 0.
            sw.WriteOptimized(Subscriptions.Count);
            foreach (SubscriptionInstrument item in subscriptions)
            {
                sw.WriteStringDirect(item.Symbol);
                // Exchange travels as one byte and LastUpdateTime as raw ticks, so its Kind is
                // lost on Read.
                sw.Write((byte)item.Exchange);
                sw.Write(item.LastUpdateTime.Ticks);
            }
        }

        public void Read(SerializationReader sr)
        {
            serialNumber = sr.ReadStringDirect();
            lastSENSNumber = sr.ReadOptimizedInt32();
            // A count of zero or less leaves an empty list. Read always replaces any existing
            // subscriptions.
            int Total = sr.ReadOptimizedInt32();
            subscriptions = new List<SubscriptionInstrument>();
            for (int i = 0; i < Total; i++)
            {
                SubscriptionInstrument sub = new SubscriptionInstrument();
                sub.Symbol = sr.ReadStringDirect();
                sub.Exchange = (Exchange)(sr.ReadByte());
                sub.LastUpdateTime = new DateTime(sr.ReadInt64());
                subscriptions.Add(sub);
            }
        }
    }
}

/*
 * Holds one trade's symbol, time, price and quantity as a protobuf-net message with four required
 * fields. Encode writes the object to bytes. Decode reads bytes into a temporary instance and
 * copies the four values onto this one.
 */
using System;
using System.IO;
using System.Linq;
using ProtoBuf;

namespace Alvero.GardeVex.Data
{
    [ProtoContract]
    public class SpotTrade : IMessage
    {
        string symbol;
        DateTime time;
        double price;
        int qty;

        [ProtoMember(1, IsRequired=true)]
        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        [ProtoMember(2, IsRequired=true)]
        public DateTime Time
        {
            get { return time; }
            set { time = value; }
        }

        [ProtoMember(3, IsRequired=true)]
        public double Price
        {
            get { return price; }
            set { price = value; }
        }

        [ProtoMember(4, IsRequired=true)]
        public int Qty
        {
            get { return qty; }
            set { qty = value; }
        }

        public byte[] Encode()
        {
            MemoryStream ms = new MemoryStream();
            Serializer.Serialize<SpotTrade>(ms, this);
            return ms.ToArray();
        }

        /// <summary>
        /// Each member is copied by hand, so a member added to the contract must be added here as
        /// well.
        /// </summary>
        public void Decode(byte[] data)
        {
            SpotTrade msg = Serializer.Deserialize<SpotTrade>(new System.IO.MemoryStream(data));
            this.Symbol = msg.Symbol;
            this.Time = msg.Time;
            this.Price = msg.Price;
            this.Qty = msg.Qty;
        }
    }
}

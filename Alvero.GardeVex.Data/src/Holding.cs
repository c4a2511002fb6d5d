/*
 * Records an account's quantity and initial margin in a symbol as of a date, as a protobuf-net
 * message. Encode and Decode round-trip all five members. Key and Compare let callers match
 * holdings and detect changes in them.
 */
using System;
using System.IO;
using System.Linq;
using ProtoBuf;

namespace Alvero.GardeVex.Data
{
    [ProtoContract]
    public class Holding : IMessage
    {
        string symbol;
        int qty;
        double initialMargin;
        DateTime holdingDate;
        string account;

        [ProtoMember(1, IsRequired=true)]
        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        [ProtoMember(2, IsRequired=true)]
        public int Quantity
        {
            get { return qty; }
            set { qty = value; }
        }

        [ProtoMember(3, IsRequired=true)]
        public double InitialMargin
        {
            get { return initialMargin; }
            set { initialMargin = value; }
        }

        [ProtoMember(4, IsRequired=true)]
        public DateTime HoldingDate
        {
            get { return holdingDate; }
            set { holdingDate = value; }
        }

        [ProtoMember(5, IsRequired=true)]
        public string Account
        {
            get { return account; }
            set { account = value; }
        }

        public byte[] Encode()
        {
            MemoryStream ms = new MemoryStream();
            Serializer.Serialize<Holding>(ms, this);
            return ms.ToArray();
        }

        public void Decode(byte[] data)
        {
            Holding msg = Serializer.Deserialize<Holding>(new System.IO.MemoryStream(data));
            this.Account = msg.Account;
            this.HoldingDate = msg.HoldingDate;
            this.InitialMargin = msg.InitialMargin;
            this.Quantity = msg.Quantity;
            this.Symbol = msg.Symbol;
        }

        /// <summary>
        /// Gives the account and symbol joined by a colon, for example "A1:S". HoldingPosition
        /// builds its Key the same way, so the two line up.
        /// </summary>
        public string Key
        {
            get
            {
                return this.Account + ":" + this.Symbol;
            }
        }


        /// <summary>
        /// Returns true only when initial margin and quantity are both exactly equal. Symbol,
        /// account and date are not checked. The early return and the final return both give the
        /// same result variable, so the effect is a plain logical AND.
        /// </summary>
        public bool Compare(Holding holding)
        {
            bool result = (this.InitialMargin == holding.InitialMargin);
            if (!result)
                return result;
            result = (this.Quantity == holding.Quantity);
            if (!result)
                return result;
            return result;
        }
    }
}

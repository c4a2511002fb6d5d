/*
 * Describes one order as a protobuf-net contract with twenty-four tagged members. They are grouped
 * into fields sent with a new order, routing fields, and state filled in as the order is worked.
 * Encode turns the whole object into bytes. Decode reads bytes into a new instance and copies all
 * twenty-four members onto the current one. A private helper reads a date from the front of a
 * symbol string.
 */
using System;
using System.IO;
using System.Linq;
using ProtoBuf;

namespace Alvero.GardeVex.Data
{
    [ProtoContract]
    public class SingleOrder : IMessage          // Equivalent to NewSingleOrder in FIX
    {
        #region Outgoing Order Fields
        [ProtoMember(1, IsRequired = true)]
        public string Symbol { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public string Name { get; set; }

        [ProtoMember(3, IsRequired = true)]
        public string Account { get; set; }

        [ProtoMember(4, IsRequired = true)]
        public Side Side { get; set; }

        [ProtoMember(5, IsRequired = true)]
        public string ID { get; set; }                      // ClOrdID

        /// <summary>
        /// Quantity and Price are required members, so protobuf-net writes them even when they are
        /// 0, and a zero quantity or price stays distinguishable on the wire from an absent field.
        /// </summary>
        [ProtoMember(6, IsRequired = true)]
        public int Quantity { get; set; }

        [ProtoMember(7, IsRequired = true)]
        public double Price { get; set; }

        [ProtoMember(8, IsRequired = true)]
        public OrderType OrderType { get; set; }

        [ProtoMember(9, IsRequired = true)]
        public TimeInForce TimeInForce { get; set; }           //59

        [ProtoMember(10, IsRequired = true)]
        public SecurityType SecurityType { get; set; }         //167

        [ProtoMember(11, IsRequired = true)]
        public DateTime TransactTime { get; set; }             //60

        [ProtoMember(12, IsRequired = true)]
        public CounterParty CounterParty { get; set; }

        [ProtoMember(13, IsRequired = false)]
        public string OrderID { get; set; }          // Broker to stock exchange's OrderID
        #endregion

        #region Incoming Trader Fields
        [ProtoMember(14, IsRequired = true)]
        public string Broker { get; set; }

        [ProtoMember(15, IsRequired = false)]
        public string Trader { get; set; }

        [ProtoMember(16, IsRequired = true)]
        public Exchange Exchange { get; set; }

        [ProtoMember(17, IsRequired = false)]
        public DateTime ExpiryDate { get; set; }     // Only send with futures
        #endregion

        #region Receive Order Fields (of order)
        /// <summary>
        /// These status members are optional, so on an order not yet worked they stay at their
        /// defaults, and protobuf-net can leave them out of the encoded bytes.
        /// </summary>
        [ProtoMember(18, IsRequired = false)]
        public OrderStatus OrderStatus { get; set; }

        [ProtoMember(19, IsRequired = false)]
        public int RemainingQuantity { get; set; }

        [ProtoMember(20, IsRequired = false)]
        public double AverageTradePrice { get; set; }    // Avg Trade Price
        #endregion

        #region Added after the fact 25/11/2013

        [ProtoMember(21, IsRequired = false)]
        public string Comment { get; set; }   // Comment by the exchange

        [ProtoMember(22, IsRequired = false)]
        public double LastPrice { get; set; } // Last Price of the Trade

        [ProtoMember(23, IsRequired = false)]
        public int LastQuantity { get; set; } // Last Quantity of the Trade

        [ProtoMember(24, IsRequired = false)]
        public double TriggerPrice { get; set; } // Used with stop orders

        #endregion

        /// <summary>
        /// protobuf-net needs a parameterless constructor to create the instance it fills during
        /// Deserialize.
        /// </summary>
        public SingleOrder()
        {

        }

        #region IMessage
        /// <summary>
        /// Each call serializes the object's current values into a new stream, and ToArray returns
        /// a new array holding exactly the bytes written.
        /// </summary>
        public byte[] Encode()
        {
            MemoryStream ms = new MemoryStream();
            ProtoBuf.Serializer.Serialize(ms, this);

            return ms.ToArray();
        }

        public void Decode(byte[] data)
        {
            MemoryStream ms = new MemoryStream(data);
            ms.Position = 0;

            // The deserializer builds its own object. The assignments below copy every one of its
            // 24 members, so a field missing from the data resets the matching member here to its
            // default.
            SingleOrder deserialized = ProtoBuf.Serializer.Deserialize<SingleOrder>(ms);

            this.Account = deserialized.Account;
            this.Broker = deserialized.Broker;
            this.CounterParty = deserialized.CounterParty;
            this.Exchange = deserialized.Exchange;
            this.ID = deserialized.ID;
            this.ExpiryDate = deserialized.ExpiryDate;
            this.Name = deserialized.Name;
            this.OrderID = deserialized.OrderID;
            this.OrderType = deserialized.OrderType;
            this.Price = deserialized.Price;
            this.Quantity = deserialized.Quantity;
            this.SecurityType = deserialized.SecurityType;
            this.Side = deserialized.Side;
            this.Symbol = deserialized.Symbol;
            this.TimeInForce = deserialized.TimeInForce;
            this.Trader = deserialized.Trader;
            this.TransactTime = deserialized.TransactTime;
            this.OrderStatus = deserialized.OrderStatus;
            this.RemainingQuantity = deserialized.RemainingQuantity;
            this.AverageTradePrice = deserialized.AverageTradePrice;
            this.Comment = deserialized.Comment;
            this.LastPrice = deserialized.LastPrice;
            this.LastQuantity = deserialized.LastQuantity;
            this.TriggerPrice = deserialized.TriggerPrice;
        }
        #endregion

        #region Helper Functions
        /// <summary>
        /// Splits the symbol on single spaces and parses the first token with DateTime.Parse under
        /// the current culture, so a symbol that starts with a date followed by a space and a code
        /// returns that date. An empty string, a leading space, or a first token that is not a date
        /// throws FormatException, and a null symbol throws NullReferenceException.
        /// </summary>
        private DateTime GetExpiry(string symbol)
        {
            string[] tokens = symbol.Split(' ');
            return DateTime.Parse(tokens[0]);
        }

        #endregion
    } //SingleOrder
}

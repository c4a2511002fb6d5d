/*
 * Defines the protobuf-net message contracts used for trade reporting. The first is a single
 * execution report with order, fill and routing fields. Three wrapper messages each carry a
 * string-keyed dictionary of execution reports, single orders or holdings. Every class follows the
 * same pattern: Encode serializes the whole object into a memory stream and returns its bytes, and
 * Decode deserializes a new instance and moves its values onto the current one. The wrappers also
 * expose GetProto, which returns the .proto schema text that protobuf-net generates for their
 * contract.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace Alvero.GardeVex.Data
{
    [ProtoContract]
    public class ExecutionReport : IMessage //Based on message 8 of FIX - but with the proto buffers doc
    {
        #region Outgoing fields
        /// <summary>
        /// Backing field for CounterParty, kept explicit so that each assignment can also refresh
        /// CounterPartyDisplay.
        /// </summary>
        private CounterParty counterParty;

        [ProtoMember(1, IsRequired = true)]
        public string Symbol { get; set; }

        [ProtoMember(2, IsRequired = true)]
        public string Name { get; set; }

        [ProtoMember(3, IsRequired = true)]
        public string Account { get; set; }

        [ProtoMember(4, IsRequired = true)]
        public Side Side { get; set; }

        [ProtoMember(5, IsRequired = true)]
        public string ID { get; set; }                      // Broker to Trader's must be unique

        [ProtoMember(6, IsRequired = false)]
        public string OriginalID { get; set; }              // OriginalID for Cancels/Changes/Holds etc.

        [ProtoMember(7, IsRequired = false)]
        public string ReportID { get; set; }                // Execution Report ID - needed for tracing

        [ProtoMember(8, IsRequired = false)]
        public string OrderID { get; set; }                 // Exchange Order ID

        /// <summary>
        /// IsRequired = true makes protobuf-net write a member even when it holds its default, so a
        /// report with an OrderQuantity of 0 still carries the field on the wire.
        /// </summary>
        [ProtoMember(9, IsRequired = true)]
        public int OrderQuantity { get; set; }               // OrderQty in FIX doc

        [ProtoMember(10, IsRequired = true)]
        public double OrderPrice { get; set; }

        [ProtoMember(11, IsRequired = true)]
        public int TradeQuantity { get; set; }              // Last Quantity

        [ProtoMember(12, IsRequired = true)]
        public int RemainingQty { get; set; }               // Leaves Qty

        [ProtoMember(13, IsRequired = true)]
        public double AverageTradePrice { get; set; }                 // Avg Px

        [ProtoMember(14, IsRequired = true)]
        public double TradePrice { get; set; }              // Last Px

        [ProtoMember(15, IsRequired = true)]
        public OrderStatus Status { get; set; }            // OrderStatus
        #endregion

        #region Incoming fields

        [ProtoMember(16, IsRequired = false)]
        public OrderType OrderType { get; set; }

        [ProtoMember(17, IsRequired = true)]
        public TimeInForce TimeInForce { get; set; }           //59

        [ProtoMember(18, IsRequired = false)]
        public SecurityType SecurityType { get; set; }         //167

        /// <summary>
        /// The tags jump from 18 to 20, so tag 19 is unused here; any new member needs a tag that
        /// encoded reports have never carried with another meaning.
        /// </summary>
        [ProtoMember(20, IsRequired = true)]
        public DateTime TransactTime { get; set; }             //60

        /// <summary>
        /// Every assignment recomputes CounterPartyDisplay: INV gives "W1" and any other value
        /// gives "W2". The display text has no ProtoMember and never travels on the wire. On a
        /// decoded or freshly assigned report it exists only because this setter ran, unless
        /// someone sets it directly.
        /// </summary>
        [ProtoMember(21, IsRequired = false)]
        public CounterParty CounterParty {
            get {
                return counterParty;
            }
            set {
                counterParty = value;
                if (counterParty == CounterParty.INV)
                {
                    CounterPartyDisplay = "W1";
                }
                else
                {
                    CounterPartyDisplay = "W2";
                }
            }
        }

        // Display text derived from the counter party
        public string CounterPartyDisplay { get; set; }

        [ProtoMember(22, IsRequired = true)]
        public string Broker { get; set; }

        [ProtoMember(23, IsRequired = false)]
        public string Trader { get; set; }

        [ProtoMember(24, IsRequired = true)]
        public Exchange Exchange { get; set; }

        [ProtoMember(25, IsRequired = false)]
        public DateTime ExpiryDate { get; set; }     // Futures Expiry
        #endregion

        #region Execution Specific stuff (Additions, 25/11/2013
        [ProtoMember(26, IsRequired = false)]
        public OpenClose OpenClose { get; set; } // Denotes whether it is an open or close position trade

        [ProtoMember(27, IsRequired = false)]
        public char Capacity { get; set; } // A, G, P, W

        [ProtoMember(28, IsRequired = false)]
        public string Text { get; set; } // An exchange message
        #endregion

        public ExecutionReport() { }

        #region IMessage

        /// <summary>
        /// ToArray copies out every byte written, whatever the stream position, so no rewind is
        /// needed; each call builds a new array from the object's current values.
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

            // Deserialize constructs a separate instance. The assignments below copy each of its
            // 27 tagged members onto this object, so any member missing from the data takes the
            // new instance's default and replaces what this object held.
            ExecutionReport deserialized = ProtoBuf.Serializer.Deserialize<ExecutionReport>(ms);
            this.Account = deserialized.Account;
            this.AverageTradePrice = deserialized.AverageTradePrice;
            this.Broker = deserialized.Broker;
            this.Capacity = deserialized.Capacity;
            // Assigning through the property rather than the backing field is what regenerates
            // CounterPartyDisplay after decoding, since the display text itself is not in the
            // data.
            this.CounterParty = deserialized.CounterParty;
            this.Exchange = deserialized.Exchange;
            this.ID = deserialized.ID;
            this.ExpiryDate = deserialized.ExpiryDate;
            this.Name = deserialized.Name;
            this.OpenClose = deserialized.OpenClose;
            this.OrderID = deserialized.OrderID;
            this.OrderPrice = deserialized.OrderPrice;
            this.OrderQuantity = deserialized.OrderQuantity;
            this.OrderType = deserialized.OrderType;
            this.OriginalID = deserialized.OriginalID;
            this.RemainingQty = deserialized.RemainingQty;
            this.ReportID = deserialized.ReportID;
            this.SecurityType = deserialized.SecurityType;
            this.Side = deserialized.Side;
            this.Status = deserialized.Status;
            this.Symbol = deserialized.Symbol;
            this.Text = deserialized.Text;
            this.TimeInForce = deserialized.TimeInForce;
            this.TradePrice = deserialized.TradePrice;
            this.TradeQuantity = deserialized.TradeQuantity;
            this.Trader = deserialized.Trader;
            this.TransactTime = deserialized.TransactTime;
        }

        #endregion
    } // ExecutionReport

    /// <summary>
    /// Carries many execution reports in one message as a dictionary keyed by string. protobuf-net
    /// writes the dictionary as a repeated sequence of key/value entries, and each value is encoded
    /// with the ExecutionReport contract above.
    /// </summary>
    [ProtoContract]
    public class ExecutionReports : IMessage
    {
        [ProtoMember(1, IsRequired = true)]
        public Dictionary<string, Alvero.GardeVex.Data.ExecutionReport> Reports { get; set; }

        #region IMessage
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

            ExecutionReports deserialized = ProtoBuf.Serializer.Deserialize<ExecutionReports>(ms);
            // Takes over the dictionary the deserializer built instead of copying its entries, so
            // whatever Reports referenced before is replaced, not merged.
            this.Reports = deserialized.Reports;
        }
        #endregion

        // Used to grab the pb file
        public string GetProto()
        {
            // protobuf-net generates this schema from the attributes. It includes the nested
            // ExecutionReport message, so changing a tag above changes the text returned here.
            return ProtoBuf.Serializer.GetProto<ExecutionReports>();
        }
    } // ExecutionReports

    [ProtoContract]
    public class SingleOrders : IMessage // Wrapper class used to send a SingleOrder[] array to the clients - circumvent each single order sent in stream
    {
        /// <summary>
        /// Same wrapper layout as ExecutionReports: a string-keyed dictionary whose values are
        /// encoded with the SingleOrder contract.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public Dictionary<string, SingleOrder> Orders { get; set; }     // Need a collection for multiple orders

        #region IMessage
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

            SingleOrders deserialized = ProtoBuf.Serializer.Deserialize<SingleOrders>(ms);
            // The decoded dictionary replaces Orders outright; entries this object held before
            // decoding are dropped.
            this.Orders = deserialized.Orders;
        }
        #endregion

        // Used to grab the .proto file
        public string GetProto()
        {
            return ProtoBuf.Serializer.GetProto<SingleOrders>();
        }
    } //SingleOrders

    // Position Report - Broker level
    [ProtoContract]
    public class Holdings : IMessage
    {
        /// <summary>
        /// Each Holding value is written with its own contract inside a repeated key/value entry
        /// keyed by string.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public Dictionary<string, Holding> Data { get; set; }

        #region IMessage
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

            Holdings deserialized = ProtoBuf.Serializer.Deserialize<Holdings>(ms);
            // The deserializer's dictionary replaces Data outright; nothing from the previous
            // collection is kept.
            this.Data = deserialized.Data;
        }
        #endregion

        // Used to grab the pb file
        public string GetProto()
        {
            // Returns the schema text for Holdings, including the Holding message it depends on.
            return ProtoBuf.Serializer.GetProto<Holdings>();
        }
    } // Holdings
}

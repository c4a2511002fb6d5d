/*
 * Carries a request to cancel or replace an earlier order as a protobuf-net message. IsReplace
 * tells the two cases apart, and OriginalClientOrderID points back at the order being changed.
 * Encode writes the whole object to a byte array using the numbered ProtoMember fields. Decode
 * reads bytes into a temporary instance and copies each of the fifteen members onto this one, so
 * existing references to this object see the new values. The field numbers are the wire format, so
 * they must stay stable with whatever decodes these bytes.
 */
using System;
using System.IO;
using System.Linq;
using ProtoBuf;

namespace Alvero.GardeVex.Data
{
    [ProtoContract]
    public class CancelReplaceOrder : IMessage
    {
        /// <summary>
        /// Plain backing fields for the properties below. No setter validates or converts a value.
        /// </summary>
        string orderId;
        string symbol;
        Side side;
        string clientOrderID;
        DateTime transactTime;
        string clientId;
        int orderQty;
        double orderPrice;
        string origClientOrderID;
        CounterParty counterParty;
        string account;
        bool isReplace;
        string broker;
        SecurityType securityType;
        double triggerPrice;

        [ProtoMember(1, IsRequired=true)]
        public string OriginalClientOrderID
        {
            get { return origClientOrderID; }
            set { origClientOrderID = value; }
        }

        [ProtoMember(2, IsRequired = true)]
        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        /// <summary>
        /// Members marked IsRequired = false (Side, OrderQuantity, OrderPrice, CounterParty,
        /// TriggerPrice) are left out of the output by protobuf-net when they hold their default
        /// value. They then decode back to that default.
        /// </summary>
        [ProtoMember(3, IsRequired = false)]
        public Side Side
        {
            get { return side; }
            set { side = value; }
        }

        [ProtoMember(4, IsRequired = true)]
        public string ClientOrderID
        {
            get { return clientOrderID; }
            set { clientOrderID = value; }
        }

        [ProtoMember(5, IsRequired = true)]
        public DateTime TransactTime
        {
            get { return transactTime; }
            set { transactTime = value; }
        }

        [ProtoMember(6, IsRequired = true)]
        public string ClientID
        {
            get { return clientId; }
            set { clientId = value; }
        }

        [ProtoMember(7, IsRequired = false)]
        public int OrderQuantity
        {
            get { return orderQty; }
            set { orderQty = value; }
        }

        [ProtoMember(8, IsRequired = false)]
        public double OrderPrice
        {
            get { return orderPrice; }
            set { orderPrice = value; }
        }

        [ProtoMember(9, IsRequired = true)]
        public string OrderId
        {
            get { return orderId; }
            set { orderId = value; }
        }

        [ProtoMember(10, IsRequired = false)]
        public CounterParty CounterParty
        {
            get { return counterParty; }
            set { counterParty = value; }
        }

        [ProtoMember(11, IsRequired = true)]
        public string Account
        {
            get { return account; }
            set { account = value; }
        }

        [ProtoMember(12, IsRequired = true)]
        public bool IsReplace
        {
            get { return isReplace; }
            set { isReplace = value; }
        }

        [ProtoMember(13, IsRequired = true)]
        public String Broker
        {
            get { return broker; }
            set { broker = value; }
        }

        [ProtoMember(14, IsRequired = true)]
        public SecurityType SecurityType
        {
            get { return securityType; }
            set { securityType = value; }
        }

        [ProtoMember(15, IsRequired = false)]
        public double TriggerPrice
        {
            get { return triggerPrice; }
            set { triggerPrice = value; }
        }


        /// <summary>
        /// ToArray copies out only the bytes actually written, not the stream's whole internal
        /// buffer.
        /// </summary>
        public byte[] Encode()
        {
            MemoryStream ms = new MemoryStream();
            Serializer.Serialize<CancelReplaceOrder>(ms, this);
            return ms.ToArray();
        }

        /// <summary>
        /// Each property is copied by hand, so a member added to the contract must also be added to
        /// this list. Otherwise it is dropped on decode even though Encode wrote it.
        /// </summary>
        public void Decode(byte[] data)
        {
            CancelReplaceOrder msg = Serializer.Deserialize<CancelReplaceOrder>(new MemoryStream(data));
            this.Account = msg.Account;
            this.ClientID = msg.ClientID;
            this.ClientOrderID = msg.ClientOrderID;
            this.CounterParty = msg.CounterParty;
            this.OrderId = msg.OrderId;
            this.OrderPrice = msg.OrderPrice;
            this.OrderQuantity = msg.OrderQuantity;
            this.OriginalClientOrderID = msg.OriginalClientOrderID;
            this.Side = msg.Side;
            this.Symbol = msg.Symbol;
            this.TransactTime = msg.TransactTime;
            this.IsReplace = msg.IsReplace;
            this.Broker = msg.Broker;
            this.SecurityType = msg.SecurityType;
            this.TriggerPrice = msg.TriggerPrice;
        }
    }
}

/*
 * Carries a request to cancel an order and moves it over a stream in a fixed field order. Write
 * and Read must stay in step: client ID, client order ID, counter party, order ID, quantity, order
 * type byte, original client order ID, side byte, symbol, time ticks, account. DealType and Broker
 * are held in memory but are not part of that stream, so Read leaves them as they were.
 */
using System;
using Alvero.Serialization.Fast;
using System.IO;

namespace Alvero.Trader.Data
{
    ///<summary >
    /// Order cancel request that is sent from the client to the server
    ///</summary>
    public class OrderCancelRequest
    {
        private string originalClientOrderID;
        private string symbol;
        private Side side;
        private string clientOrderID;
        private DateTime transactTime;
        private string clientID;
        private int orderQuantity;
        private OrderType orderType;
        private string orderId;
        private CounterParty counterParty;
        private string account;
        private DealType dealType;
        private string broker;

        public string OriginalClientOrderID
        {
            get { return originalClientOrderID; }
            set { originalClientOrderID = value; }
        }

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        public Side Side
        {
            get { return side; }
            set { side = value; }
        }

        public string ClientOrderID
        {
            get { return clientOrderID; }
            set { clientOrderID = value; }
        }

        public DateTime TransactTime
        {
            get { return transactTime; }
            set { transactTime = value; }
        }

        public string ClientID
        {
            get { return clientID; }
            set { clientID = value; }
        }

        public int OrderQuantity
        {
            get { return orderQuantity; }
            set { orderQuantity = value; }
        }

        public OrderType OrderType
        {
            get { return orderType; }
            set { orderType = value; }
        }

        public string OrderId
        {
            get { return orderId; }
            set { orderId = value; }
        }

        public CounterParty CounterParty
        {
            get { return counterParty; }
            set { counterParty = value; }
        }

        public string Account
        {
            get { return account; }
            set { account = value; }
        }

        public DealType DealType
        {
            get { return dealType; }
            set { dealType = value; }
        }

        public string Broker
        {
            get { return broker; }
            set { broker = value; }
        }

        /// <summary>
        /// BinaryWriter.Write(string) throws on null, so every string field and counterParty must
        /// be set before this is called.
        /// </summary>
        public void Write(BinaryWriter bw)
        {
            bw.Write(clientID);
            bw.Write(clientOrderID);
            counterParty.Write(bw);
            bw.Write(orderId);
            bw.Write(orderQuantity);
            // Enums travel as a single byte, so Read gets back the same member only while each
            // value fits in 0 to 255.
            bw.Write((byte)orderType);
            bw.Write(originalClientOrderID);
            bw.Write((byte)side);
            bw.Write(symbol);
            // Only the tick count is written; Read rebuilds the DateTime with Kind Unspecified, so
            // any UTC or local marking is lost.
            bw.Write(transactTime.Ticks);
            bw.Write(account);
        }
        public void Read(BinaryReader br)
        {
            clientID = br.ReadString();
            clientOrderID = br.ReadString();
            // A fresh CounterParty is created on each read and fills itself from the stream at the
            // point where Write placed it.
            counterParty = new CounterParty();
            counterParty.Read(br);
            orderId = br.ReadString();
            orderQuantity = br.ReadInt32();
            orderType = (OrderType)br.ReadByte();
            originalClientOrderID = br.ReadString();
            side = (Side)br.ReadByte();
            symbol = br.ReadString();
            transactTime = new DateTime(br.ReadInt64());
            account = br.ReadString();
        }
    }
}

using System;
using System.IO;

namespace Alvero.Trader.Data
{
	/// <summary>
	/// Used by ReplaceOrder on teh FIX object.
	/// </summary>
	public class OrderReplaceRequest
	{
        private string originalClientOrderID;
        /// <summary>
        /// The orginal CLientOrderID - used to go up to the Fix server the when we create a CancelOrderList
        /// </summary>
        public string OriginalClientOrderID
        {
            get { return originalClientOrderID; }
            set { originalClientOrderID = value; }
        }

        private string symbol;
		/// <summary>
		/// The instrument (Our ISIN).
		/// </summary>
		public string Symbol
		{
			get { return symbol; }
			set { symbol = value; }
		}
	
		private Side side;
		/// <summary>
		/// Side - Bid or Offer, Buy or Sell etc.
		/// </summary>
		public Side Side
		{
			get { return side; }
			set { side = value; }
		}

        private string clientOrderID;
		/// <summary>
		/// Our own ID for the order.
		/// </summary>
		public string ClientOrderID
		{
			get { return clientOrderID; }
			set { clientOrderID = value; }
		}
		
		private DateTime transactTime;
		/// <summary>
		/// Datetime for transaction (not really used).
		/// </summary>
		public DateTime TransactTime
		{
			get { return transactTime; }
			set { transactTime = value; }
		}

        private string clientID;
        /// <summary>
        /// Client ID.
        /// </summary>
        public string ClientID
        {
            get { return clientID; }
            set { clientID = value; }
        }

        private int newVolume;
		/// <summary>
		/// The new size (quantity).
		/// </summary>
		public int NewVolume
		{
			get { return newVolume; }
			set { newVolume = value; }
		}

        private double newPrice;
		/// <summary>
		/// The new order price.
		/// </summary>
		public double NewPrice
		{
			get { return newPrice; }
			set { newPrice = value; }
		}
	
		private OrderType orderType;
		/// <summary>
		/// Order type..
		/// 
		/// </summary>
		public OrderType OrderType
		{
			get { return orderType; }
			set { orderType = value; }
		}

        private string orderId;
		/// <summary>
		/// Order id from our trade capture system.
		/// </summary>
		public string OrderId
		{
			get { return orderId; }
			set { orderId = value; }
		}

        private CounterParty counterParty;
        /// <summary>
		/// The counter party for whom the order is for.
		/// </summary>
		public CounterParty CounterParty
		{
			get { return counterParty; }
			set { counterParty = value; }
		}

        private String account;
		/// <summary>
		/// The Clearing Account where the order despite the countert party originates from.
		/// </summary>
		public string Account
		{
			get { return account; }
			set { account = value; }
		}

        private DealType dealType;
		/// <summary>
		/// Dealtype (not really used).
		/// </summary>
		public DealType DealType
		{
		    get { return dealType; }
		    set { dealType = value; }
		}

        private String broker;
		/// <summary>
		/// The external trading system (we might not need).
		/// </summary>
		public string Broker
		{
			get { return broker; }
			set { broker = value; }
		}
	
		private double triggerPrice; 
		/// <summary>
		/// Trigger Price for Stoploss or TrailStop (not implemented).
		/// </summary>
		public double TriggerPrice 
  		{
			get { return triggerPrice; }
			set { triggerPrice = value; }
		}

        /// <summary>
        /// The field order here must match Read exactly. TriggerPrice, DealType, Broker and
        /// ExtraProperties are not written. A null string field throws.
        /// </summary>
        public void Write(BinaryWriter bw)
        {
            bw.Write(clientID);
            bw.Write(clientOrderID);
            counterParty.Write(bw);
            bw.Write(orderId);
            bw.Write(newVolume);
            bw.Write(newPrice);
            bw.Write((byte)orderType);
            bw.Write(originalClientOrderID);
            bw.Write((byte)side);
            bw.Write(symbol);
            // The DateTime is stored as Ticks only, so its Kind is lost and comes back as
            // Unspecified.
            bw.Write(transactTime.Ticks);
            bw.Write(account);
        }

        /// <summary>
        /// Reads in the same order as Write. Fields that Write skips keep their previous values.
        /// </summary>
        public void Read(BinaryReader br)
        {
            clientID = br.ReadString();
            clientOrderID = br.ReadString();
            counterParty = new CounterParty();
            counterParty.Read(br);
            orderId = br.ReadString();
            newVolume = br.ReadInt32();
            newPrice = br.ReadDouble();
            orderType = (OrderType)br.ReadByte();
            originalClientOrderID = br.ReadString();
            side = (Side)br.ReadByte();
            symbol = br.ReadString();
            transactTime = new DateTime(br.ReadInt64());
            account = br.ReadString();
        }

        private object extraProperties;

        public object ExtraProperties
        {
            get { return extraProperties; }
            set { extraProperties = value; }
        }

    }

}

/*
 * Records a rejected cancel request for an order (identifiers, status, reason, side, quantity,
 * price) and copies it to and from a binary stream in one fixed field order. An event-args wrapper
 * carries a reject to event handlers.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Alvero.Serialization.Fast;

namespace Alvero.Trader.Data
{
	public class OrderCancelReject:Entity
	{
		private string originalClientOrderID;
		private OrderStatus orderStatus;
		private string broker;
		private string account;
		private DateTime transactTime;
		private OrderCancelRejectReason rejectReason;
		private string text;
		private int orderQuantity;
		private double price;
		private Side side;
		private string clientOrderID;
		private string orderID;

		public string OriginalClientOrderID
		{get { return originalClientOrderID; } set { originalClientOrderID = value; }}

		public OrderStatus OrderStatus
		{get { return orderStatus; } set { orderStatus = value; }}

		public string Broker
		{get { return broker; } set { broker = value; }}

		public string Account
		{get { return account; } set { account = value; }}

		public DateTime TransactTime
		{get { return transactTime; } set { transactTime = value; }}

		public OrderCancelRejectReason RejectReason
		{get { return rejectReason; } set { rejectReason = value; }}

		public string Text
		{get { return text; } set { text = value; }}

		public int OrderQuantity
		{get { return orderQuantity; } set { orderQuantity = value; }}

		public double Price
		{get { return price; } set { price = value; }}

		public Side Side
		{get { return side; } set { side = value; }}

		public string ClientOrderID
		{get { return clientOrderID; } set { clientOrderID = value;	 }}

		public string OrderID
		{
			get { return orderID; }
			set { orderID = value; }
		}

		/// <summary>
		/// Field order here is the stream format and must match Read. Enums are stored as single
		/// bytes, so their values must fit 0 to 255. BinaryWriter.Write(string) throws on null, so
		/// every string field needs a value first.
		/// </summary>
		public void Write(BinaryWriter sw)
		{
			sw.Write(account);
			// Exchange comes from Entity and is written second, between account and broker.
			sw.Write((byte)Exchange);
			sw.Write(broker);
			sw.Write(clientOrderID);
			sw.Write(orderID);
			sw.Write(orderQuantity);
			sw.Write((byte)orderStatus);
			sw.Write(originalClientOrderID);
			sw.Write(price);
			sw.Write((byte)rejectReason);
			sw.Write((byte)side);
			sw.Write(text);
			// Only ticks are kept; the value read back has DateTimeKind.Unspecified.
			sw.Write(transactTime.Ticks);
			
		}

		

		/// <summary>
		/// Reads in Write's order; each byte is cast back to its enum without range checks.
		/// </summary>
		public void Read(BinaryReader sr)
		{
			account = sr.ReadString();
			Exchange = (Exchange)sr.ReadByte();
			broker= sr.ReadString();
			clientOrderID= sr.ReadString();
			orderID= sr.ReadString();
			orderQuantity= sr.ReadInt32();
			orderStatus= (OrderStatus)sr.ReadByte();
			originalClientOrderID= sr.ReadString();
			price = sr.ReadDouble();
			rejectReason= (OrderCancelRejectReason)sr.ReadByte();
			side= (Side)sr.ReadByte();
			text= sr.ReadString();
			transactTime = new DateTime(sr.ReadInt64());
		}
	}

	/// <summary>
	/// Carries the reject given to the constructor; it is read-only afterwards.
	/// </summary>
	public class OrderCancelRejectEventArgs : EventArgs
	{
		private OrderCancelReject reject;
		public OrderCancelRejectEventArgs(	OrderCancelReject reject)
		{
			this.reject = reject;
		}
		public OrderCancelReject OrderCancelReject
		{
			get { return reject;}
		}

	}
}

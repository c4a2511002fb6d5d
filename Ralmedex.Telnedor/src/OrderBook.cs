/*
 * Defines the Order record, read from a binary layout spanning offsets 0-124, and four small
 * wrappers that pair an Action with an order, deal, position or unmatched deal. Order.Read
 * consumes fields strictly in the offset order given in its comments, so each field's width
 * decides where the next one starts. Its time stamps are decoded against today's date and kept as
 * strings. Clone copies an order using the same default-skipping rules as Deal.Clone.
 */
using System;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;
using Bamboo.Prevalence.Collections;

namespace Ralmedex.Telnedor
{
	/// <summary>
	/// Each wrapper holds just the Action and its data item as public fields; nothing here checks
	/// that either one is set.
	/// </summary>
	[Serializable()]
   public class OrderAction
	{
		public Action MyAction;
		public Order OrderData;
	}

	[Serializable()]
   public class DealAction
	{
		public Action MyAction;
		public Deal DealData;
	}

	[Serializable()]
   public class PositionAction
	{
		public Action MyAction;
		public Position PositionData;
	}

	[Serializable()]
   public class UnmatchedDealAction
	{
		public Action MyAction;
		public UnmatchedDeal DealData;
	}

	/// <summary>
	/// Contract details come from ContractBase. The fields below are the order's own data, kept as
	/// read from the record, including the Unused byte.
	/// </summary>
	[Serializable()]
   public class Order : ContractBase, IComparable
	{
		private long _Seq;
		private string _OrderDate;
		private string _Member;
		private string _User;
		private string _Principle;
		private string _Dealer;
		private string _ReferenceCode;
		private string _SubReferenceCode;
		private char _BuySell;
		private char _Type;
		private int _Qty;
		private double _Price;
		private double _Spot;
		private string _OrderTime;
		private string _ExpiryTime;
		private int _OrigQty;
		private double _RateVol;
		private double _OrderPrice;
		private string _ExchangeRef;
		private char _State;
		private byte _Unused;
		private string _ClearingMember;
		private short _ODRType;
		private string _EnterTime;
	
		public Order()
		{
		}

		/// <summary>
		/// Base-class values are copied only when they are not at their defaults. CompareString
		/// treats null and "" alike, so an empty Group is skipped, and a Strike or ContractType of
		/// 0 is left out. Every order field, Unused included, is then copied without checks.
		/// </summary>
		public Order Clone()
		{
			Order o = new Order();

			if (Operators.CompareString(Group, null, false) != 0) {
				o.Group = Group;
			}

			if (DateTime.Compare(SettlementDate, DateTime.MinValue) != 0) {
				o.SettlementDate = SettlementDate;
			}

			if (Strike != 0) {
				o.Strike = Strike;
			}

			if (Operators.CompareString(PutCall, null, false) != 0) {
				o.PutCall = PutCall;
			}

			if (ContractType != 0) {
				o.ContractType = ContractType;
			}

			if (Operators.CompareString(SYVIRIXName, null, false) != 0) {
				o.SYVIRIXName = SYVIRIXName;
			}

			if (Operators.CompareString(Contract, null, false) != 0) {
				o.Contract = Contract;
			}

			if (Operators.CompareString(UnderlyingName, null, false) != 0) {
				o.UnderlyingName = UnderlyingName;
			}

			if (Operators.CompareString(SecondUnderlyingName, null, false) != 0) {
				o.SecondUnderlyingName = SecondUnderlyingName;
			}
			
			if (Underlying != null) {
				o.Underlying = Underlying;
			}

			if (SecondUnderlying != null) {
				o.SecondUnderlying = SecondUnderlying;
			}

			o.Seq = _Seq;
			o.OrderDate = _OrderDate;
			o.Member = _Member;
			o.User = _User;
			o.Principle = _Principle;
			o.Dealer = _Dealer;
			o.ReferenceCode = _ReferenceCode;
			o.SubReferenceCode = _SubReferenceCode;
			o.BuySell = _BuySell;
			o.Type = _Type;
			o.Qty = _Qty;
			o.Price = _Price;
			o.Spot = _Spot;
			o.OrderTime = _OrderTime;
			o.ExpiryTime = _ExpiryTime;
			o.OrigQty = _OrigQty;
			o.RateVol = _RateVol;
			o.OrderPrice = _OrderPrice;
			o.ExchangeRef = _ExchangeRef;
			o.State = _State;
			o.Unused = _Unused;
			o.ClearingMember = _ClearingMember;
			o.ODRType = _ODRType;
			o.EnterTime = _EnterTime;

			return o;
		}

		#region "properties" 
		public long Seq {
			get { return _Seq; }
			set { _Seq = value; }
		}

		/// <summary>
		/// Holds the string produced by Helper.CalcDate, not a DateTime.
		/// </summary>
		public string OrderDate {
			get { return _OrderDate; }
			set { _OrderDate = value; }
		}

		public string Member {
			get { return _Member; }
			set { _Member = value; }
		}

		public string User {
			get { return _User; }
			set { _User = value; }
		}

		public string Principle {
			get { return _Principle; }
			set { _Principle = value; }
		}

		public string Dealer {
			get { return _Dealer; }
			set { _Dealer = value; }
		}

		public string ReferenceCode {
			get { return _ReferenceCode; }
			set { _ReferenceCode = value; }
		}

		public string SubReferenceCode {
			get { return _SubReferenceCode; }
			set { _SubReferenceCode = value; }
		}

		public char BuySell {
			get { return _BuySell; }
			set { _BuySell = value; }
		}

		public char Type {
			get { return _Type; }
			set { _Type = value; }
		}

		public int Qty {
			get { return _Qty; }
			set { _Qty = value; }
		}

		public double Price {
			get { return _Price; }
			set { _Price = value; }
		}

		public double Spot {
			get { return _Spot; }
			set { _Spot = value; }
		}

		/// <summary>
		/// Holds the text form of a DateTime from Helper.CalcTime; ExpiryTime and EnterTime are
		/// filled the same way.
		/// </summary>
		public string OrderTime {
			get { return _OrderTime; }
			set { _OrderTime = value; }
		}

		public string ExpiryTime {
			get { return _ExpiryTime; }
			set { _ExpiryTime = value; }
		}

		/// <summary>
		/// Read fills Qty from offsets 55-58 and OrigQty from 83-86; nothing here keeps the two in
		/// step.
		/// </summary>
		public int OrigQty {
			get { return _OrigQty; }
			set { _OrigQty = value; }
		}

		public double RateVol {
			get { return _RateVol; }
			set { _RateVol = value; }
		}

		public double OrderPrice {
			get { return _OrderPrice; }
			set { _OrderPrice = value; }
		}

		public string ExchangeRef {
			get { return _ExchangeRef; }
			set { _ExchangeRef = value; }
		}

		public char State {
			get { return _State; }
			set { _State = value; }
		}

		/// <summary>
		/// Kept so that Clone carries the byte at offset 113 along with every other field.
		/// </summary>
		public byte Unused {
			get { return _Unused; }
			set { _Unused = value; }
		}

		public string ClearingMember {
			get { return _ClearingMember; }
			set { _ClearingMember = value; }
		}

		public short ODRType {
			get { return _ODRType; }
			set { _ODRType = value; }
		}

		public string EnterTime {
			get { return _EnterTime; }
			set { _EnterTime = value; }
		}
		#endregion

		#region IComparable Members

		public int CompareTo(object obj)
		{
			int i = default(int);
			return i;
		}

		#endregion

		#region "Order" 
		/// <summary>
		/// Returns true for every order without checking any field.
		/// </summary>
		public bool IsComplete {
			get { return true; }
		}
		#endregion

		/// <summary>
		/// Reads one order from br's current position. Helper.CalcTime builds OrderTime, ExpiryTime
		/// and EnterTime from DateTime.Today, the local date when Read runs, rather than from the
		/// record's own date field, and then converts them to strings.
		/// </summary>
		public void Read(BinaryReader br)
		{
			// The four bytes at offsets 0-3 are read as an Int32 and widened into the long Seq.
			Seq = br.ReadInt32();
			// Sequence number			0-3		Long
			int Date = Conversions.ToInteger(br.ReadUInt16().ToString());
			// The unsigned 16-bit date goes through a string round trip that leaves its value, 0
			// to 65535, unchanged. Helper.CalcDate then turns it into the OrderDate string.
			OrderDate = Helper.CalcDate(Date);
			// Order date				4-5		Integer
			Member = Helper.ReadSyvirixString(br, 5);
			// Member code				6-10	AlphaNumeric
			User = Helper.ReadSyvirixString(br, 3);
			// User						11-13	AlphaNumeric
			Principle = Helper.ReadSyvirixString(br, 5);
			// Principal code			14-18	AlphaNumeric
			Dealer = Helper.ReadSyvirixString(br, 3);
			// Dealer code				19-21	AlphaNumeric
			ReferenceCode = Helper.ReadSyvirixString(br, 9);
			// Reference code			22-30	AlphaNumeric
			SubReferenceCode = Helper.ReadSyvirixString(br, 3);
			// Sub-Ref code				31-33	AlphaNumeric
			SYVIRIXName = Helper.ReadSyvirixString(br, 19);
			// Contract code			34-52	AlphaNumeric
			BuySell = br.ReadChar();
			// B / S					53		1-Char
			Type = br.ReadChar();
			// Type						54		1-Char
            //		0	Spot
            //		1	Future
            //		2	Strategy
            //      Y  New Order
            //      X  Cancel
            //      W  Reinstate
            //      R  Replace
			Qty = br.ReadInt32();
			// Total quantity			55-58	
			Price = br.ReadDouble();
			// Outright Price			59-66	Double
			Spot = br.ReadDouble();
			// Spot						67-74	Double
            OrderTime = Conversions.ToString(Helper.CalcTime(DateTime.Today, br.ReadBytes(4), false));
			// Order Time Stamp			75-78	Long
            ExpiryTime = Conversions.ToString(Helper.CalcTime(DateTime.Today, br.ReadBytes(4), false));
			// Expiry Time Stamp		79-82	Long
			OrigQty = br.ReadInt32();
			// Original qty				83-86	Integer
			RateVol = br.ReadDouble();
			// Volatility				87-94	Double
			OrderPrice = br.ReadDouble();
			// Order Price				95-102	Double
			ExchangeRef = Helper.ReadSyvirixString(br, 9);
			// Exchange reference		103-111	AlphaNumeric
			State = br.ReadChar();
			// State					112		1-Char	
			Unused = br.ReadByte();
			// Unused					113		1-Char
			ClearingMember = Helper.ReadSyvirixString(br, 5);
			// Clearing Member code		114-118	AlphaNumeric
			ODRType = br.ReadInt16();
			// Order Type				119-120	Integer	
            //		0 Normal
            //		4 Combination leg
            //		8  Mass Quote
            //		16  Order Block
            //		32  Basket
			EnterTime = Conversions.ToString(Helper.CalcTime(DateTime.Today, br.ReadBytes(4), false));
            // Entry Time Stamp			121-124	Long
		}
	}
}

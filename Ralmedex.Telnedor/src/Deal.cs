/*
 * Holds one traded deal on a contract and fills it from a fixed binary record that, per the offset
 * comments in Read, spans offsets 0-99. Read consumes fields strictly in record order, so the
 * reader must sit at a record start, and each field's width decides where the next one begins. A
 * deal can be turned into and filled from a SyvirixDeal, copied with Clone, ordered by Time
 * through CompareTo, and read by field name through the Properties indexer.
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
	/// Contract details such as Group, Strike and Underlying come from ContractBase; the fields
	/// below hold only the deal's own data.
	/// </summary>
	[Serializable()]
   public class Deal : ContractBase, IComparable
	{
		#region "private variables" 
		private long _Seq;
		private int _Qty;
		private DateTime _Time;
		private double _Price;
		private double _Spot;
		private double _RateVol;
		private string _ExchangeRef;
		private long _DealSeq;
		private string _SubAcc;
		private char _DFType;
		//	0 (Space)	Standard
		//	1	Future
		//	3	Strike
		//	4	Basket - single underlying
		//	5	Basket - multiple underlyings
		private char _BuySell;
		private string _Dealer;
		private string _ReferenceCode;
		private string _Member;
		private string _Principle;
		#endregion

		public Deal()
		{

		}

        /// <summary>
        /// Copies only the fields that SyvirixDeal carries, so Spot, RateVol and DFType keep whatever
        /// values they had before.
        /// </summary>
        public void InitFromSyvirixDeal(SyvirixDeal pDeal)
		{
			_BuySell = pDeal.BuySell;
			Contract = pDeal.Contract;
			_Dealer = pDeal.Dealer;
			_DealSeq = pDeal.DealSeq;
			_ExchangeRef = pDeal.ExchangeRef;
			_Member = pDeal.Member;
			_Price = pDeal.Price;
			_Principle = pDeal.Principle;
			_Qty = pDeal.Qty;
			_ReferenceCode = pDeal.ReferenceCode;
			_Seq = pDeal.Seq;
			_SubAcc = pDeal.SubAcc;
			_Time = pDeal.Time;
		}

        /// <summary>
        /// Builds a new SyvirixDeal on each read, so changing the result does not change this deal.
        /// Date is Time with the time of day cut off.
        /// </summary>
        public SyvirixDeal SyvirixDeal
		{
			get {
				SyvirixDeal pDeal = new SyvirixDeal();
				pDeal.BuySell = _BuySell;
				pDeal.Contract = Contract;
				pDeal.Dealer = _Dealer;
				pDeal.DealSeq = _DealSeq;
				pDeal.ExchangeRef = _ExchangeRef;
				pDeal.Member = _Member;
				pDeal.Price = _Price;
				pDeal.Principle = _Principle;
				pDeal.Qty = _Qty;
				pDeal.ReferenceCode = _ReferenceCode;
				pDeal.Seq = _Seq;
				pDeal.SubAcc = _SubAcc;
				pDeal.Time = _Time;
				pDeal.Date = new DateTime(pDeal.Time.Year, pDeal.Time.Month, pDeal.Time.Day);
				return pDeal;
			}
		}

        /// <summary>
        /// Builds a new Deal from this one. Base-class values are copied only when they differ from
        /// their defaults, and then every deal field is copied without checks. Unlike
        /// InitFromSyvirixDeal, this also copies Spot, RateVol and DFType.
        /// </summary>
        public Deal Clone()
		{
			Deal d = new Deal();
			
			// CompareString treats null and an empty string as equal, so a Group that is null or
			// "" is skipped and the copy keeps its own default.
			if (Operators.CompareString(Group, null, false) != 0) {
				d.Group = Group;
			}

			if (DateTime.Compare(SettlementDate, DateTime.MinValue) != 0) {
				d.SettlementDate = SettlementDate;
			}

			// A Strike of 0 is not assigned, so the copy keeps its default; ContractType below
			// follows the same rule.
			if (Strike != 0) {
				d.Strike = Strike;
			}

			if (Operators.CompareString(PutCall, null, false) != 0) {
				d.PutCall = PutCall;
			}

			if (ContractType != 0) {
				d.ContractType = ContractType;
			}

			if (Operators.CompareString(SYVIRIXName, null, false) != 0) {
				d.SYVIRIXName = SYVIRIXName;
			}

			if (Operators.CompareString(Contract, null, false) != 0) {
				d.Contract = Contract;
			}

			if (Operators.CompareString(UnderlyingName, null, false) != 0) {
				d.UnderlyingName = UnderlyingName;
			}

			if (Operators.CompareString(SecondUnderlyingName, null, false) != 0) {
				d.SecondUnderlyingName = SecondUnderlyingName;
			}
			
			if (Underlying != null) {
				d.Underlying = Underlying;
			}

			if (SecondUnderlying != null) {
				d.SecondUnderlying = SecondUnderlying;
			}

			d.Seq = _Seq;
			d.Qty = _Qty;
			d.Time = _Time;
			d.Price = _Price;
			d.Spot = _Spot;
			d.RateVol = _RateVol;
			d.ExchangeRef = _ExchangeRef;
			d.DealSeq = _DealSeq;
			d.SubAcc = _SubAcc;
			d.DFType = _DFType;
			d.BuySell = _BuySell;
			d.Dealer = _Dealer;
			d.ReferenceCode = _ReferenceCode;
			d.Member = _Member;
			d.Principle = _Principle;

			return d;
		}

		#region "properties" 
		public long Seq {
			get { return _Seq; }
			set { _Seq = value; }
		}

		public int Qty {
			get { return _Qty; }
			set { _Qty = value; }
		}

		public DateTime Time {
			get { return _Time; }
			set { _Time = value; }
		}

		public double Price {
			get { return _Price; }
			set { _Price = value; }
		}

		public double Spot {
			get { return _Spot; }
			set { _Spot = value; }
		}

		public double RateVol {
			get { return _RateVol; }
			set { _RateVol = value; }
		}

		public string ExchangeRef {
			get { return _ExchangeRef; }
			set { _ExchangeRef = value; }
		}

		public long DealSeq {
			get { return _DealSeq; }
			set { _DealSeq = value; }
		}

		public string SubAcc {
			get { return _SubAcc; }
			set { _SubAcc = value; }
		}

		public char DFType {
			get { return _DFType; }
			set { _DFType = value; }
		}

		public char BuySell {
			get { return _BuySell; }
			set { _BuySell = value; }
		}

		public string Dealer {
			get { return _Dealer; }
			set { _Dealer = value; }
		}

		public string ReferenceCode {
			get { return _ReferenceCode; }
			set { _ReferenceCode = value; }
		}

		public string Member {
			get { return _Member; }
			set { _Member = value; }
		}

		public string Principle {
			get { return _Principle; }
			set { _Principle = value; }
		}
		#endregion

		#region IComparable Members

		/// <summary>
		/// Orders deals by Time only, so two deals at the same instant compare as 0. The argument
		/// must be a Deal: any other type fails the cast, and null fails on d.Time.
		/// </summary>
		public int CompareTo(object obj)
		{
			Deal d = ((Deal)(obj));

			return this.Time.CompareTo(d.Time);
		}

		#endregion

		#region "Deal" 

		/// <summary>
		/// Returns true for every deal; nothing is checked.
		/// </summary>
		public bool IsComplete {
			get { return true; }
		}
		#endregion

		/// <summary>
		/// Looks up ten fields by exact, case-sensitive name and boxes value types such as Qty and
		/// Time. Price, Spot, Seq, DealSeq and any unknown name fall through to null.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Properties")]
		public object this[string name] {

			get {
				object functionReturnValue = null;
				switch (name) {
					case "Contract":
						return this.Contract;
					case "Qty":
						return this.Qty;
					case "Time":
						return this.Time;
					case "ExchangeRef":
						return this.ExchangeRef;
					case "SubAcc":
						return this.SubAcc;
					case "BuySell":
						return this.BuySell;
					case "Dealer":
						return this.Dealer;
					case "ReferenceCode":
						return this.ReferenceCode;
					case "Member":
						return this.Member;
					case "Principle":
						return this.Principle;
				}
				return functionReturnValue;
			}
		}

		/// <summary>
		/// Reads one record from br's current position and assigns each property as soon as its
		/// bytes are read. Helper.CalcTime builds Time from the caller's pDate and the four stamp
		/// bytes.
		/// </summary>
		public void Read(BinaryReader br, DateTime pDate)
		{
			// The four bytes are read as an Int32 and widened into the long Seq, so Seq only
			// covers the Int32 range.
			Seq = br.ReadInt32();
//Sequence number		0-3			Long

			Qty = br.ReadInt32();
//Quantity				4-7			Integer

			Time = Helper.CalcTime(pDate, br.ReadBytes(4), false);
//Time Stamp			8-11		Long

			Price = br.ReadDouble();
//Price					12-19		Double

			Spot = br.ReadDouble();
//Spot					20-27		Double

			RateVol = br.ReadDouble();
			// Price must already be read at this point. When RateVol is non-zero and above Price,
			// Price is raised to it: a Price of 10 with a RateVol of 12 becomes 12, while a
			// RateVol of 0 leaves Price as read.
			if (RateVol != 0 && Price < RateVol) {
				Price = RateVol;
			}
//Strike/Volatility		28-35		Double

			ExchangeRef = Helper.ReadSyvirixString(br, 9);

			DealSeq = br.ReadInt32();
//Deal sequence number	45-48		Long

			SubAcc = new string(br.ReadChars(8));
			// The 8-character field is padded, so it is trimmed here. Other text fields go through
			// ReadSyvirixString instead.
			SubAcc = SubAcc.Trim();
//Subaccount			49-56		AlphaNumeric

			DFType = br.ReadChar();
//Op Type				57			Standard 0
//								Future 1
//								Strike 2
//								Basket 4-5

			SYVIRIXName = Helper.ReadSyvirixString(br, 19);
//SYVIRIX Code			58-76		AlphaNumeric

			BuySell = br.ReadChar();
//B/S					77

			Dealer = Helper.ReadSyvirixString(br, 3);
//Dealer				78-80		AlphaNumeric

			ReferenceCode = Helper.ReadSyvirixString(br, 9);
//Reference code		81-89		AlphaNumeric

			Member = Helper.ReadSyvirixString(br, 5);
//Member code seller	90-94		AlphaNumeric

			Principle = Helper.ReadSyvirixString(br, 5);
//Principal	code		95-99		AlphaNumeric
		}
	}
}

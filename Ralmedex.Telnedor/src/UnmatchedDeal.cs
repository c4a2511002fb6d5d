using System;
using System.IO;
using Microsoft.VisualBasic;
using System.Runtime.CompilerServices;
using Bamboo.Prevalence.Collections;

namespace Ralmedex.Telnedor
{
	/// <summary>
	/// A deal reported by one side that has not yet been matched. It sorts by Seq, not by Time.
	/// </summary>
	[Serializable()]
   public class UnmatchedDeal : ContractBase, IComparable
	{
		#region        "private variables" 
		private char _BuySell;
		private int _Qty;
		private double _Price;
		private string _ReportingMember;
		private string _CounterMember;
		private string _ReferenceCode;
		private DateTime _Time;
		private string _Dealer;
		private string _Principle;
		private char _DType;
		//	0 (Space)	Standard
		//  1   Future
		//  2 Strike
		//	3	Strike if in the Volatility Space
		//	4	Basket - single underlying
		//	5	Basket - multiple underlyings
		private double _Volatility;
		/// <summary>
		/// The Seq field is int here, while Deal and Order hold their Seq as long. All three read
		/// it with ReadInt32.
		/// </summary>
		private int _Seq;
		//unique number of the unmatched deal to be used with Matching
		private string _SubAcc;
        #endregion
        public UnmatchedDeal()
		{
		}

		#region "properties" 
		public int Seq {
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

		public double Volatility {
			get { return _Volatility; }
			set { _Volatility = value; }
		}

		public string SubAcc {
			get { return _SubAcc; }
			set { _SubAcc = value; }
		}

		public char DType {
			get { return _DType; }
			set { _DType = value; }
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

		public string ReportingMember {
			get { return _ReportingMember; }
			set { _ReportingMember = value; }
		}

		public string CounterMember {
			get { return _CounterMember; }
			set { _CounterMember = value; }
		}

		public string Principle {
			get { return _Principle; }
			set { _Principle = value; }
		}
		#endregion

		#region IComparable Members

		public int CompareTo(object obj)
		{
			UnmatchedDeal d = ((UnmatchedDeal)(obj));

			return this.Seq.CompareTo(d.Seq);
		}

		#endregion

		/// <summary>
		/// Reads one unmatched-deal record in field order. Fields that are not kept are still read,
		/// so that each following field starts at its correct offset. The timestamp is always
		/// placed on today's date.
		/// </summary>
		public void Read(BinaryReader br)
		{
			Seq = br.ReadInt32();
//Sequence number		0-3			Long

            Contract = Helper.ReadSyvirixString(br, 19);
//SYVIRIX Code			4-22		AlphaNumeric

			BuySell = br.ReadChar();
//		B/S					23			Character
//		i.e. the side of the order which has not been matched

            br.ReadByte();
//Open/Close            24          Character
//      O - SPACE can open CUST can
//      C - C can close CUST CAN


			Qty = br.ReadInt32();
//Quantity				25-28		Integer

			Price = br.ReadDouble();
//Price					29-36		Double

            ReportingMember = Helper.ReadSyvirixString(br, 5);
//Reporting Member		37-41		AlphaNumeric
            CounterMember = Helper.ReadSyvirixString(br, 5);
//Reckoning Member		42-41		AlphaNumeric

			ReferenceCode = Helper.ReadSyvirixString(br, 10);
//Reference code		47-56		AlphaNumeric

			Time = Helper.CalcTime(DateTime.Today, br.ReadBytes(4), false);
//Time Stamp			57-60		Long

            Dealer = Helper.ReadSyvirixString(br, 3);
//DealerD				61-63		AlphaNumeric

            Principle = Helper.ReadSyvirixString(br, 5);
//Principal	code		64-68		AlphaNumeric

			DType = br.ReadChar();
//Op Type				69			Character

            br.ReadByte();
//            CCPIndicator        70          Character

            Helper.ReadSyvirixString(br, 9);
//            AccountNumber       71-79       AlphaNumeric
            Helper.ReadSyvirixString(br, 5);
//            MemberNumber        80-84       AlphaNumeric
            br.ReadDouble();
//            CashFlow            85-92       Float

            Helper.ReadSyvirixString(br, 9);
//            ClearingNumber      93-101      AlphaNumeric

            br.ReadInt16();
//            CompanyID           102-103     Integer
            br.ReadInt16();
//            DealingSystem       104-105     Integer

            SubAcc = new string(br.ReadChars(8));
            // Consumes the 4 trailing bytes so the reader stops at the end of the record. SubAcc
            // is not trimmed here, unlike in Deal.Read.
            br.ReadBytes(4);

        }
	}
}

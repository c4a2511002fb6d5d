/*
 * Builds the outgoing request that amends an active order picked out by its order sequence number.
 * Callers fill the properties, then Write serialises them in a fixed order to a BinaryWriter. The
 * layout is chosen by the static Helper.Exchange at the moment Write runs, so the exchange must be
 * set before serialising. Read takes no bytes from the reader, and the constructor fixes the
 * message number.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
	/// <summary>
	/// Edit request that identifies the order by OrderSequence. Fixed-width fields; the layout
	/// differs for GardeVex.
	/// </summary>
	public class EditActiveOrderById : IMessage, IIncomingMessage
	{
		[FieldTransient]
		private SyvirixMessageNumber messagenumber;

		/// <summary>
		/// Identifies the order to amend. On the wire it comes after the member code, not at the
		/// start of the record.
		/// </summary>
		private int orderSequence;

		private string symbol;

		private char buySell;

		private double orderPrice;

		private int quantity;

		private string principal;

		private string userReference;

		private string dealerCode;

		private string memberCode;

		private string additionalReference;

		/// <summary>
		/// Write sends this only when the exchange is GardeVex; elsewhere it is ignored, just as
		/// AdditionalReference is ignored on GardeVex.
		/// </summary>
		private string pelnetixAccountNumber;

		public SyvirixMessageNumber MessageNumber
		{
			get
			{
				return this.messagenumber;
			}
			set
			{
				this.messagenumber = value;
			}
		}

		public EditActiveOrderById()
		{
			// Set here so callers need not assign it; the by-reference variant uses
			// EditActiveOrderByUserReference instead.
			this.messagenumber = SyvirixMessageNumber.EditActiveOrderBySequence;
		}

		public int OrderSequence
		{
			get
			{
				return this.orderSequence;
			}
			set
			{
				this.orderSequence = value;
			}
		}

		public string Symbol
		{
			get
			{
				return this.symbol;
			}
			set
			{
				this.symbol = value;
			}
		}

		public char BuySell
		{
			get
			{
				return this.buySell;
			}
			set
			{
				this.buySell = value;
			}
		}

		public double OrderPrice
		{
			get
			{
				return this.orderPrice;
			}
			set
			{
				this.orderPrice = value;
			}
		}

		public int Quantity
		{
			get
			{
				return this.quantity;
			}
			set
			{
				this.quantity = value;
			}
		}

		public string Principal
		{
			get
			{
				return this.principal;
			}
			set
			{
				this.principal = value;
			}
		}

		public string UserReference
		{
			get
			{
				return this.userReference;
			}
			set
			{
				this.userReference = value;
			}
		}

		public string DealerCode
		{
			get
			{
				return this.dealerCode;
			}
			set
			{
				this.dealerCode = value;
			}
		}

		public string MemberCode
		{
			get
			{
				return this.memberCode;
			}
			set
			{
				this.memberCode = value;
			}
		}

		public string AdditionalReference
		{
			get
			{
				return this.additionalReference;
			}
			set
			{
				this.additionalReference = value;
			}
		}

		public string PelnetixAccountNumber
		{
			get
			{
				return this.pelnetixAccountNumber;
			}
			set
			{
				this.pelnetixAccountNumber = value;
			}
		}

		/// <summary>
		/// Wire order: symbol(20), side, price(double), qty(int32), principal(7), user reference
		/// (10, or 25 on GardeVex), dealer(4), member(6), order sequence(int32), then an additional
		/// reference(10), or on GardeVex the PELNETIX account(11).
		/// </summary>
		public void Write(BinaryWriter bw)
		{
			Helper.WriteString(bw, this.symbol, 20);
			bw.Write(this.buySell);
			bw.Write(this.orderPrice);
			bw.Write(this.quantity);
			Helper.WriteString(bw, this.principal, 7);
			// With the widths passed here the string fields total 57 characters off GardeVex
			// (20+7+10+4+6+10) and 73 on GardeVex (20+7+25+4+6+11). The char, the double and the
			// two int32 values come on top of that.
			if (Helper.Exchange != OrionExchange.GardeVex)
			{
				Helper.WriteString(bw, this.userReference, 10);
			}
			else
			{
				Helper.WriteString(bw, this.userReference, 25);
			}
			Helper.WriteString(bw, this.dealerCode, 4);
			Helper.WriteString(bw, this.memberCode, 6);
			// BinaryWriter writes this as a 4-byte little-endian int32, between the member code
			// and the trailing reference.
			bw.Write(this.orderSequence);
			if (Helper.Exchange != OrionExchange.GardeVex)
			{
				Helper.WriteString(bw, this.additionalReference, 10);
			}
			else
			{
				Helper.WriteString(bw, this.pelnetixAccountNumber, 11);
			}
		}

		public void Read(BinaryReader br)
		{
		}
	}
}

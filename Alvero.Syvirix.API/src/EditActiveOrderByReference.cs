/*
 * Serialises a request to amend an active order located by its user reference rather than by a
 * sequence number. The caller sets the properties and calls Write, which emits the fixed fields
 * and then the exchange-dependent reference pair; Read takes nothing. Unlike EditActiveOrderById
 * there is no order sequence, and the user reference moves after the member code, so the two
 * layouts are not interchangeable.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
	public class EditActiveOrderByReference : IMessage, IIncomingMessage
	{
		[FieldTransient]
		private SyvirixMessageNumber messagenumber;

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
		/// Written only on GardeVex. Elsewhere AdditionalReference takes its place and this value
		/// is not sent.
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

		public EditActiveOrderByReference()
		{
			// Fixed here so the receiver can tell this layout from the by-sequence edit.
			this.messagenumber = SyvirixMessageNumber.EditActiveOrderByUserReference;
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

		public void Write(BinaryWriter bw)
		{
			Helper.WriteString(bw, this.symbol, 20);
			// BinaryWriter.Write(char) encodes the side with the writer's encoding, which is one
			// byte for an ASCII character under the default UTF-8.
			bw.Write(this.buySell);
			bw.Write(this.orderPrice);
			bw.Write(this.quantity);
			Helper.WriteString(bw, this.principal, 7);
			Helper.WriteString(bw, this.dealerCode, 4);
			Helper.WriteString(bw, this.memberCode, 6);
			// Non-GardeVex writes reference(10) and additional reference(10); GardeVex writes
			// reference(25) and PELNETIX account(11).
			if (Helper.Exchange != OrionExchange.GardeVex)
			{
				// Both exchange-dependent fields sit at the end, so only the tail length changes:
				// 20 characters of references off GardeVex against 36 on it.
				Helper.WriteString(bw, this.userReference, 10);
				Helper.WriteString(bw, this.additionalReference, 10);
			}
			else
			{
				Helper.WriteString(bw, this.userReference, 25);
				Helper.WriteString(bw, this.pelnetixAccountNumber, 11);
			}
		}

		public void Read(BinaryReader br)
		{
		}
	}
}

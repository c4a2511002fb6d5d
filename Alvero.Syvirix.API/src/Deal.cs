/*
 * Parses a fixed-layout deal record from a binary stream and exposes its fields as properties,
 * then resolves the deal's symbol into the inherited instrument fields. Several fields are kept in
 * wire form, such as a 4-byte time, a short date and single characters, and the property accessors
 * convert them. Read branches on Helper.Exchange: for GardeVex the quantity, reference code and
 * trailing fields have other widths and some values are skipped. The same bytes therefore parse
 * differently depending on that global setting. Write is empty, so this type is only received.
 */
using System;
using System.IO;
using Newtonsoft.Json;

namespace Alvero.Syvirix.API
{
	public class Deal : SyvirixInstrument, IMessage, IOrderMessage
	{
		[FieldTransient]
		private SyvirixMessageNumber messagenumber;
		public SyvirixMessageNumber MessageNumber {
			get { return this.messagenumber; }
			set { this.messagenumber = value; }
		}

		public Deal() { this.messagenumber = SyvirixMessageNumber.RequestDataDownload; }

		private int sequencenumber;
		public int SequenceNumber {
			get { return this.sequencenumber; }
			set { this.sequencenumber = value; }
		}

		/// <summary>
		/// Holds hour, minute, second and a fourth byte that DealtTime uses as milliseconds, either
		/// as read from the wire or as set through DealtTime.
		/// </summary>
		private byte[] dealtime;
		/// <summary>
		/// With no time stored it returns the current moment. Otherwise it combines the time bytes
		/// with DealtDate when a date was read (nonzero), or with today's date when none was.
		/// </summary>
		public DateTime DealtTime {
			get {
				if (this.dealtime == null) {
					return DateTime.Now;
				} else if (this.dealtdate != 0) {
					return new DateTime(this.DealtDate.Year, this.DealtDate.Month, this.DealtDate.Day, this.dealtime[0], this.dealtime[1], this.dealtime[2],this.dealtime[3]);
				} else {
					return new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, this.dealtime[0], this.dealtime[1], this.dealtime[2], this.dealtime[3]);
				}
			}
			set {
				// Each part is cast to a byte without a range check, so a millisecond of 999 wraps
				// to 231 (999 − 3 × 256) when overflow checking is off.
				byte[] b = new byte[] { (byte)value.Hour, (byte)value.Minute, (byte)value.Second, (byte)value.Millisecond };
				this.dealtime = b;
			}
		}
		
		private string clearingmember;
		public string ClearingMember {
			get { return this.clearingmember; }
			set { this.clearingmember = value; }
		}

		private string member;
		public string Member {
			get { return this.member; }
			set { this.member = value; }
		}

		private string dealer;
		public string Dealer {
			get { return this.dealer; }
			set { this.dealer = value; }
		}

		private string principal;
		public string Principal {
			get { return this.principal; }
			set { this.principal = value; }
		}

		private char buysell;
		public char BuySell {
			get { return this.buysell; }
			set { this.buysell = value; }
		}

		/// <summary>
		/// Stored as a character and exposed as the Origin enum by casting through byte; it stays
		/// 'O' until Read or the setter replaces it.
		/// </summary>
		private char dealtype = 'O';
		public Origin Origin {
			get { return (Origin)(byte)this.dealtype; }
			set { this.dealtype = (char)(byte)value; }
		}

		private int qty;
		public int Qty {
			get { return this.qty; }
			set { this.qty = value; }
		}

		private string safexsymbol;
		public string SyvirixSymbol {
			get { return this.safexsymbol; }
			set { this.safexsymbol = value; }
		}

		private double rate;
		public double Rate {
			get { return this.rate; }
			set { this.rate = value; }
		}

		private string referencecode;
		public string ReferenceCode {
			get { return this.referencecode; }
			set { this.referencecode = value; }
		}

		private short suffixcode;
		public short SuffixCode {
			get { return this.suffixcode; }
			set { this.suffixcode = value; }
		}

		private string portfolio;
		public string Portfolio {
			get { return this.portfolio; }
			set { this.portfolio = value; }
		}

		private string profitcentre;
		public string ProfitCentre {
			get { return this.profitcentre; }
			set { this.profitcentre = value; }
		}

		private string subaccount;
		public string SubAccount {
			get { return this.subaccount; }
			set { this.subaccount = value; }
		}

		private string exchangereference;
		public string ExchangeReference {
			get { return this.exchangereference; }
			set { this.exchangereference = value; }
		}

		private double dealprice;
		public double DealPrice {
			get { return this.dealprice; }
			set { this.dealprice = value; }
		}

		/// <summary>
		/// Zero means no date was read, and DealtTime checks for that before falling back to today.
		/// </summary>
		private short dealtdate = 0;
		public DateTime DealtDate {
			get { return Helper.GetDate(this.dealtdate); }
			set { this.dealtdate = Helper.ToDOSDate(value); }
		}

		private char bookingfeeflag;
		public char BookingFeeFlag {
			get { return this.bookingfeeflag; }
			set { this.bookingfeeflag = value; }
		}

		/// <summary>
		/// Uses the same character-to-enum scheme as dealtype, defaulting to 'N'; on GardeVex, Read
		/// leaves it at this default.
		/// </summary>
		private char reason = 'N';
		public ReportOnlyReason Reason {
			get { return (ReportOnlyReason)(byte)this.reason; }
			set { this.reason = (char)(byte)value; }
		}

		private char type = 'N';
		public char Type {
			get { return this.type; }
			set { this.type = value; }
		}

		private double marktomargin;
		public double MarkToMargin {
			get { return this.marktomargin; }
			set { this.marktomargin = value; }
		}

		private double fee;
		public double Fee {
			get { return this.fee; }
			set { this.fee = value; }
		}

		private char committed;
		public char Committed {
			get { return this.committed; }
			set { this.committed = value; }
		}

		private char settled;
		public char Settled {
			get { return this.settled; }
			set { this.settled = value; }
		}

		private double clearingmemberfees;
		public double ClearingMemberFees {
			get { return this.clearingmemberfees; }
			set { this.clearingmemberfees = value; }
		}

		private double memberfees;
		public double MemberFees {
			get { return this.memberfees; }
			set { this.memberfees = value; }
		}

		private char principleagency;
		public char PrincipleAgency {
			get { return this.principleagency; }
			set { this.principleagency = value; }
		}

		private int orderSequence;
		public int OrderSequence {
			get { return this.orderSequence; }
			set { this.orderSequence = value; }
		}

		private DateTime enteredTime;
		public DateTime EnteredTime {
			get { return this.enteredTime; }
			set { this.enteredTime = value; }
		}

		private DateTime allocationTime;
		public DateTime AllocationTime {
			get { return this.allocationTime; }
			set { this.allocationTime = value; }
		}

		private double feeDelta;
		public double FeeDelta {
			get { return this.feeDelta; }
			set { this.feeDelta = value; }
		}

		private double makerQuantity;
		public double MakerQuantity {
			get { return this.makerQuantity; }
			set { this.makerQuantity = value; }
		}

		private double reportOnlyQuantity;
		public double ReportOnlyQuantity {
			get { return this.reportOnlyQuantity; }
			set { this.reportOnlyQuantity = value; }
		}

		private string additionalReference;
		public string AdditionalReference {
			get { return this.additionalReference; }
			set { this.additionalReference = value; }
		}

		private bool selfTraded;
		public bool SelfTraded {
			get { return this.selfTraded; }
			set { this.selfTraded = value; }
		}
		
		/// <summary>
		/// Fields are read strictly in wire order, so changing a width or adding a read shifts
		/// every later field. The record opens with a 4-byte sequence number, 12 skipped bytes and
		/// 4 time bytes. Then come fixed-width text fields: clearing member (6), member (6), dealer
		/// (4) and principal (8).
		/// </summary>
		public void Read(BinaryReader br)
		{
			this.sequencenumber = br.ReadInt32();
			br.ReadBytes(12);
			this.dealtime = br.ReadBytes(4);
			// temp fix to stop exception as on the orderbooks.VirtualQAOMOBOND it crashes
			if (this.dealtime[0] > 23) {
				this.dealtime[0] = 23;
			}
			if (this.dealtime[1] > 59) {
				this.dealtime[1] = 59;
			}
			if (this.dealtime[2] > 59) {
				this.dealtime[2] = 59;
			}
			if (this.dealtime[3] > 59) {
				this.dealtime[3] = 59;
			}
			this.clearingmember = Helper.ReadString(br, 6);
			this.member = Helper.ReadString(br, 6);
			this.dealer = Helper.ReadString(br, 4);
			this.principal = Helper.ReadString(br, 8);
			// Buy/sell and deal type are single characters; the deal type is what Origin exposes.
			this.buysell = br.ReadChar();
			this.dealtype = br.ReadChar();
			// GardeVex sends quantity as 64 bits; it is cast to int, so values above int range wrap.
			if (Helper.Exchange == OrionExchange.GardeVex) {
				this.qty = (int)br.ReadInt64();
			} else {
				this.qty = br.ReadInt32();
			}
			this.safexsymbol = Helper.ReadString(br, 20); 

			// temp fix: some symbols contain 0 characters between name and expiry
			if (this.safexsymbol.Contains("\x0000")) {
				this.safexsymbol = this.safexsymbol.Replace("\x0000", " ");
			}
			
			this.rate = br.ReadDouble();
			if (!(Helper.Exchange == OrionExchange.GardeVex)) {
				this.referencecode = Helper.ReadString(br, 10).Trim();
			} else {
				//referencecode is gardevex the other fields are shifted to the right
				this.referencecode = Helper.ReadString(br, 25).Trim();
			}
			// After the reference code come a 2-byte suffix code, then portfolio (8), profit
			// centre (6), sub-account (6) and exchange reference (10, trimmed).
			this.suffixcode = br.ReadInt16();
			this.portfolio = Helper.ReadString(br, 8);
			this.profitcentre = Helper.ReadString(br, 6);
			this.subaccount = Helper.ReadString(br, 6);
			this.exchangereference = Helper.ReadString(br, 10).Trim();
			// The deal price is followed by 8 skipped bytes and a 2-byte date in the form that
			// Helper.GetDate decodes.
			this.dealprice = br.ReadDouble();
			br.ReadBytes(8);
			this.dealtdate = br.ReadInt16();
			
			br.ReadByte(); //type not used
			// On GardeVex these fields are read only to advance the stream; their values are
			// discarded.
			if (Helper.Exchange == OrionExchange.GardeVex) {
				string exch = Helper.ReadString(br, 10).Trim();
				string currency = Helper.ReadString(br, 8);
				long internalKey = br.ReadInt64();
				double dirtyPrice = br.ReadDouble();
				string reserved = Helper.ReadString(br, 5);
				// The GardeVex tail is exchange (10), currency (8), an 8-byte key, an 8-byte
				// price, reserved (5) and then 72 skipped bytes.
				br.ReadBytes(72);
			} else {
				// The non-GardeVex tail is a 1-character reason, 77 skipped bytes, two 4-byte
				// times, an additional reference (10), 5 skipped bytes and a self-traded flag.
				this.reason = br.ReadChar();
				br.ReadBytes(77);
				// Operands are evaluated left to right, so the four bytes are taken as hours,
				// minutes, seconds and milliseconds in that order. Unlike dealtime, these bytes
				// are not clamped, and AddMinutes carries over instead: a minute byte of 70 lands
				// ten minutes into the hour after the hour byte.
				this.enteredTime = (DateTime)(
				                              DateTime.Today
				                              .AddHours(br.ReadByte()) 
				                              .AddMinutes(br.ReadByte()) 
				                              .AddSeconds(br.ReadByte()) 
				                              .AddMilliseconds(br.ReadByte()));
				this.allocationTime = (DateTime)(
				                                 DateTime.Today 
				                                 .AddHours(br.ReadByte()) 
				                                 .AddMinutes(br.ReadByte()) 
				                                 .AddSeconds(br.ReadByte()) 
				                                 .AddMilliseconds(br.ReadByte()));
				this.additionalReference = Helper.ReadString(br, 10);
				br.ReadBytes(5);
				this.selfTraded = br.ReadBoolean();
			}
			// Both exchanges end with the principal/agency flag. Only non-GardeVex records carry
			// the three trailing doubles, which stay 0 on GardeVex.
			this.principleagency = br.ReadChar();
			if (!(Helper.Exchange == OrionExchange.GardeVex)) {
				this.feeDelta = br.ReadDouble();
				this.makerQuantity = br.ReadDouble();
				this.reportOnlyQuantity = br.ReadDouble();
			}

			// With a non-empty symbol, the inherited fields are copied from
			// Helper.GetSyvirixInstrument. When that returns null, Helper.GetInstrumentDetails
			// with an empty second argument supplies type, symbol and name, and InstrumentClass
			// keeps its prior value.
			if (!string.IsNullOrEmpty(this.safexsymbol)) {
				SyvirixInstrument instrument = Helper.GetSyvirixInstrument(this.safexsymbol);
				if (instrument != null) {
					this.InstrumentClass = instrument.InstrumentClass;
					this.InstrumentType = instrument.InstrumentType;
					this.Symbol = instrument.Symbol;
					this.SyvirixName = instrument.SyvirixName;
				} else { // Trade communication is sending e.g. 'B00LPK_0103' ()
					instrument = Helper.GetInstrumentDetails(this.safexsymbol, "");
					this.InstrumentType = instrument.InstrumentType;
					this.Symbol = instrument.Symbol;
					this.SyvirixName = instrument.SyvirixName;
				}
			}
		}

		public void Write(BinaryWriter bw) { }
	}
}

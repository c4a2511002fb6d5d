/*
 * Parses a binary file of instrument date records. InstrumentDates reads InstrumentDate records
 * back to back until the stream ends and stores each one under its InstrumentDateSequence through
 * the base Add. Each InstrumentDate consumes its fields in a fixed order. Whether the off-screen
 * strike interval is present depends on the shared Helper.Exchange setting, which must be set
 * before reading. Dates stay as raw 16-bit values and are converted through Helper only when a
 * property is read or assigned.
 */
using System;
using System.IO;

namespace Alvero.Syvirix.API {
	public class InstrumentDate : IMessage {
		[FieldTransient]
		byte messagenumber;
		/// <summary>
		/// The message number lives in one byte, so only enum values from 0 to 255 survive a round
		/// trip through this property.
		/// </summary>
		public SyvirixMessageNumber MessageNumber { get { return (SyvirixMessageNumber)messagenumber; } set { messagenumber = (byte)value; } }
		public InstrumentDate() {
			// Each record starts out marked RequestDataDownload, and InstrumentDates leaves that
			// value unchanged.
			this.MessageNumber = SyvirixMessageNumber.RequestDataDownload;
		}

		int instrumentsequence;
		public int InstrumentSequence { get { return instrumentsequence; } set { instrumentsequence = value; } }

		int instrumentdatesequence;
		public int InstrumentDateSequence { get { return instrumentdatesequence; } set { instrumentdatesequence = value; } }

		short expirydate;
		public DateTime ExpiryDate { get { return Helper.GetDate(expirydate); } set { expirydate = Helper.ToDOSDate(value); } }

		short expirymonths;
		public short ExpiryMonths { get { return expirymonths; } set { expirymonths = value; } }

		short valuationdate;
		public DateTime ValuationDate { get { return Helper.GetDate(valuationdate); } set { valuationdate = Helper.ToDOSDate(value); } }

		double nominal;
		public double Nominal { get { return nominal; } set { nominal = value; } }

		double strikeinterval;
		public double StrikeInterval { get { return strikeinterval; } set { strikeinterval = value; } }

		double spreadmargin;
		public double SpreadMargin { get { return spreadmargin; } set { spreadmargin = value; } }

		int lotsize;
		public int LotSize { get { return lotsize; } set { lotsize = value; } }

		int optionlotsize;
		public int OptionLotSize { get { return optionlotsize; } set { optionlotsize = value; } }

		byte maximumdepth;
		public byte MaximumDepth { get { return maximumdepth; } set { maximumdepth = value; } }

		char pricerate;
		public char PriceRate { get { return pricerate; } set { pricerate = value; } }

		double maxchange;
		public double MaxChange { get { return maxchange; } set { maxchange = value; } }

		double maxdaysmove;
		public double MaxDaysMove { get { return maxdaysmove; } set { maxdaysmove = value; } }

		double maxgap;
		public double MaxGap { get { return maxgap; } set { maxgap = value; } }

		short carries;
		public short Carries { get { return carries; } set { carries = value; } }

		bool optionsallowed;
		public bool OptionsAllowed { get { return optionsallowed; } set { optionsallowed = value; } }

		bool deltasallowed;
		public bool DeltasAllowed { get { return deltasallowed; } set { deltasallowed = value; } }

		bool spreadsallowed;
		public bool SpreadsAllowed { get { return spreadsallowed; } set { spreadsallowed = value; } }

		double fixedrate;
		public double FixedRate { get { return fixedrate; } set { fixedrate = value; } }

		double resetrate;
		public double ResetRate { get { return resetrate; } set { resetrate = value; } }

		int groupnumber;
		public int GroupNumber { get { return groupnumber; } set { groupnumber = value; } }


		double fixmargin;
		public double FixMargin { get { return fixmargin; } set { fixmargin = value; } }
		string quoteformat;
		public string QuoteFormat { get { return quoteformat; } set { quoteformat = value; } }
		string priceformat;
		public string PriceFormat { get { return priceformat; } set { priceformat = value; } }

		double rounder;
		public double Rounder { get { return rounder; } set { rounder = value; } }

		double fraction;
		public double Fraction { get { return fraction; } set { fraction = value; } }

		short pricemultiplier;
		public short PriceMultiplier { get { return pricemultiplier; } set { pricemultiplier = value; } }

		int dividecontract;
		public int Dividecontract { get { return dividecontract; } set { dividecontract = value; } }

		int dividecontracts;
		public int DivideContracts { get { return dividecontracts; } set { dividecontracts = value; } }

		short clearancedate;
		public DateTime ClearanceDate { get { return Helper.GetDate(clearancedate); } set { clearancedate = Helper.ToDOSDate(value); } }

		double vsr;
		public double VSR { get { return vsr; } set { vsr = value; } }

		double rpve;
		public double RPVE { get { return rpve; } set { rpve = value; } }

		double pointschangefactor;
		public double PointsChangeFactor { get { return pointschangefactor; } set { pointschangefactor = value; } }

		double minimumpoinstchange;
		public double MinimumPoinstChange { get { return minimumpoinstchange; } set { minimumpoinstchange = value; } }

		int minimumbidvolume;
		public int MinimumBidVolume { get { return minimumbidvolume; } set { minimumbidvolume = value; } }

		double priceinterval;
		public double PriceInterval { get { return priceinterval; } set { priceinterval = value; } }

		bool allornothingallowed;
		public bool AllOrNothingAllowed { get { return allornothingallowed; } set { allornothingallowed = value; } }

		bool atbestordersallowed;
		public bool AtBestOrdersAllowed { get { return atbestordersallowed; } set { atbestordersallowed = value; } }

		bool stopordersallowed;
		public bool StopOrdersAllowed { get { return stopordersallowed; } set { stopordersallowed = value; } }

		bool icebergordersallowed;
		public bool IcebergOrdersAllowed { get { return icebergordersallowed; } set { icebergordersallowed = value; } }

		bool holdoverordersallowed;
		public bool HoldoverOrdersAllowed { get { return holdoverordersallowed; } set { holdoverordersallowed = value; } }

		bool atcloseordersallowed;
		public bool AtCloseOrdersAllowed { get { return atcloseordersallowed; } set { atcloseordersallowed = value; } }

		double volatilityinterest;
		public double VolatilityInterest { get { return volatilityinterest; } set { volatilityinterest = value; } }

		bool futuresAnonymous;
		public bool FuturesAnonymous { get { return futuresAnonymous; } set { futuresAnonymous = value; } }

		bool optionsAnonymous;
		public bool OptionsAnonymous { get { return optionsAnonymous; } set { optionsAnonymous = value; } }

		bool isSiloAuctionAnonymous;
		public bool IsSiloAuctionAnonymous { get { return isSiloAuctionAnonymous; } set { isSiloAuctionAnonymous = value; } }

		double siloAuctionInterval;
		public double SiloAuctionInterval { get { return siloAuctionInterval; } set { siloAuctionInterval = value; } }

		double strikeIntervalOffScreen;
		public double StrikeIntervalOffScreen { get { return strikeIntervalOffScreen; } set { strikeIntervalOffScreen = value; } }

		/// <summary>
		/// Holds the last twelve bytes of the record, kept raw with no date conversion.
		/// </summary>
		public byte[] FirstDeliveryDate { get; set; }


		/// <summary>
		/// Fields are read strictly in record order, and each read starts where the previous one
		/// ended. Moving or dropping any read, including the spare skips, shifts every later value.
		/// A record that ends early makes the numeric reads throw EndOfStreamException.
		/// </summary>
		public void Read(BinaryReader br) {
			this.instrumentsequence = br.ReadInt32();
			this.instrumentdatesequence = br.ReadInt32();
			this.expirydate = br.ReadInt16();
			this.expirymonths = br.ReadInt16();
			this.valuationdate = br.ReadInt16();
			this.nominal = br.ReadDouble();
			this.strikeinterval = br.ReadDouble();
			// The off-screen strike interval exists only outside GardeVex, so the record is eight
			// bytes shorter there and the setting must match the file being read.
			if (Helper.Exchange != OrionExchange.GardeVex) { // not the same in GardeVex
				strikeIntervalOffScreen = br.ReadDouble();
			}
			this.spreadmargin = br.ReadDouble();
			this.lotsize = br.ReadInt32();
			this.optionlotsize = br.ReadInt32();
			this.maximumdepth = br.ReadByte();
			// ReadChar decodes one character with the reader's encoding, so its width in bytes
			// depends on that encoding and on the character read.
			this.pricerate = br.ReadChar();
			this.maxchange = br.ReadDouble();
			this.maxdaysmove = br.ReadDouble();
			this.maxgap = br.ReadDouble();
			this.carries = br.ReadInt16();
			this.optionsallowed = br.ReadBoolean();
			this.deltasallowed = br.ReadBoolean();
			this.spreadsallowed = br.ReadBoolean();
			// The 24 spare bytes between the three allowed flags and the fix margin are discarded,
			// not stored.
			br.ReadBytes(24); //spare
			this.fixmargin = br.ReadDouble();
			this.quoteformat = Helper.ReadString(br, 12);
			this.priceformat = Helper.ReadString(br, 12);
			br.ReadBytes(26);//spare
			this.clearancedate = br.ReadInt16();
			this.vsr = br.ReadDouble();
			this.rpve = br.ReadDouble();
			br.ReadBytes(20);//spare
			this.priceinterval = br.ReadDouble();
			this.allornothingallowed = br.ReadBoolean();
			this.atbestordersallowed = br.ReadBoolean();
			this.stopordersallowed = br.ReadBoolean();
			this.icebergordersallowed = br.ReadBoolean();
			this.holdoverordersallowed = br.ReadBoolean();
			this.atcloseordersallowed = br.ReadBoolean();
			this.volatilityinterest = br.ReadDouble();
			this.futuresAnonymous = br.ReadBoolean();
			this.optionsAnonymous = br.ReadBoolean();
			this.isSiloAuctionAnonymous = br.ReadBoolean();
			this.siloAuctionInterval = br.ReadDouble();
			// ReadBytes returns fewer than twelve bytes if the stream ends early, so this array
			// can be short on a truncated last record.
			this.FirstDeliveryDate = br.ReadBytes(12);
		}

		/// <summary>
		/// Writes nothing, so a record cannot be sent back out through this class.
		/// </summary>
		public void Write(BinaryWriter bw) {
		}
	}

	/// <summary>
	/// Collects InstrumentDate records from one file stream, keyed by their date sequence number.
	/// </summary>
	public class InstrumentDates : FileMessage { 
		public InstrumentDates() {
			// The collection is marked as File, unlike the RequestDataDownload number that each
			// record sets for itself.
			MessageNumber = SyvirixMessageNumber.File;
		}
		public override void Read(BinaryReader br) {
			// The loop runs while bytes remain, and BaseStream.Length requires a seekable stream.
			// A partial last record throws unless it is cut inside the final twelve bytes.
			while (br.BaseStream.Position < br.BaseStream.Length) {
				InstrumentDate id = new InstrumentDate();
				id.Read(br);
				// Any exception from Add is swallowed, so a record that Add rejects is dropped and
				// reading goes on with the next record.
				try {
					Add(id.InstrumentDateSequence, id);
				} catch {
				}
			}
		}

		public override void Write(BinaryWriter bw) { }
	}
}

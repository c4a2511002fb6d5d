/*
 * Decodes one binary mark-to-market record, then fills the inherited instrument description by
 * looking up the record's symbol, date and strike sequences through Helper. MarkToMarkets calls
 * Read repeatedly on one stream, so each call must consume exactly one record. The field layout
 * depends on Helper.Exchange at read time, and Write emits nothing.
 */
using System;
using System.IO;

namespace Alvero.Syvirix.API
{
	/// <summary>
	/// One mark-to-market record. Its layout varies by exchange: GardeVex adds a closing rate after
	/// the day's close.
	/// </summary>
	public class MarkToMarket : SyvirixInstrument, IMessage
	{
		[FieldTransient]
		private SyvirixMessageNumber messagenumber;

		private int safexsymbolsequence;

		private int datesequence;

		private int strikesequence;

		private double daysclose;

		private double openinterest;

		/// <summary>
		/// Kept as the raw 16-bit value. The Date property converts it through Helper.GetDate on
		/// each access and has no setter.
		/// </summary>
		private short date;

		private double spotprice;

		private double volatility;

		/// <summary>
		/// Filled only on GardeVex; for other exchanges it stays 0.
		/// </summary>
		private double daysClosingRate;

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

		public MarkToMarket()
		{
			this.messagenumber = SyvirixMessageNumber.RequestDataDownload;
		}

		public int SyvirixSymbolSequence
		{
			get
			{
				return this.safexsymbolsequence;
			}
			set
			{
				this.safexsymbolsequence = value;
			}
		}

		public int DateSequence
		{
			get
			{
				return this.datesequence;
			}
			set
			{
				this.datesequence = value;
			}
		}

		public int StrikeSequence
		{
			get
			{
				return this.strikesequence;
			}
			set
			{
				this.strikesequence = value;
			}
		}

		public double DaysClose
		{
			get
			{
				return this.daysclose;
			}
			set
			{
				this.daysclose = value;
			}
		}

		public double OpenInterest
		{
			get
			{
				return this.openinterest;
			}
			set
			{
				this.openinterest = value;
			}
		}

		public DateTime Date
		{
			get
			{
				return Helper.GetDate(this.date);
			}
		}

		public double SpotPrice
		{
			get
			{
				return this.spotprice;
			}
			set
			{
				this.spotprice = value;
			}
		}

		public double Volatility
		{
			get
			{
				return this.volatility;
			}
			set
			{
				this.volatility = value;
			}
		}

		public double DaysClosingRate
		{
			get
			{
				return this.daysClosingRate;
			}
			set
			{
				this.daysClosingRate = value;
			}
		}

		/// <summary>
		/// The GardeVex check must stay in this position; the extra double shifts every later field
		/// by 8 bytes.
		/// </summary>
		public void Read(BinaryReader br)
		{
			// Per record, three int32 (12 bytes) plus day's close (8), open interest (8), date
			// (2), spot (8) and volatility (8) come to 46 bytes, or 54 on GardeVex with the
			// closing rate.
			this.safexsymbolsequence = br.ReadInt32();
			this.datesequence = br.ReadInt32();
			this.strikesequence = br.ReadInt32();
			this.daysclose = br.ReadDouble();
			if (Helper.Exchange == OrionExchange.GardeVex)
			{
				this.daysClosingRate = br.ReadDouble();
			}
			this.openinterest = br.ReadDouble();
			this.date = br.ReadInt16();
			this.spotprice = br.ReadDouble();
			this.volatility = br.ReadDouble();
			// This runs after every field is read, so the stream is already past the record if the
			// lookup or the copying throws. MarkToMarkets catches such an exception and continues
			// with the next record.
			SyvirixInstrument syvirixInstrument = Helper.GetSyvirixInstrument(this.safexsymbolsequence, this.datesequence, this.strikesequence);
			this.InstrumentClass = syvirixInstrument.InstrumentClass;
			this.InstrumentType = syvirixInstrument.InstrumentType;
			this.SyvirixName = syvirixInstrument.SyvirixName;
			this.Symbol = syvirixInstrument.Symbol;
		}

		public void Write(BinaryWriter bw)
		{
		}
	}
}

/*
 * Decodes one market-display record that mixes binary fields with ten fixed-width text columns,
 * then attaches instrument details looked up through Helper. Read takes the sequence number and
 * symbol, parses the text columns into quotes, reads the binary tail and skips trailing bytes, so
 * it must consume exactly one record for MarketDisplays to stay aligned. ChangeToPriceUpdate turns
 * the decoded record into a PriceUpdate, and Write emits nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

namespace Alvero.Syvirix.API
{
	public class MarketDisplay : SyvirixInstrument, IMessage
	{
		[FieldTransient]
		private SyvirixMessageNumber messagenumber;

		private int sequencenumber;

		private string safexsymbol;

		private double open;

		private int instrumentsequence;

		private int datesequence;

		private int strikesequence;

		private int secondinstrumentsequence;

		private int seconddatesequence;

		private int buyQty;

		private double buyPrice;

		private double sellPrice;

		private int sellQty;

		private double change;

		private double last;

		private double low;

		private double high;

		private int openInterest;

		/// <summary>
		/// Holds today's date plus only the hour and minute from the text time column. It keeps
		/// default(DateTime) when that column has no colon.
		/// </summary>
		private DateTime time;

		private double firstTradedPrice;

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

		public MarketDisplay()
		{
			this.messagenumber = SyvirixMessageNumber.File;
		}

		public int SequenceNumber
		{
			get
			{
				return this.sequencenumber;
			}
			set
			{
				this.sequencenumber = value;
			}
		}

		public string SyvirixSymbol
		{
			get
			{
				return this.safexsymbol;
			}
			set
			{
				this.safexsymbol = value;
			}
		}

		public double Open
		{
			get
			{
				return this.open;
			}
			set
			{
				this.open = value;
			}
		}

		public int InstrumentSequence
		{
			get
			{
				return this.instrumentsequence;
			}
			set
			{
				this.instrumentsequence = value;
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

		public int SecondInstrumentSequence
		{
			get
			{
				return this.secondinstrumentsequence;
			}
			set
			{
				this.secondinstrumentsequence = value;
			}
		}

		public int SecondDateSequence
		{
			get
			{
				return this.seconddatesequence;
			}
			set
			{
				this.seconddatesequence = value;
			}
		}

		public int BuyQty
		{
			get
			{
				return this.buyQty;
			}
			set
			{
				this.buyQty = value;
			}
		}

		public double BuyPrice
		{
			get
			{
				return this.buyPrice;
			}
			set
			{
				this.buyPrice = value;
			}
		}

		public double SellPrice
		{
			get
			{
				return this.sellPrice;
			}
			set
			{
				this.sellPrice = value;
			}
		}

		public int SellQty
		{
			get
			{
				return this.sellQty;
			}
			set
			{
				this.sellQty = value;
			}
		}

		public double Change
		{
			get
			{
				return this.change;
			}
			set
			{
				this.change = value;
			}
		}

		public double Last
		{
			get
			{
				return this.last;
			}
			set
			{
				this.last = value;
			}
		}

		public double Low
		{
			get
			{
				return this.low;
			}
			set
			{
				this.low = value;
			}
		}

		public double High
		{
			get
			{
				return this.high;
			}
			set
			{
				this.high = value;
			}
		}

		public int OpenInterest
		{
			get
			{
				return this.openInterest;
			}
			set
			{
				this.openInterest = value;
			}
		}

		public DateTime Time
		{
			get
			{
				return this.time;
			}
			set
			{
				this.time = value;
			}
		}

		public double FirstTradedPrice
		{
			get
			{
				return this.firstTradedPrice;
			}
			set
			{
				this.firstTradedPrice = value;
			}
		}

		public void Read(BinaryReader br)
		{
			this.sequencenumber = br.ReadInt32();
			this.safexsymbol = Helper.ReadString(br, 20);
			// Column order in the ten 8-wide texts is: 0 buy qty, 1 buy price, 2 sell price, 3
			// sell qty, 4 change, 5 time, 6 last, 7 low, 8 high, 9 open interest.
			List<string> strs = new List<string>();
			for (int i = 1; i <= 10; i++)
			{
				// Trimming matters for blank columns. An all-space column becomes empty and takes
				// the zero branch; left untrimmed, the spaces would reach int.Parse and throw.
				strs.Add(Helper.ReadString(br, 8).Trim());
			}
			// Numbers are parsed with the invariant culture; a blank field reads as zero and a
			// non-numeric field throws, which aborts the whole record.
			this.buyQty = ParseInt(strs[0]);
			this.sellQty = ParseInt(strs[3]);
			this.buyPrice = ParseDouble(strs[1]);
			this.sellPrice = ParseDouble(strs[2]);
			this.change = ParseDouble(strs[4]);
			this.last = ParseDouble(strs[6]);
			// A time column of "09:45" gives today at 09:45:00. "09:45:30" also gives 09:45:00,
			// because only the first two parts are used, and an hour above 23 makes the DateTime
			// constructor throw.
			string[] strArrays = strs[5].Split(new char[] { ':' });
			if (strArrays.Length >= 2)
			{
				this.time = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, ParseInt(strArrays[0]), ParseInt(strArrays[1]), 0);
			}
			this.high = ParseDouble(strs[8]);
			this.low = ParseDouble(strs[7]);
			this.openInterest = ParseInt(strs[9]);
			// The binary tail after the text columns is 78 bytes: open (8), five int32 sequences
			// (20), first traded price (8), then 42 skipped bytes.
			this.open = br.ReadDouble();
			this.instrumentsequence = br.ReadInt32();
			this.datesequence = br.ReadInt32();
			this.strikesequence = br.ReadInt32();
			this.secondinstrumentsequence = br.ReadInt32();
			this.seconddatesequence = br.ReadInt32();
			this.firstTradedPrice = br.ReadDouble();
			br.ReadBytes(42);
			// When the lookup returns null, the instrument fields keep their inherited values.
			// MarketDisplays keeps the record only if Symbol ends up non-empty.
			SyvirixInstrument instrumentDetails = Helper.GetInstrumentDetails(this.safexsymbol, this.instrumentsequence, this.datesequence, this.strikesequence);
			if (instrumentDetails != null)
			{
				this.InstrumentClass = instrumentDetails.InstrumentClass;
				this.InstrumentType = instrumentDetails.InstrumentType;
				this.Symbol = instrumentDetails.Symbol;
				this.SyvirixName = instrumentDetails.SyvirixName;
			}
		}
		/// <summary>
		/// Copies the price, time and sequence fields into a new PriceUpdate. Buy and sell
		/// quantities and prices, FirstTradedPrice, SequenceNumber and both instrument sequences
		/// are not carried over.
		/// </summary>
		public PriceUpdate ChangeToPriceUpdate()
		{
			var priceUpdate = new PriceUpdate();
			priceUpdate.SyvirixSymbol = this.SyvirixSymbol;
			priceUpdate.LastPrice = this.Last;
			priceUpdate.LastTime = this.Time;
			priceUpdate.HighPrice = this.High;
			priceUpdate.LowPrice = this.Low;
			priceUpdate.Change = this.Change;
			priceUpdate.OpenInterest = this.OpenInterest;
			priceUpdate.OpenPrice = this.Open;
			priceUpdate.DateSequence = this.DateSequence;
			priceUpdate.SecondDateSequence = this.SecondDateSequence;
			priceUpdate.StrikeSequence = this.StrikeSequence;
			priceUpdate.SecondDateSequence = this.SecondDateSequence;
			var depth = priceUpdate.Depth.Count;
			priceUpdate.InstrumentClass = this.InstrumentClass;
			priceUpdate.InstrumentType = this.InstrumentType;
			priceUpdate.Symbol = this.Symbol;
			priceUpdate.SyvirixName = this.SyvirixName;
			return priceUpdate;
		}
		/// <summary>
		/// int.Parse with the invariant culture accepts surrounding spaces and a sign but no
		/// thousands separator, so "1,200" throws.
		/// </summary>
		private static int ParseInt(string s)
		{
			return s.Length == 0 ? 0 : int.Parse(s, CultureInfo.InvariantCulture);
		}
		/// <summary>
		/// double.Parse defaults to Float with AllowThousands, so under the invariant culture
		/// "1,234.5" reads as 1234.5 and "1.5E3" as 1500.
		/// </summary>
		private static double ParseDouble(string s)
		{
			return s.Length == 0 ? 0 : double.Parse(s, CultureInfo.InvariantCulture);
		}
		public void Write(BinaryWriter bw)
		{
		}
	}
}

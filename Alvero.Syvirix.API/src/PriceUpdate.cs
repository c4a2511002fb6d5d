/*
 * Holds one instrument's price snapshot with a list of depth levels, and moves it to and from
 * binary streams in three layouts. Write and ReadFull share the full layout. Read takes the same
 * bytes but stops after the depth levels and fills instrument details from a Helper lookup.
 * WriteQuote and ReadQuote carry only the first level, and WriteBook and ReadBook carry the levels
 * without last-trade values or times. Best prices and quantities are not stored; they are computed
 * from the depth list in list order, with the first level taken as best. Each writer replaces a
 * null or empty depth with one blank level and each reader replaces depth with a new list, so a
 * reader must be paired with the writer of the same layout.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Alvero.Syvirix.API
{
    public class PriceUpdate : SyvirixInstrument, IMessage, IPriceMessage
    {
        /// <summary>
        /// Set to PriceUpdate by the constructor; none of the Write methods puts it into the
        /// stream.
        /// </summary>
        [FieldTransient]
        private SyvirixMessageNumber messagenumber;
        /// <summary>
        /// Four bytes in hour, minute, second, millisecond order when set through LastTime; the
        /// readers store the raw stream bytes here, and Write and WriteQuote send them back
        /// unchanged.
        /// </summary>
        private byte[] lasttime;
        /// <summary>
        /// Backing list for Depth; the getter creates it lazily, each reader replaces it with a new
        /// list, and each writer replaces a null or empty list with one blank level.
        /// </summary>
        private List<PriceDepth> depth;
        /// <summary>
        /// Cached totals and best prices: the getters below overwrite them from the depth list and
        /// otherwise return the stored value, which starts at zero.
        /// </summary>
        private int buyqty;
        private int sellqty;
        private double bestbuyprice;
        private double bestsellprice;
        /// <summary>
        /// Four raw bytes that this class never interprets; Write and WriteQuote send them as they
        /// are, and the readers take exactly four back, so any other length shifts every later
        /// field.
        /// </summary>
        private byte[] updatetime;
        private byte milliSeconds;

        public SyvirixMessageNumber MessageNumber
        {
            get { return messagenumber; }
            set { messagenumber = value; }
        }

        /// <summary>
        /// Tags the instance as a PriceUpdate message; the MessageNumber setter can change it
        /// later.
        /// </summary>
        public PriceUpdate()
        {
            messagenumber = SyvirixMessageNumber.PriceUpdate;
        }
        /// <summary>
        /// Syvirix Symbol of the Instrument
        /// </summary>
        public string SyvirixSymbol { get; set; }
        /// <summary>
        /// Mid Price of the Instrument
        /// </summary>
        public double MidPrice { get; set; }
        /// <summary>
        /// Last Price of the Instrument
        /// </summary>
        public double LastPrice { get; set; }
        /// <summary>
        /// Quantity of the Last trade
        /// </summary>
        public int LastVolume { get; set; }
        /// <summary>
        /// Opening Price of the contract. NOT Static
        /// </summary>
        public double OpenPrice { get; set; }
        /// <summary>
        /// Closing Price of the contract. NOT Static
        /// </summary>
        public double PreviousClose { get; set; }
        /// <summary>
        /// Volatility Index of the contract
        /// </summary>
        public double Volatility { get; set; }
        /// <summary>
        /// Spot Price of the Instrument
        /// </summary>
        public double PreviousSpotPrice { get; set; }
        /// <summary>
        /// Volume Weighted Average Price of the Instrument
        /// </summary>
        public double VWAP { get; set; }
        /// <summary>
        /// High Price of the Instrument
        /// </summary>
        public double HighPrice { get; set; }
        /// <summary>
        /// Low Price of the Instrument
        /// </summary>
        public double LowPrice { get; set; }
        /// <summary>
        /// Total Quantity Traded.
        /// </summary>
        public int Volume { get; set; }
        /// <summary>
        /// Quantity of the Last Order which was traded.
        /// </summary>
        public int LastOrderQuantity { get; set; }
        /// <summary>
        /// Side of the Last Order. B or S
        /// </summary>
        public char LastOrderBuySell { get; set; }
        /// <summary>
        /// Price of the Last Order which was traded.
        /// </summary>
        public double LastOrderPrice { get; set; }
        /// <summary>
        /// Number of market orders for this instrument in both buy and sell sides.
        /// </summary>
        public byte NumberOfDepth { get; set; }
        /// <summary>
        /// Number of Active Positions - only used for futures and options at the moment. Zero in all other cases.
        /// </summary>
        public int OpenInterest { get; set; }
        /// <summary>
        /// Variation from the last price to the close price.
        /// </summary>
        public double Change { get; set; }
        /// <summary>
        /// Is the Instrument in auction?
        /// </summary>
        public bool IsInAuction { get; set; }
        /// <summary>
        /// Is The Instrument Open, Frozen or Closed
        /// </summary>
        public TradeStatus TradeStatus { get; set; }
        /// <summary>
        /// Deprecated Delisting Flag.
        /// </summary>
        public bool OddlotAvailable { get; set; }
        /// <summary>
        /// Quantity of the Last Trade.
        /// </summary>
        public int LastTradedQuantity { get; set; }
        /// <summary>
        /// Date Sequence
        /// </summary>
        public int DateSequence { get; set; }
        /// <summary>
        /// Date Sequence for Expiry month for Future Instruments
        /// </summary>
        public int SecondDateSequence { get; set; }
        /// <summary>
        /// Strike Sequence
        /// </summary>
        public int StrikeSequence { get; set; }
        /// <summary>
        /// Global Sequence Number
        /// </summary>
        public int GlobalSequenceNumber { get; set; }
        /// <summary>
        /// Stack Sequence Number
        /// </summary>
        public int StackSequenceNumber { get; set; }
        /// <summary>
        /// Number of depth levels with a Buy quantity
        /// </summary>
        public int NoOfBuys { get; set; }
        /// <summary>
        /// Number of depth levels with a Sell quantity
        /// </summary>
        public int NoOfSells { get; set; }
        /// <summary>
        /// Decimal Places of the Instrument
        /// </summary>
        public int DecimalPlaces { get; set; }
        /// <summary>
        /// Is this Message from an Anonymous market
        /// </summary>
        public bool IsAnonymous { get; set; }

        #region Adjusted Values

        /// <summary>
        /// The timestamp of the last trade of the instrument.
        /// </summary>
        public DateTime LastTime
        {
            // Combines today's date with the stored hour, minute, second and millisecond, so the
            // date part of a stored time is never kept. For example, stored bytes 14, 30, 5, 200
            // give today at 14:30:05.200.
            get
            {
                try
                {
                    // With no stored time the current clock stands in, so two reads can return
                    // different values.
                    if (lasttime == null)
                    {
                        // The array is built in millisecond, second, minute, hour order, the
                        // reverse of lasttime, which is why the next line reads the indexes from 3
                        // down to 0.
                        byte[] time = new byte[4] { (byte)DateTime.Now.Millisecond, (byte)DateTime.Now.Second, (byte)DateTime.Now.Minute, (byte)DateTime.Now.Hour };
                        return new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, (int)time[3], (int)time[2], (int)time[1], (int)time[0]);
                    }
                    return new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, (int)lasttime[0], (int)lasttime[1], (int)lasttime[2], (int)lasttime[3]);
                }
                catch
                {
                    // Reached when DateTime rejects a stored byte, such as an hour above 23 or a
                    // minute above 59, or when lasttime holds fewer than four bytes because the
                    // stream ended early; the current clock is returned instead of throwing.
                    byte[] time = new byte[4] { (byte)DateTime.Now.Millisecond, (byte)DateTime.Now.Second, (byte)DateTime.Now.Minute, (byte)DateTime.Now.Hour };
                    return new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, (int)time[3], (int)time[2], (int)time[1], (int)time[0]);
                }
            }
            // Keeps only the time of day: a value from any date reads back on today's date with
            // the same hour, minute, second and millisecond, each cast to a byte.
            set
            {
                byte[] data = new byte[4] { (byte)value.Hour, (byte)value.Minute, (byte)value.Second, (byte)value.Millisecond };
                lasttime = data;
            }
        }
        /// <summary>
        /// Indicative market depth detail
        /// </summary>
        public List<PriceDepth> Depth
        {
            get
            {
                // Creating the list on first access lets callers add levels through the property;
                // the list returned is the same one the writers serialize.
                if (depth == null)
                {
                    depth = new List<PriceDepth>();
                }
                return depth;
            }
        }
        /// <summary>
        /// Indicative market depth detail as a string
        /// </summary>
        public string DepthString
        {
            // Joins each level's buy price, buy quantity, sell price and sell quantity with bars
            // and puts no separator between levels; numbers use the current culture's formatting.
            // For example, levels 10/5/11/3 and 9/2/12/4 give 10|5|11|39|2|12|4.
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (PriceDepth pd in Depth)
                {
                    sb.Append(pd.BuyPrice).Append("|").Append(pd.BuyQuantity).Append("|").Append(pd.SellPrice).Append("|").Append(pd.SellQuantity);
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// Total Buy Quantity at the Best Buy Price
        /// </summary>
        public int BuyQty
        {
            // Sums BuyQuantity over every level whose BuyPrice equals the first level's price.
            // Levels do not need to be adjacent. For example, levels at 10×5, 9×2 and 10×3 give 8.
            get
            {
                double currentprice = 0;
                // Depth is used here so the list exists before the loop reads the field directly.
                if (Depth.Count > 0) { buyqty = depth[0].BuyQuantity; currentprice = depth[0].BuyPrice; }
                for (int i = 0; i < depth.Count; i++)
                {
                    PriceDepth pd = depth[i];
                    // Level 0 was already counted when the total was seeded.
                    if (i > 0)
                    {
                        if (pd.BuyPrice == currentprice)
                        {
                            buyqty += pd.BuyQuantity;
                        }
                    }
                }
                return buyqty;
            }
        }
        /// <summary>
        /// Total Sell Quantity at the Best Sell Price
        /// </summary>
        public int SellQty
        {
            // Same rule as BuyQty on the sell side: levels at 12×4, 13×1 and 12×6 give 10,
            // matching the first level's price wherever it appears.
            get
            {
                double currentprice = 0;
                // Reading Depth first makes sure the field is non-null for the loop.
                if (Depth.Count > 0) { currentprice = depth[0].SellPrice; sellqty = depth[0].SellQuantity; }
                for (int i = 0; i < depth.Count; i++)
                {
                    PriceDepth pd = depth[i];
                    if (i > 0)
                    {
                        if (pd.SellPrice == currentprice)
                        {
                            sellqty += pd.SellQuantity;
                        }
                    }
                }
                return sellqty;
            }
        }
        /// <summary>
        /// Best Buy Price
        /// </summary>
        public double BestBuyPrice
        {
            // Takes the first level's buy price with no comparison to later levels, so list order
            // decides the result; levels at 9 then 10 give 9.
            get
            {
                if (Depth.Count > 0)
                {
                    bestbuyprice = depth[0].BuyPrice;
                }
                return bestbuyprice;
            }
        }
        /// <summary>
        /// Best Sell Price
        /// </summary>
        public double BestSellPrice
        {
            // As with BestBuyPrice, the first level's sell price is used whatever the later levels
            // hold.
            get
            {
                if (Depth.Count > 0)
                {
                    bestsellprice = depth[0].SellPrice;
                }
                return bestsellprice;
            }
        }
        #endregion

        /// <summary>
        /// Returns the stored array itself, so changes made through it reach the next Write.
        /// </summary>
        public byte[] UpdateTime
        {
            get { return updatetime; }
            set { updatetime = value; }
        }

        public byte MilliSeconds
        {
            get { return milliSeconds; }
            set { milliSeconds = value; }
        }

        /// <summary>
        /// Writes the full layout that ReadFull reads back field for field; Read reads the same
        /// bytes but stops before the trailer that follows the levels. The loop writes every level
        /// in depth while the readers loop NumberOfDepth times, so NumberOfDepth must equal the
        /// level count, including the single blank level added for an empty book.
        /// </summary>
        public void Write(BinaryWriter bw)
        {
            // Missing times become four zero bytes and stay on the object, so after Write a
            // LastTime read gives midnight today rather than the clock.
            if (updatetime == null) updatetime = new byte[4];
            if (lasttime == null) lasttime = new byte[4];
            // A blank level keeps the stream at least one level long and gives the member-code
            // writes non-null strings.
            if (depth == null || depth.Count == 0) { depth = new List<PriceDepth>(); depth.Add(new PriceDepth() { BuyMember = "", SellMember = "" }); }
            bw.Write(IsAnonymous);
            // A fixed 20-byte field, read back by Helper.ReadString with the same width in Read
            // and ReadFull.
            Helper.WriteString(bw, SyvirixSymbol, 20);
            bw.Write(MidPrice);
            bw.Write(LastPrice);
            // BinaryWriter writes a byte array with no length prefix, which is why the readers
            // take exactly four bytes.
            bw.Write(lasttime);
            bw.Write(LastVolume);
            bw.Write(HighPrice);
            bw.Write(LowPrice);
            bw.Write(Volume);
            bw.Write(LastOrderQuantity);
            // Encoded with the writer's text encoding; ReadChar must use the same encoding to
            // decode it.
            bw.Write(LastOrderBuySell);
            bw.Write(LastOrderPrice);
            // Tells readers how many levels follow after updatetime.
            bw.Write(NumberOfDepth);
            bw.Write(OpenInterest);
            bw.Write(Change);
            bw.Write(IsInAuction);
            // Sent as one byte and cast back to TradeStatus by the readers.
            bw.Write((byte)TradeStatus);
            bw.Write(OddlotAvailable);
            bw.Write(LastTradedQuantity);
            bw.Write(DateSequence);
            bw.Write(SecondDateSequence);
            bw.Write(StrikeSequence);
            bw.Write(GlobalSequenceNumber);
            bw.Write(StackSequenceNumber);
            bw.Write(updatetime);
            // Each level is laid out as buy phantom flag, buy member, buy price, buy quantity,
            // sell quantity, sell price, sell member, sell phantom flag; every reader of levels
            // repeats this order exactly.
            foreach (PriceDepth pd in depth)
            {
                bw.Write(pd.IsBuySidePhantom);
                // Anonymous levels carry a numeric member id framed by a zero byte on each side,
                // six bytes in all, and readers discard both zero bytes; otherwise the member code
                // is written upper-cased.
                if (this.IsAnonymous)
                {
                    bw.Write((byte)0);
                    bw.Write(pd.BuyMemberId);
                    bw.Write((byte)0);
                }
                else
                {
                    // A null BuyMember is written as an empty code.
                    Helper.WriteString(bw, (pd.BuyMember ?? "").ToUpper(), 6);
                }
                // Buy price precedes buy quantity, while sell quantity precedes sell price.
                bw.Write(pd.BuyPrice);
                bw.Write(pd.BuyQuantity);
                bw.Write(pd.SellQuantity);
                bw.Write(pd.SellPrice);
                if (this.IsAnonymous)
                {
                    bw.Write((byte)0);
                    bw.Write(pd.SellMemberId);
                    bw.Write((byte)0);
                }
                else
                {
                    Helper.WriteString(bw, (pd.SellMember ?? "").ToUpper(), 6);
                }
                // The sell phantom flag comes last in the level, after the sell member.
                bw.Write(pd.IsSellSidePhantom);
            }
            // Trailer that ReadFull reads and Read leaves alone, taking these details from Helper
            // instead.
            bw.Write((byte)InstrumentClass);
            bw.Write((byte)InstrumentType);
            // Uses length-prefixed strings, unlike the fixed 20-byte SyvirixSymbol field above.
            bw.Write(Symbol);
            // BinaryWriter.Write(string) throws ArgumentNullException on null, so Symbol and
            // SyvirixName must be set before writing.
            bw.Write(this.SyvirixName);
            bw.Write(this.DecimalPlaces);
            bw.Write(Volatility);
            bw.Write(OpenPrice);
        }
        /// <summary>
        /// Writes the short quote layout read back by ReadQuote: names first, then last-trade data,
        /// update time and only the first level's quantities and prices, quantity before price on
        /// both sides. Member codes, phantom flags, MidPrice, the anonymity flag and the sequence
        /// numbers are left out.
        /// </summary>
        public void WriteQuote(BinaryWriter bw)
        {
            if (updatetime == null) updatetime = new byte[4];
            if (lasttime == null) lasttime = new byte[4];
            // Guarantees the depth[0] access below has a level; an empty book is sent as a blank
            // level.
            if (depth == null || depth.Count == 0) { depth = new List<PriceDepth>(); depth.Add(new PriceDepth() { BuyMember = "", SellMember = "" }); }
            bw.Write(Symbol);
            bw.Write(SyvirixName);
            bw.Write((byte)InstrumentClass);
            bw.Write((byte)InstrumentType);
            bw.Write(LastPrice);
            bw.Write(lasttime);
            bw.Write(LastVolume);
            bw.Write(HighPrice);
            bw.Write(LowPrice);
            bw.Write(this.Volume);
            bw.Write(OpenInterest);
            bw.Write(Change);
            bw.Write(IsInAuction);
            bw.Write((byte)this.TradeStatus);
            bw.Write(LastTradedQuantity);
            bw.Write(updatetime);
            // Levels after the first are not sent.
            PriceDepth pd = depth[0];
            bw.Write(pd.BuyQuantity);
            bw.Write(pd.BuyPrice);
            bw.Write(pd.SellQuantity);
            bw.Write(pd.SellPrice);
            bw.Write(DecimalPlaces);
            bw.Write(Volatility);
            bw.Write(OpenPrice);
        }
        /// <summary>
        /// Writes the book layout read back by ReadBook: names, instrument class and type,
        /// anonymity flag, level count, the levels in the same per-level form as Write, then
        /// DecimalPlaces, Volatility and OpenPrice. Times and last-trade values are not part of it,
        /// so lasttime and updatetime are left as they are.
        /// </summary>
        public void WriteBook(BinaryWriter bw)
        {
            if (depth == null || depth.Count == 0) { depth = new List<PriceDepth>(); depth.Add(new PriceDepth() { BuyMember = "", SellMember = "" }); }
            bw.Write(Symbol);
            bw.Write(SyvirixName);
            bw.Write((byte)InstrumentClass);
            bw.Write((byte)InstrumentType);
            bw.Write(IsAnonymous);
            // As in Write, this count must equal the number of levels the loop below writes.
            bw.Write(NumberOfDepth);
            foreach (PriceDepth pd in depth)
            {
                bw.Write(pd.IsBuySidePhantom);
                if (this.IsAnonymous)
                {
                    bw.Write((byte)0);
                    bw.Write(pd.BuyMemberId);
                    bw.Write((byte)0);
                }
                else
                {
                    Helper.WriteString(bw, (pd.BuyMember ?? "").ToUpper(), 6);
                }
                bw.Write(pd.BuyPrice);
                bw.Write(pd.BuyQuantity);
                bw.Write(pd.SellQuantity);
                bw.Write(pd.SellPrice);
                if (this.IsAnonymous)
                {
                    bw.Write((byte)0);
                    bw.Write(pd.SellMemberId);
                    bw.Write((byte)0);
                }
                else
                {
                    Helper.WriteString(bw, (pd.SellMember ?? "").ToUpper(), 6);
                }
                bw.Write(pd.IsSellSidePhantom);
            }
            bw.Write(DecimalPlaces);
            bw.Write(Volatility);
            bw.Write(OpenPrice);
        }

        /// <summary>
        /// Reads the full layout up to the depth levels. It then fills instrument details from
        /// Helper by SyvirixSymbol instead of reading the trailer. If the stream holds a trailer, the
        /// trailer is left unread.
        /// </summary>
        public void Read(BinaryReader br)
        {
            // Each read mirrors Write in order and width; one mismatch shifts every later field.
            IsAnonymous = br.ReadBoolean();
            SyvirixSymbol = Helper.ReadString(br, 20);
            MidPrice = br.ReadDouble();
            LastPrice = br.ReadDouble();
            lasttime = br.ReadBytes(4);
            LastVolume = br.ReadInt32();
            HighPrice = br.ReadDouble();
            LowPrice = br.ReadDouble();
            Volume = br.ReadInt32();
            LastOrderQuantity = br.ReadInt32();
            LastOrderBuySell = br.ReadChar();
            LastOrderPrice = br.ReadDouble();
            // Controls how many levels the loop below reads; zero leaves an empty book.
            NumberOfDepth = br.ReadByte();
            OpenInterest = br.ReadInt32();
            Change = br.ReadDouble();
            IsInAuction = br.ReadBoolean();
            TradeStatus = (TradeStatus)br.ReadByte();
            OddlotAvailable = br.ReadBoolean();
            LastTradedQuantity = br.ReadInt32();
            DateSequence = br.ReadInt32();
            SecondDateSequence = br.ReadInt32();
            StrikeSequence = br.ReadInt32();
            GlobalSequenceNumber = br.ReadInt32();
            StackSequenceNumber = br.ReadInt32();
            updatetime = br.ReadBytes(4);
            // A new list replaces any earlier levels, so a reused instance does not keep the old
            // book.
            depth = new List<PriceDepth>();
            for (byte i = 1; i <= NumberOfDepth; i++)
            {
                PriceDepth pd = new PriceDepth();
                pd.IsBuySidePhantom = br.ReadBoolean();
                if (this.IsAnonymous)
                {
                    // Discards the zero byte written before the member id.
                    br.ReadByte();
                    pd.BuyMemberId = br.ReadInt32();
                    // Maps the id to a member code through Helper.MemberCodes. For example, if id
                    // 7 maps to ABC, a phantom level shows abc; with ShowOwnMemberCode false the
                    // code is blanked after lowercasing, so the level shows an empty string.
                    if (Helper.MemberCodes != null && Helper.MemberCodes.ContainsKey(pd.BuyMemberId))
                    {
                        pd.BuyMember = Helper.MemberCodes[pd.BuyMemberId];
                        if (pd.IsBuySidePhantom) { pd.BuyMember = pd.BuyMember.ToLower(); }
                        if (!Helper.ShowOwnMemberCode) { pd.BuyMember = ""; }
                    }
                    else
                    {
                        // Unmapped ids show p on a phantom level and an empty string otherwise.
                        if (pd.IsBuySidePhantom)
                        { pd.BuyMember = "p"; }
                        else { pd.BuyMember = ""; }
                    }
                    // Discards the zero byte written after the member id.
                    br.ReadByte();
                }
                else
                {
                    // A named member comes as a six-byte code and is lowercased on a phantom
                    // level.
                    pd.BuyMember = Helper.ReadString(br, 6);
                    if (pd.IsBuySidePhantom) { pd.BuyMember = pd.BuyMember.ToLower(); }
                }
                pd.BuyPrice = br.ReadDouble();
                pd.BuyQuantity = br.ReadInt32();
                pd.SellQuantity = br.ReadInt32();
                pd.SellPrice = br.ReadDouble();
                // No lowercasing happens on the sell side yet, because the sell phantom flag is
                // only read after the sell member.
                if (this.IsAnonymous)
                {
                    br.ReadByte();
                    pd.SellMemberId = br.ReadInt32();
                    // Unlike the buy side, an unmapped sell id is set to an empty string here and
                    // only becomes p once the phantom flag read afterwards says so.
                    if (Helper.MemberCodes != null && Helper.MemberCodes.ContainsKey(pd.SellMemberId))
                    {
                        pd.SellMember = Helper.MemberCodes[pd.SellMemberId];
                        if (!Helper.ShowOwnMemberCode) { pd.SellMember = ""; }
                    }
                    else
                    { pd.SellMember = ""; }
                    br.ReadByte();
                }
                else
                {
                    pd.SellMember = Helper.ReadString(br, 6);
                }
                pd.IsSellSidePhantom = br.ReadBoolean();
                // Applies the sell phantom rules now that the flag is known: XYZ becomes xyz and
                // an empty code becomes p. This holds in both modes, so a blanked anonymous sell
                // member on a phantom level shows p, while the buy side shows an empty string in
                // that case.
                if (pd.IsSellSidePhantom) { pd.SellMember = pd.SellMember.ToLower();  if (pd.SellMember == "") { pd.SellMember = "p"; } }
                // Each level with a positive quantity adds one to NoOfBuys, NoOfSells or both.
                if (pd.BuyQuantity > 0) { NoOfBuys++; }
                if (pd.SellQuantity > 0) { NoOfSells++; }
                depth.Add(pd);
            }
            // Class, type, Symbol and SyvirixName come from the Helper lookup by SyvirixSymbol;
            // DecimalPlaces, Volatility and OpenPrice are not set by this method.
            var instrument = Helper.GetSyvirixInstrument(this.SyvirixSymbol);
            this.InstrumentClass = instrument.InstrumentClass;
            this.InstrumentType = instrument.InstrumentType;
            Symbol = instrument.Symbol;
            SyvirixName = instrument.SyvirixName;
        }
        /// <summary>
        /// Reads the complete layout Write produces, including the trailer, so the instrument
        /// details come from the stream rather than from Helper.
        /// </summary>
        public void ReadFull(BinaryReader br)
        {
            IsAnonymous = br.ReadBoolean();
            SyvirixSymbol = Helper.ReadString(br, 20);
            MidPrice = br.ReadDouble();
            LastPrice = br.ReadDouble();
            lasttime = br.ReadBytes(4);
            LastVolume = br.ReadInt32();
            HighPrice = br.ReadDouble();
            LowPrice = br.ReadDouble();
            Volume = br.ReadInt32();
            LastOrderQuantity = br.ReadInt32();
            LastOrderBuySell = br.ReadChar();
            LastOrderPrice = br.ReadDouble();
            NumberOfDepth = br.ReadByte();
            OpenInterest = br.ReadInt32();
            Change = br.ReadDouble();
            IsInAuction = br.ReadBoolean();
            TradeStatus = (TradeStatus)br.ReadByte();
            OddlotAvailable = br.ReadBoolean();
            LastTradedQuantity = br.ReadInt32();
            DateSequence = br.ReadInt32();
            SecondDateSequence = br.ReadInt32();
            StrikeSequence = br.ReadInt32();
            GlobalSequenceNumber = br.ReadInt32();
            StackSequenceNumber = br.ReadInt32();
            updatetime = br.ReadBytes(4);
            depth = new List<PriceDepth>();
            // Levels are read exactly as in Read, with the same member-code and phantom rules.
            for (byte i = 1; i <= NumberOfDepth; i++)
            {
                PriceDepth pd = new PriceDepth();
                pd.IsBuySidePhantom = br.ReadBoolean();
                if (this.IsAnonymous)
                {
                    br.ReadByte();
                    pd.BuyMemberId = br.ReadInt32();
                    if (Helper.MemberCodes != null && Helper.MemberCodes.ContainsKey(pd.BuyMemberId))
                    {
                        pd.BuyMember = Helper.MemberCodes[pd.BuyMemberId];
                        if (pd.IsBuySidePhantom) { pd.BuyMember = pd.BuyMember.ToLower(); }
                        if (!Helper.ShowOwnMemberCode) { pd.BuyMember = ""; }
                    }
                    else {
                        if (pd.IsBuySidePhantom)
                        { pd.BuyMember = "p"; }
                        else { pd.BuyMember = ""; }
                    }
                    br.ReadByte();
                }
                else
                {
                    pd.BuyMember = Helper.ReadString(br, 6);
                    if (pd.IsBuySidePhantom) { pd.BuyMember = pd.BuyMember.ToLower(); }
                }
                pd.BuyPrice = br.ReadDouble();
                pd.BuyQuantity = br.ReadInt32();
                pd.SellQuantity = br.ReadInt32();
                pd.SellPrice = br.ReadDouble();
                if (this.IsAnonymous)
                {
                    br.ReadByte();
                    pd.SellMemberId = br.ReadInt32();
                    if (Helper.MemberCodes != null && Helper.MemberCodes.ContainsKey(pd.SellMemberId))
                    {
                        pd.SellMember = Helper.MemberCodes[pd.SellMemberId];
                        if (!Helper.ShowOwnMemberCode) { pd.SellMember = ""; }
                    }
                    else
                    { pd.SellMember = ""; }
                    br.ReadByte();
                }
                else
                {
                    pd.SellMember = Helper.ReadString(br, 6);
                }
                pd.IsSellSidePhantom = br.ReadBoolean();
                if (pd.IsSellSidePhantom) { pd.SellMember = pd.SellMember.ToLower(); if (pd.SellMember == "") { pd.SellMember = "p"; } }
                if (pd.BuyQuantity > 0) { NoOfBuys++; }
                if (pd.SellQuantity > 0) { NoOfSells++; }
                depth.Add(pd);
            }
            // Trailer fields in the order Write appends them; ReadString expects the length prefix
            // that BinaryWriter.Write(string) puts in.
            this.InstrumentClass = (InstrumentClass)br.ReadByte();
            this.InstrumentType = (InstrumentType)br.ReadByte();
            Symbol = br.ReadString();
            this.SyvirixName = br.ReadString();
            this.DecimalPlaces = br.ReadInt32();
            Volatility = br.ReadDouble();
            OpenPrice = br.ReadDouble();
        }
        /// <summary>
        /// Reads the layout WriteQuote produces and rebuilds depth as a single level holding only
        /// quantities and prices, with no member codes or phantom flags. NumberOfDepth, NoOfBuys,
        /// NoOfSells and IsAnonymous are not touched, and fields absent from the layout keep their
        /// previous values.
        /// </summary>
        public void ReadQuote(BinaryReader br)
        {
            Symbol = br.ReadString();
            this.SyvirixName = br.ReadString();
            this.InstrumentClass = (InstrumentClass)br.ReadByte();
            this.InstrumentType = (InstrumentType)br.ReadByte();
            LastPrice = br.ReadDouble();
            lasttime = br.ReadBytes(4);
            LastVolume = br.ReadInt32();
            HighPrice = br.ReadDouble();
            LowPrice = br.ReadDouble();
            Volume = br.ReadInt32();
            OpenInterest = br.ReadInt32();
            Change = br.ReadDouble();
            IsInAuction = br.ReadBoolean();
            TradeStatus = (TradeStatus)br.ReadByte();
            LastTradedQuantity = br.ReadInt32();
            updatetime = br.ReadBytes(4);
            depth = new List<PriceDepth>();
            PriceDepth pd = new PriceDepth();
            // Quantity comes before price on both sides, matching WriteQuote rather than the full
            // layout.
            pd.BuyQuantity = br.ReadInt32();
            pd.BuyPrice = br.ReadDouble();
            pd.SellQuantity = br.ReadInt32();
            pd.SellPrice = br.ReadDouble();
            depth.Add(pd);
            this.DecimalPlaces = br.ReadInt32();
            Volatility = br.ReadDouble();
            OpenPrice = br.ReadDouble();
        }
        /// <summary>
        /// Reads the layout WriteBook produces; levels follow the same rules as Read, and prices,
        /// times and other trade values outside the book keep their previous values.
        /// </summary>
        public void ReadBook(BinaryReader br)
        {
            Symbol = br.ReadString();
            this.SyvirixName = br.ReadString();
            this.InstrumentClass = (InstrumentClass)br.ReadByte();
            this.InstrumentType = (InstrumentType)br.ReadByte();
            IsAnonymous = br.ReadBoolean();
            NumberOfDepth = br.ReadByte();
            depth = new List<PriceDepth>();
            for (byte i = 1; i <= NumberOfDepth; i++)
            {
                PriceDepth pd = new PriceDepth();
                pd.IsBuySidePhantom = br.ReadBoolean();
                if (this.IsAnonymous)
                {
                    br.ReadByte();
                    pd.BuyMemberId = br.ReadInt32();
                    if (Helper.MemberCodes != null && Helper.MemberCodes.ContainsKey(pd.BuyMemberId))
                    {
                        pd.BuyMember = Helper.MemberCodes[pd.BuyMemberId];
                        if (pd.IsBuySidePhantom) { pd.BuyMember = pd.BuyMember.ToLower(); }
                        if (!Helper.ShowOwnMemberCode) { pd.BuyMember = ""; }
                    }
                    else
                    {
                        if (pd.IsBuySidePhantom)
                        { pd.BuyMember = "p"; }
                        else { pd.BuyMember = ""; }
                    }
                    br.ReadByte();
                }
                else
                {
                    pd.BuyMember = Helper.ReadString(br, 6);
                    if (pd.IsBuySidePhantom) { pd.BuyMember = pd.BuyMember.ToLower(); }
                }
                pd.BuyPrice = br.ReadDouble();
                pd.BuyQuantity = br.ReadInt32();
                pd.SellQuantity = br.ReadInt32();
                pd.SellPrice = br.ReadDouble();
                if (this.IsAnonymous)
                {
                    br.ReadByte();
                    pd.SellMemberId = br.ReadInt32();
                    if (Helper.MemberCodes != null && Helper.MemberCodes.ContainsKey(pd.SellMemberId))
                    {
                        pd.SellMember = Helper.MemberCodes[pd.SellMemberId];
                        if (!Helper.ShowOwnMemberCode) { pd.SellMember = ""; }
                    }
                    else
                    { pd.SellMember = ""; }
                    br.ReadByte();
                }
                else
                {
                    pd.SellMember = Helper.ReadString(br, 6);
                }
                pd.IsSellSidePhantom = br.ReadBoolean();
                if (pd.IsSellSidePhantom) { pd.SellMember = pd.SellMember.ToLower(); if (pd.SellMember == "") { pd.SellMember = "p"; } }
                if (pd.BuyQuantity > 0) { NoOfBuys++; }
                if (pd.SellQuantity > 0) { NoOfSells++; }
                depth.Add(pd);
            }
            // Trailer written by WriteBook after the levels.
            this.DecimalPlaces = br.ReadInt32();
            Volatility = br.ReadDouble();
            OpenPrice = br.ReadDouble();
        }

        #region IComparible Members

        /// <summary>
        /// Compares the values a display shows. SyvirixSymbol, times other than LastTime, and
        /// sequence numbers are ignored. If either side lacks a stored last time, LastTime uses the
        /// current clock, so the result can be false. On an empty book, best prices and quantities
        /// carry values from earlier calls.
        /// </summary>
        public bool IsTheSame(PriceUpdate update)
        {
            // Each best-price and quantity getter refreshes its cached field on both objects as a
            // side effect.
            if (BestBuyPrice != update.BestBuyPrice) { return false; }
            if (BestSellPrice != update.BestSellPrice) { return false; }
            if (BuyQty != update.BuyQty) { return false;  }
            if (SellQty != update.SellQty) { return false;  }
            if (Change != update.Change) { return false;  }
            if (HighPrice != update.HighPrice) { return false;  }
            if (LastPrice != update.LastPrice) { return false;  }
            if (LastTime != update.LastTime) { return false;  }
            if (LowPrice != update.LowPrice) { return false; }
            // These counts come from the readers, not from the current depth list, so levels added
            // through Depth do not change them.
            if (NoOfBuys != update.NoOfBuys) { return false; }
            if (NoOfSells != update.NoOfSells) { return false;  }
            if (NumberOfDepth != update.NumberOfDepth) { return false;  }
            if (OpenInterest != update.OpenInterest) { return false;  }
            if (Volume != update.Volume) { return false; }
            // Covers every level's prices and quantities; member codes and phantom flags are not
            // compared, so two books that differ only in members count as the same.
            if (DepthString != update.DepthString) { return false; }
            return true;
        }

        #endregion
    }
}

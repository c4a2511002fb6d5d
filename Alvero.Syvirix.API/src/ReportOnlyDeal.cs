/*
 * Holds one off-screen deal and moves it through two encodings. Read and Write use fixed-width
 * strings, DOS dates and times through Helper. Neither carries MessageNumber or Action, and Read
 * fills the inherited instrument fields by lookup. Read2 and Write2 use BinaryWriter's
 * length-prefixed strings and tick counts, in a different field order that starts with
 * MessageNumber and Action. A record must be read with the pair that wrote it.
 */
using System;
using System.IO;

namespace Alvero.Syvirix.API
{
    /// <summary>
    /// A deal reported to the exchange off screen. Read and Write use the exchange's fixed-width
    /// record; Read2 and Write2 carry every field, Action and the instrument names included, for
    /// the trading link (messages 251 and 252).
    /// </summary>
    public class ReportOnlyDeal : SyvirixInstrument, IMessage
    {
        public ReportOnlyDeal()
        {
            // A new deal counts as an insert until MessageNumber is set or Read2 overwrites it.
            this.MessageNumber = SyvirixMessageNumber.InsertReportOnlyDeal;
        }

        public SyvirixMessageNumber MessageNumber { get; set; }
        /// <summary>
        /// Action travels only through Read2 and Write2; the fixed-width record has no slot for it.
        /// </summary>
        public FileActions Action { get; set; }
        public int SequenceNumber { get; set; }
        public string UserMember { get; set; }
        public string UserDealer { get; set; }
        public string ClearingMember { get; set; }
        public string DealsMember { get; set; }
        public string DealsDealer { get; set; }
        public string DealsPrincipal { get; set; }
        public string SyvirixSymbol { get; set; }
        public DateTime TradeDate { get; set; }
        /// <summary>
        /// Each time is read right after its date, and that date is passed to Helper.ReadTime.
        /// </summary>
        public DateTime TradeTime { get; set; }
        public DateTime EnterDate { get; set; }
        public DateTime EnterTime { get; set; }
        public BuySellReportOnly BuySell { get; set; }
        public int Qty { get; set; }
        public double DealPrice { get; set; }
        public double Rate { get; set; }
        public double FuturePrice { get; set; }
        public double ReferencePrice { get; set; }
        public string ReferenceCode { get; set; }
        public short SuffixCode { get; set; }
        public string Portfolio { get; set; }
        public string ProfitCentre { get; set; }
        public string SubAccount { get; set; }
        public string CounterParty { get; set; }
        public int AssignSequence { get; set; }
        public Origin Origin { get; set; }
        public char BookingFeeFlag { get; set; }
        public ReportOnlyReason Reason { get; set; }
        public char Type { get; set; }
        public int PositionRollForwardSequenceNumber { get; set; }
        public double PositionRollForwardPrice { get; set; }
        public PrincipalAgencyValue Capacity { get; set; }
        public string PELNETIXAccountNumber { get; set; }
        public bool SingleLeg { get; set; }
        public string AdditionalUserReference { get; set; }
        public char Status { get; set; }

        /// <summary>
        /// Reads one record in wire order; strings are fixed fields read by Helper.ReadString,
        /// dates are DOS dates and times four bytes. Symbol, SyvirixName and the instrument class
        /// and type come from the symbol lookup when the exchange code is known.
        /// </summary>
        public void Read(BinaryReader br)
        {
            // Field order and widths must match Write exactly. Changing one width shifts every
            // field after it.
            this.SequenceNumber = br.ReadInt32();
            this.UserMember = Helper.ReadString(br, 6);
            this.UserDealer = Helper.ReadString(br, 4);
            this.TradeDate = Helper.ReadDate(br);
            this.TradeTime = Helper.ReadTime(br, this.TradeDate);
            this.EnterDate = Helper.ReadDate(br);
            this.EnterTime = Helper.ReadTime(br, this.EnterDate);
            this.ClearingMember = Helper.ReadString(br, 6);
            this.DealsMember = Helper.ReadString(br, 6);
            this.DealsDealer = Helper.ReadString(br, 4);
            this.DealsPrincipal = Helper.ReadString(br, 8);
            // BuySell and Origin take one byte each, so Write keeps only the low byte of each enum
            // value.
            this.BuySell = (BuySellReportOnly)br.ReadByte();
            this.Origin = (Origin)br.ReadByte();
            this.Qty = br.ReadInt32();
            this.SyvirixSymbol = Helper.ReadString(br, 20);
            this.Rate = br.ReadDouble();
            this.ReferenceCode = Helper.ReadString(br, 10);
            this.SuffixCode = br.ReadInt16();
            this.Portfolio = Helper.ReadString(br, 8);
            this.ProfitCentre = Helper.ReadString(br, 6);
            this.SubAccount = Helper.ReadString(br, 6);
            this.DealPrice = br.ReadDouble();
            // BookingFeeFlag, Type and Status use ReadChar, whose byte count follows the reader's
            // encoding, so the record width does too.
            this.BookingFeeFlag = br.ReadChar();
            this.Reason = (ReportOnlyReason)br.ReadByte();
            this.Type = br.ReadChar();
            this.CounterParty = Helper.ReadString(br, 6);
            this.AssignSequence = br.ReadInt32();
            this.PositionRollForwardSequenceNumber = br.ReadInt32();
            this.PositionRollForwardPrice = br.ReadDouble();
            this.Capacity = (PrincipalAgencyValue)br.ReadByte();
            this.FuturePrice = br.ReadDouble();
            this.ReferencePrice = br.ReadDouble();
            this.PELNETIXAccountNumber = Helper.ReadString(br, 11);
            // One byte; any nonzero value reads as true.
            this.SingleLeg = br.ReadBoolean();
            this.AdditionalUserReference = Helper.ReadString(br, 10);
            this.Status = br.ReadChar();
            // The lookup runs only when the symbol is non-empty. If the symbol is unknown, Symbol,
            // SyvirixName, InstrumentClass and InstrumentType keep their earlier values.
            if (!string.IsNullOrEmpty(this.SyvirixSymbol))
            {
                SyvirixInstrument instrument = Helper.GetSyvirixInstrument(this.SyvirixSymbol);
                if (instrument != null)
                {
                    this.InstrumentClass = instrument.InstrumentClass;
                    this.InstrumentType = instrument.InstrumentType;
                    this.Symbol = instrument.Symbol;
                    this.SyvirixName = instrument.SyvirixName;
                }
            }
        }

        /// <summary>
        /// Writes the record that Read reads; the fourth time byte is written as zero.
        /// </summary>
        public void Write(BinaryWriter bw)
        {
            // Write mirrors Read field for field. A field added here must go into Read at the same
            // place.
            bw.Write(this.SequenceNumber);
            Helper.WriteString(bw, this.UserMember, 6);
            Helper.WriteString(bw, this.UserDealer, 4);
            bw.Write(Helper.ToDOSDate(this.TradeDate));
            // The date and time go as separate fields, in the order Read takes them.
            Helper.WriteTimeArray(bw, this.TradeTime);
            bw.Write(Helper.ToDOSDate(this.EnterDate));
            Helper.WriteTimeArray(bw, this.EnterTime);
            Helper.WriteString(bw, this.ClearingMember, 6);
            Helper.WriteString(bw, this.DealsMember, 6);
            Helper.WriteString(bw, this.DealsDealer, 4);
            Helper.WriteString(bw, this.DealsPrincipal, 8);
            bw.Write((byte)this.BuySell);
            bw.Write((byte)this.Origin);
            bw.Write(this.Qty);
            // Only the exchange symbol is written. Symbol and SyvirixName come back only through
            // Read's lookup.
            Helper.WriteString(bw, this.SyvirixSymbol, 20);
            bw.Write(this.Rate);
            Helper.WriteString(bw, this.ReferenceCode, 10);
            bw.Write(this.SuffixCode);
            Helper.WriteString(bw, this.Portfolio, 8);
            Helper.WriteString(bw, this.ProfitCentre, 6);
            Helper.WriteString(bw, this.SubAccount, 6);
            bw.Write(this.DealPrice);
            // Written with Write(char), so its length follows the writer's encoding, matching
            // ReadChar on the other side.
            bw.Write(this.BookingFeeFlag);
            bw.Write((byte)this.Reason);
            bw.Write(this.Type);
            Helper.WriteString(bw, this.CounterParty, 6);
            bw.Write(this.AssignSequence);
            bw.Write(this.PositionRollForwardSequenceNumber);
            bw.Write(this.PositionRollForwardPrice);
            bw.Write((byte)this.Capacity);
            bw.Write(this.FuturePrice);
            bw.Write(this.ReferencePrice);
            Helper.WriteString(bw, this.PELNETIXAccountNumber, 11);
            bw.Write(this.SingleLeg);
            Helper.WriteString(bw, this.AdditionalUserReference, 10);
            bw.Write(this.Status);
        }

        /// <summary>
        /// Reads what Write2 writes.
        /// </summary>
        public void Read2(BinaryReader br)
        {
            // Unlike Read, Read2 takes MessageNumber and Action from the stream. It reads the
            // instrument fields directly instead of looking them up.
            this.MessageNumber = (SyvirixMessageNumber)br.ReadByte();
            this.Action = (FileActions)br.ReadByte();
            this.SequenceNumber = br.ReadInt32();
            // Strings are length-prefixed, so any length round-trips. Write2 sends null as empty,
            // so a null comes back as an empty string.
            this.Symbol = br.ReadString();
            this.SyvirixName = br.ReadString();
            this.SyvirixSymbol = br.ReadString();
            // InstrumentClass takes four bytes and InstrumentType one, matching the casts in
            // Write2.
            this.InstrumentClass = (InstrumentClass)br.ReadInt32();
            this.InstrumentType = (InstrumentType)br.ReadByte();
            this.UserMember = br.ReadString();
            this.UserDealer = br.ReadString();
            this.ClearingMember = br.ReadString();
            this.DealsMember = br.ReadString();
            this.DealsDealer = br.ReadString();
            this.DealsPrincipal = br.ReadString();
            // Only ticks travel, so the DateTime comes back with Kind Unspecified.
            this.TradeDate = new DateTime(br.ReadInt64());
            this.TradeTime = new DateTime(br.ReadInt64());
            this.EnterDate = new DateTime(br.ReadInt64());
            this.EnterTime = new DateTime(br.ReadInt64());
            this.BuySell = (BuySellReportOnly)br.ReadByte();
            this.Qty = br.ReadInt32();
            this.DealPrice = br.ReadDouble();
            this.Rate = br.ReadDouble();
            this.FuturePrice = br.ReadDouble();
            this.ReferencePrice = br.ReadDouble();
            this.ReferenceCode = br.ReadString();
            this.SuffixCode = br.ReadInt16();
            this.Portfolio = br.ReadString();
            this.ProfitCentre = br.ReadString();
            this.SubAccount = br.ReadString();
            this.CounterParty = br.ReadString();
            this.AssignSequence = br.ReadInt32();
            this.Origin = (Origin)br.ReadByte();
            this.BookingFeeFlag = br.ReadChar();
            this.Reason = (ReportOnlyReason)br.ReadByte();
            this.Type = br.ReadChar();
            this.PositionRollForwardSequenceNumber = br.ReadInt32();
            this.PositionRollForwardPrice = br.ReadDouble();
            this.Capacity = (PrincipalAgencyValue)br.ReadByte();
            this.PELNETIXAccountNumber = br.ReadString();
            this.SingleLeg = br.ReadBoolean();
            this.AdditionalUserReference = br.ReadString();
            this.Status = br.ReadChar();
        }

        /// <summary>
        /// Writes every field with BinaryWriter's own encodings; a null string goes as empty.
        /// </summary>
        public void Write2(BinaryWriter bw)
        {
            // MessageNumber goes as one byte, so only its low byte is kept.
            bw.Write((byte)this.MessageNumber);
            bw.Write((byte)this.Action);
            bw.Write(this.SequenceNumber);
            // Null and empty both go out as an empty string.
            bw.Write(this.Symbol ?? "");
            bw.Write(this.SyvirixName ?? "");
            bw.Write(this.SyvirixSymbol ?? "");
            bw.Write((int)this.InstrumentClass);
            bw.Write((byte)this.InstrumentType);
            bw.Write(this.UserMember ?? "");
            bw.Write(this.UserDealer ?? "");
            bw.Write(this.ClearingMember ?? "");
            bw.Write(this.DealsMember ?? "");
            bw.Write(this.DealsDealer ?? "");
            bw.Write(this.DealsPrincipal ?? "");
            // Ticks keep the full date and time of day.
            bw.Write(this.TradeDate.Ticks);
            bw.Write(this.TradeTime.Ticks);
            bw.Write(this.EnterDate.Ticks);
            bw.Write(this.EnterTime.Ticks);
            bw.Write((byte)this.BuySell);
            // Here Qty and the four prices follow BuySell directly, unlike Write's order, so Read2
            // must change along with this.
            bw.Write(this.Qty);
            bw.Write(this.DealPrice);
            bw.Write(this.Rate);
            bw.Write(this.FuturePrice);
            bw.Write(this.ReferencePrice);
            bw.Write(this.ReferenceCode ?? "");
            bw.Write(this.SuffixCode);
            bw.Write(this.Portfolio ?? "");
            bw.Write(this.ProfitCentre ?? "");
            bw.Write(this.SubAccount ?? "");
            bw.Write(this.CounterParty ?? "");
            bw.Write(this.AssignSequence);
            bw.Write((byte)this.Origin);
            bw.Write(this.BookingFeeFlag);
            bw.Write((byte)this.Reason);
            bw.Write(this.Type);
            bw.Write(this.PositionRollForwardSequenceNumber);
            bw.Write(this.PositionRollForwardPrice);
            bw.Write((byte)this.Capacity);
            bw.Write(this.PELNETIXAccountNumber ?? "");
            bw.Write(this.SingleLeg);
            bw.Write(this.AdditionalUserReference ?? "");
            bw.Write(this.Status);
        }
    }
}

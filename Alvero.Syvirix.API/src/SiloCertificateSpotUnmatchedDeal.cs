/*
 * Decodes one unmatched spot deal record, reading each field in turn from the binary reader. The
 * fields are receipt and quantity integers, fixed-width codes for contract, location, grade,
 * origin, members, dealers and principal, doubles for premium values, single-character flags, and
 * date and time values through Helper. No field carries its own length, so each width and position
 * in Read fixes where every later field starts. Write emits nothing and MessageNumber keeps
 * reporting File.
 */
namespace Alvero.Syvirix.API
{
    using System;
    using System.IO;

    public class SiloCertificateSpotUnmatchedDeal : SyvirixInstrument, IMessage
    {
        public int SequenceNumber { get; set; }
        public int SiloReceiptNumber { get; set; }
        public string SpotContractName { get; set; }
        public string SiloLocationCode { get; set; }
        public string GradeCode { get; set; }
        public string CountryOfOrigin { get; set; }
        public string InstrumentShortName { get; set; }
        public DateTime EnterTime { get; set; }
        public string UserMember { get; set; }
        public string Member { get; set; }
        public string UserDealer { get; set; }
        public string Dealer { get; set; }
        public string ClearingMember { get; set; }
        public string DealsMember { get; set; }
        public string DealsDealer { get; set; }
        public string DealsPrincipal { get; set; }
        public char BuySell { get; set; }
        public int Quantity { get; set; }
        public double Premium { get; set; }
        public string UserReference { get; set; }
        public string SubAccount { get; set; }
        public string CounterParty { get; set; }
        public int AssignSequence { get; set; }
        public Origin Origin { get; set; }
        public DateTime EnterDate { get; set; }
        public DateTime TradeDateTime { get; set; }
        public char BookingFeeFlag { get; set; }
        public ReportOnlyReason Reason { get; set; }
        public double DealtPremium { get; set; }
        public double PriceReference { get; set; }
        public char PrincipalAgency { get; set; }
        public bool SingleLeg { get; set; }
        public string AdditionalUserReference { get; set; }
        public DateTime StorageDate { get; set; }


        public void Write(BinaryWriter bw)
        {

        }

        public void Read(BinaryReader reader)
        {
            SequenceNumber = reader.ReadInt32();
            SiloReceiptNumber = reader.ReadInt32();
            SpotContractName = Helper.ReadString(reader, 20);
            SiloLocationCode = Helper.ReadString(reader, 11);
            GradeCode = Helper.ReadString(reader, 5);
            CountryOfOrigin = Helper.ReadString(reader, 4);
            InstrumentShortName = Helper.ReadString(reader, 20);
            // EnterTime comes from ReadTime alone. EnterDate is read separately further on with
            // ReadDate, and the two are not combined here.
            EnterTime = Helper.ReadTime(reader);
            Member = Helper.ReadString(reader, 6);
            Dealer = Helper.ReadString(reader, 4);
            ClearingMember = Helper.ReadString(reader, 6);
            DealsMember = Helper.ReadString(reader, 6);
            DealsDealer = Helper.ReadString(reader, 4);
            // Principal is read eight wide and dealer codes four wide, the same widths
            // SiloCertificateSpotDeal uses for these kinds of field.
            DealsPrincipal = Helper.ReadString(reader, 8);
            // BuySell, BookingFeeFlag and PrincipalAgency use ReadChar, so how many bytes each
            // takes depends on the reader's encoding.
            BuySell = reader.ReadChar();
            Quantity = reader.ReadInt32();
            Premium = reader.ReadDouble();
            UserReference = Helper.ReadString(reader, 10);
            SubAccount = Helper.ReadString(reader, 6);
            CounterParty = Helper.ReadString(reader, 8);
            AssignSequence = reader.ReadInt32();
            // Origin and Reason keep only the low eight bits of the character before the enum
            // cast; for example, a character with value 0x141 becomes 0x41.
            Origin = (Origin)(byte) reader.ReadChar();
            EnterDate = Helper.ReadDate(reader);
            // The spot deal builds its trade time from a date and a separate time, but this record
            // reads TradeDateTime in one ReadDateTime call.
            TradeDateTime = Helper.ReadDateTime(reader);
            BookingFeeFlag = reader.ReadChar();
            Reason = (ReportOnlyReason)(byte)reader.ReadChar();
            DealtPremium = reader.ReadDouble();
            PriceReference = reader.ReadDouble();
            PrincipalAgency = reader.ReadChar();
            SingleLeg = reader.ReadBoolean();
            AdditionalUserReference = Helper.ReadString(reader, 10);
            // StorageDate closes the record. When records are read in a loop, the next one starts
            // right after it.
            StorageDate = Helper.ReadDate(reader);
        }

        public SyvirixMessageNumber MessageNumber
        {
            get
            {
                return SyvirixMessageNumber.File;
            }
            set
            {
               
            }
        }
    }
}

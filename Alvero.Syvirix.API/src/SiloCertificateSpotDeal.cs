/*
 * Decodes a silo certificate spot deal from a binary reader in one fixed field order. It reads
 * integers, single characters, fixed-width text, a flag, a double, date and time values through
 * Helper, and two one-character codes turned into enums. Each field starts where the previous one
 * ended, so the order and widths in Read are the record layout itself. Write emits nothing and the
 * message number is fixed at File.
 */
namespace Alvero.Syvirix.API
{
    using System;
    using System.IO;

    public class SiloCertificateSpotDeal: SyvirixInstrument, IMessage
    {
        public int SequenceNumber { get; set; }
        public int SiloReceiptNumber { get; set; }
        public int Quantity { get; set; }
        public char BuySell { get; set; }
        public string SpotContractName { get; set; }
        public string SiloLocationCode { get; set; }
        public string GradeCode { get; set; }
        public string CountryOfOrigin { get; set; }
        public string InstrumentShortName { get; set; }
        public bool PartialFill { get; set; }
        /// <summary>
        /// Read fills DealtPremium but not Premium.
        /// </summary>
        public double Premium { get; set; }
        public double DealtPremium { get; set; }
        public string Principal { get; set; }
        public string Member { get; set; }
        public string ClearingMember { get; set; }
        public string SubAccount { get; set; }
        public string ExchangeReference { get; set; }
        public char PrincipalAgency { get; set; }
        public string Dealer { get; set; }
        public DateTime TradeDateTime { get; set; }
        public DateTime EnterDateTime { get; set; }
        public DateTime AllocationDateTime { get; set; }
        public string UserReference { get; set; }
        public string AdditionalUserReference { get; set; }
        public ReportOnlyReason Reason { get; set; }
        public Origin Origin { get; set; }
        

        public void Write(BinaryWriter bw) {
            
        }

        public void Read(BinaryReader reader)
        {
            SequenceNumber = reader.ReadInt32();
            SiloReceiptNumber = reader.ReadInt32();
            Quantity = reader.ReadInt32();
            // ReadChar consumes as many bytes as the reader's encoding needs for one character, so
            // BuySell and PrincipalAgency take a single byte only when that encoding and the data
            // are single-byte.
            BuySell = reader.ReadChar();
            SpotContractName = Helper.ReadString(reader, 20);
            SiloLocationCode = Helper.ReadString(reader, 11);
            GradeCode = Helper.ReadString(reader, 5);
            CountryOfOrigin = Helper.ReadString(reader, 4);
            InstrumentShortName = Helper.ReadString(reader, 20);
            PartialFill = reader.ReadBoolean();
            DealtPremium = reader.ReadDouble();
            Principal = Helper.ReadString(reader, 8);
            // Skips one byte between Principal and Member; without this, every later field would
            // be read one byte early.
            reader.ReadByte();
            Member = Helper.ReadString(reader, 6);
            ClearingMember = Helper.ReadString(reader, 6);
            SubAccount = Helper.ReadString(reader, 6);
            ExchangeReference = Helper.ReadString(reader, 10);
            PrincipalAgency = reader.ReadChar();
            Dealer = Helper.ReadString(reader, 4);
            // TradeDateTime is built in two steps: the date is read first and passed to ReadTime,
            // whose result replaces the field. EnterDateTime and AllocationDateTime come from
            // ReadTime alone.
            TradeDateTime = Helper.ReadDate(reader);
            TradeDateTime = Helper.ReadTime(reader,TradeDateTime);
            EnterDateTime = Helper.ReadTime(reader);
            AllocationDateTime = Helper.ReadTime(reader);
            UserReference = Helper.ReadString(reader, 10);
            AdditionalUserReference = Helper.ReadString(reader, 10);
            // The character is narrowed to its low eight bits before the enum cast, so a code unit
            // above 255 loses its high byte.
            Reason = (ReportOnlyReason)(byte) reader.ReadChar();
            Origin = (Origin)(byte) reader.ReadChar();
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

/*
 * Builds the outgoing spot insert order message. Write emits every field in a fixed order:
 * fixed-width text through Helper.WriteString, numbers and flags through BinaryWriter, and
 * HoldOverDate as a date part followed by a time part. The reported message number is
 * SpotInsertOrder, and Read consumes nothing.
 */
namespace Alvero.Syvirix.API
{
    using System;
    using System.IO;

    public class SpotInsertOrder : IMessage
    {
        public string ContractName { get; set; }
        public int SiloReceiptNumber { get; set; }
        public string InstrumentShortName { get; set; }
        public string LocationCode { get; set; }
        public string GradeCode { get; set; }
        public string CountryOfOfrigin { get; set; }
        public bool MustDeliverToday { get; set; }
        public char BuySell { get; set; }
        public double Premium { get; set; }
        public int Quantity { get; set; }
        public string Principal { get; set; }
        public OrderType Type { get; set; }
        public string UserReference { get; set; }
        public string Dealer { get; set; }
        public int TimeOut { get; set; }
        public string Member { get; set; }
        public int CancelFlag { get; set; }
        public DateTime HoldOverDate { get; set; }
        public char PrincipleAgency { get; set; }
        public string AdditionalUserReference { get; set; }

        public void Write(BinaryWriter writer)
        {
            Helper.WriteString(writer, ContractName, 20);
            writer.Write(SiloReceiptNumber);
            Helper.WriteString(writer, InstrumentShortName, 20);
            Helper.WriteString(writer, LocationCode, 11);
            // GradeCode is written six wide here, one more than the width the record readers use
            // for grade codes.
            Helper.WriteString(writer, GradeCode, 6);
            Helper.WriteString(writer, CountryOfOfrigin, 4);
            // A bool takes one byte, a char takes its encoded length, a double eight bytes and an
            // int four; the receiver finds each field only by its position after the ones before
            // it.
            writer.Write(MustDeliverToday);
            writer.Write(BuySell);
            writer.Write(Premium);
            writer.Write(Quantity);
            Helper.WriteString(writer, Principal, 8);
            // Type is narrowed to one byte, so an OrderType value above 255 keeps only its low
            // eight bits.
            writer.Write((byte)Type);
            Helper.WriteString(writer, UserReference, 10);
            Helper.WriteString(writer, Dealer, 4);
            writer.Write(TimeOut);
            Helper.WriteString(writer, Member, 6);
            writer.Write(CancelFlag);
      
            // Both calls take the same HoldOverDate, so the date part and the time part written
            // always come from one instant.
            Helper.WriteDateIntArray(writer, HoldOverDate);
            Helper.WriteTimeArray(writer, HoldOverDate);

            writer.Write(PrincipleAgency);
            Helper.WriteString(writer, AdditionalUserReference, 10);
        }

        public void Read(BinaryReader br)
        {  
            
        }

        public SyvirixMessageNumber MessageNumber
        {
            get
            {
                return SyvirixMessageNumber.SpotInsertOrder;
            }
            set
            {

            }
        }
    }
}

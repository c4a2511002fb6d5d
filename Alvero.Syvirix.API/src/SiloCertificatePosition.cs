/*
 * Decodes one silo certificate position record from a binary reader. It reads six fixed-width text
 * fields, skips a four-byte gap, then reads five 32-bit counts, in that order. Write emits nothing
 * and the message number is fixed at File.
 */
namespace Alvero.Syvirix.API
{
    using System.IO;

    public class SiloCertificatePosition : IMessage
    {
        public string MemberCode { get; set; }
        public string Principal { get; set; }
        public string InstrumentShortName { get; set; }
        public string LocationCode { get; set; }
        public string GradeCode { get; set; }
        public string OriginCode { get; set; }
        public int Bought { get; set; }
        public int RemainingBids { get; set; }
        public int QuantityRemaining { get; set; }
        public int Sold { get; set; }
        public int RemainingOffers { get; set; }
        public int SequenceNumber { get; set; }

        public void Write(BinaryWriter bw)
        {

        }

        public void Read(BinaryReader reader)
        {
            // The widths 6, 8, 20, 11, 5 and 4 must match the record layout exactly, because every
            // later field is found only by how much was consumed before it.
            MemberCode = Helper.ReadString(reader, 6);
            Principal = Helper.ReadString(reader, 8);
            InstrumentShortName= Helper.ReadString(reader, 20);
            LocationCode = Helper.ReadString(reader, 11);
            GradeCode = Helper.ReadString(reader, 5);
            OriginCode = Helper.ReadString(reader, 4);

            reader.ReadBytes(4); //move past padding flags

            // Each ReadInt32 takes four little-endian bytes. Read does not assign SequenceNumber,
            // so it keeps whatever value it held before.
            Bought = reader.ReadInt32();
            RemainingBids = reader.ReadInt32();
            QuantityRemaining = reader.ReadInt32();
            Sold = reader.ReadInt32();
            RemainingOffers = reader.ReadInt32();
        }

        public SyvirixMessageNumber MessageNumber
        {
            get
            {
                return SyvirixMessageNumber.File;
            }
            // Assignments are ignored; the getter keeps reporting File.
            set
            {
                
            }
        }
    }

}

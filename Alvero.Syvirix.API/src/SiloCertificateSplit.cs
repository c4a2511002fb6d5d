/*
 * Serializes a silo certificate split as five 32-bit integers in declared order, 20 bytes in all,
 * and reports SpotSplitDeal as its message number; Read consumes nothing.
 */
namespace Alvero.Syvirix.API
{
    using System.IO;

    public class SiloCertificateSplit : IMessage
    {
        public int SequenceNumber { get; set; }

        public int OriginalReceiptNumber { get; set; }

        public int OriginalQuantity { get; set; }

        public int NewReceiptNumber { get; set; }

        public int NewQuantity { get; set; }

        public void Write(BinaryWriter writer)
        {
            // BinaryWriter writes each int as four little-endian bytes, so the order of these
            // calls is the whole wire layout.
            writer.Write(SequenceNumber);
            writer.Write(OriginalReceiptNumber);
            writer.Write(OriginalQuantity);
            writer.Write(NewReceiptNumber);
            writer.Write(NewQuantity);

        }

        public void Read(BinaryReader br)
        {

            
        }

        public SyvirixMessageNumber MessageNumber
        {
            get
            {
                return SyvirixMessageNumber.SpotSplitDeal;
            }
            set
            {
                
            }
        }
    }
}

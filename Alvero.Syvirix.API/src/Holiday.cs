/*
 * Reads one holiday record: a 32-bit sequence, a location code whose meaning and width depend on
 * Helper.Exchange, and a date kept as a raw 16-bit value. Write emits nothing.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
    /// <summary>
    /// Holiday record whose middle field depends on the exchange, so records are 12 bytes on GardeVex
    /// and 12 bytes elsewhere only by coincidence of widths: 4 + 4 + 2 versus 4 + 6 + 2.
    /// </summary>
    public class Holiday : IMessage
    {

        /// <summary>
        /// Outside the binary record; it starts at RequestDataDownload.
        /// </summary>
        [FieldTransient]
        private SyvirixMessageNumber messagenumber;

        private int sequenceNumber;
        private string centreCode;
        private short date;

        public SyvirixMessageNumber MessageNumber
        {
            get { return messagenumber; }
            set { messagenumber = value; }
        }


        public Holiday()
        {
            messagenumber = SyvirixMessageNumber.RequestDataDownload;
        }

        public int SequenceNumber
        {
            get { return sequenceNumber; }
            set { sequenceNumber = value; }
        }

        public string CentreCode
        {
            get { return centreCode; }
            set { centreCode = value; }
        }

        public short Date
        {
            get { return date; }
            set { date = value; }
        }

        public string CountryCode { get; set; }

        public void Read(BinaryReader br)
        {
            sequenceNumber = br.ReadInt32();
            
            
            // Other exchanges fill CentreCode from 6 bytes, while GardeVex fills CountryCode from
            // 4. In each case the other property stays null.
            if (Helper.Exchange != OrionExchange.GardeVex)
            {
                centreCode = Helper.ReadString(br, 6); 
            }
            else
            {
                CountryCode = Helper.ReadString(br, 4);
            }

            // Stored unconverted, unlike the dividend dates that pass through Helper.GetDate.
            date = br.ReadInt16();
        }

        public void Write(BinaryWriter bw)
        {
        }
    }
}

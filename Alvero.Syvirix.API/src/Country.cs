/*
 * Reads one country record: a 32-bit sequence, a 4-wide code, a 51-wide name and a double VAT
 * amount, in that order. Write emits nothing, and MessageNumber always reports File, ignoring any
 * value set.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
    public class Country : IMessage
    {
        #region Properties

        public int SequenceNumber { get; set; }

        public string CountryCode { get; set; }

        public string CountryName { get; set; }

        public double VATAmount { get; set; }

        #endregion

        #region IMessage Members

        public void Write(BinaryWriter bw)
        {
        }

        public void Read(BinaryReader reader)
        {
            SequenceNumber = reader.ReadInt32();
            CountryCode = Helper.ReadString(reader, 4);
            CountryName = Helper.ReadString(reader, 51);
            VATAmount = reader.ReadDouble();
        }

        public SyvirixMessageNumber MessageNumber
        {
            get { return SyvirixMessageNumber.File; }
            set { }
        }
        #endregion
    }
}

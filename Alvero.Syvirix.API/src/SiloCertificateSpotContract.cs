/*
 * Decodes a spot contract record: a leading integer, then five fixed-width text fields. ToString
 * shows ContractName and Write emits nothing.
 */
namespace Alvero.Syvirix.API
{
    using System;
    using System.IO;

    public class SiloCertificateSpotContract : IMessage
    {
        public int SequenceNumber { get; set; }
        public string ContractName { get; set; }
        public string InstrumentShortName { get; set; }
        public string LocationCode { get; set; }
        public string GradeCode { get; set; }
        public string CountryOfOrigin { get; set; }

        public override string ToString()
        {
            return ContractName;
        }

        public void Write(BinaryWriter bw)
        {

        }

        public void Read(BinaryReader reader)
        {
             // The leading integer is read to keep the stream aligned, but two lines later it is
             // replaced.
             SequenceNumber = reader.ReadInt32();
             ContractName = Helper.ReadString(reader, 20);
             // SequenceNumber is parsed from the five characters after the first one of
             // ContractName; for example, a name starting "C12345" gives 12345. A name shorter
             // than six characters, or one whose characters there don't parse as an integer, makes
             // Read throw.
             SequenceNumber = Int32.Parse(ContractName.Substring(1,5));
             InstrumentShortName = Helper.ReadString(reader, 20);
             LocationCode= Helper.ReadString(reader, 11);
             GradeCode = Helper.ReadString(reader, 5);
             CountryOfOrigin = Helper.ReadString(reader, 3);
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

/*
 * Decodes a silo location record: two 32-bit integers, then a location code of width 11 and a name
 * of width 52, in that order. ToString returns the name, Write emits nothing, and the message
 * number is fixed at File.
 */
namespace Alvero.Syvirix.API
{
    using System.IO;
    public class SiloLocation : IMessage
    {
        public int SequenceNumber { get; set; }
        public int SiloOwnerSequence { get; set; }
        public string SiloLocationCode { get; set; }
        public string SiloLocationName { get; set; }

        public override string ToString()
        {
            return SiloLocationName;
        }

        public void Write(BinaryWriter bw)
        {
        }

        public void Read(BinaryReader reader)
        {
            SequenceNumber = reader.ReadInt32();
            // The second integer is stored as SiloOwnerSequence; Read does no lookup with it.
            SiloOwnerSequence = reader.ReadInt32();
            SiloLocationCode = Helper.ReadString(reader, 11);
            SiloLocationName = Helper.ReadString(reader, 52);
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

/*
 * Decodes a silo owner record: a sequence number, the start and end of a certificate range, a code
 * of width 10 and a name of width 52, in that order. ToString returns the name.
 */
namespace Alvero.Syvirix.API
{
    using System.IO;

    public class SiloOwner : IMessage
    {
        public int SequenceNumber { get; set; }
        public int CertificateStartRange { get; set; }
        public int CertificateEndRange { get; set; }
        public string SiloOwnerCode { get; set; }
        public string SiloOwnerName { get; set; }

        public override string ToString()
        {
            return SiloOwnerName;
        }

        public void Write(BinaryWriter bw)
        {
        }

        public void Read(BinaryReader reader)
        {
            SequenceNumber = reader.ReadInt32();
            // Read does not check that the start is at most the end; both are stored as read.
            CertificateStartRange = reader.ReadInt32();
            CertificateEndRange = reader.ReadInt32();
            SiloOwnerCode = Helper.ReadString(reader, 10);
            SiloOwnerName = Helper.ReadString(reader, 52);
        }

        /// <summary>
        /// Because it is implemented explicitly, MessageNumber can be reached only through an
        /// IMessage reference, not through a SiloOwner variable.
        /// </summary>
        SyvirixMessageNumber IMessage.MessageNumber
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

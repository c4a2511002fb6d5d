/*
 * Parses three kinds of fixed-layout records from a binary stream into keyed collections. Each
 * Read override loops until the stream's position reaches its length, builds one record per pass
 * and lets that record consume its own bytes. It then stores the record through the inherited Add,
 * keyed by the record's SequenceNumber. The Write overrides emit nothing.
 */
namespace Alvero.Syvirix.API
{
    using System.IO;

    public class SiloLocations : FileMessage
    {
        public override void Write(BinaryWriter bw)
        {
        }

        public override void Read(BinaryReader reader)
        {
            // The loop needs a seekable stream that reports Position and Length. An empty stream
            // adds nothing, and a record cut short at the end makes its Read throw.
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                SiloLocation message = new SiloLocation();
                message.Read(reader);
                Add(message.SequenceNumber, message);
            }
        }
    }

    public class SiloOwners : FileMessage
    {
        public override void Write(BinaryWriter bw)
        {
        }

        public override void Read(BinaryReader reader)
        {
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                SiloOwner message = new SiloOwner();
                message.Read(reader);
                Add(message.SequenceNumber, message);
            }
        }
    }

    public class SiloCertificateSpotContracts : FileMessage
    {
        public override void Write(BinaryWriter bw)
        {
        }

        public override void Read(BinaryReader reader)
        {
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                SiloCertificateSpotContract message = new SiloCertificateSpotContract();
                message.Read(reader);
                // The key here is the number SiloCertificateSpotContract.Read parses out of the
                // contract name, not the record's leading integer.
                Add(message.SequenceNumber, message);
            }
        }
    }
}

/*
 * Reads a stream of Client records into a FileMessage keyed by each record's ClientSequenceNumber,
 * stopping at the end of the stream; Write produces nothing.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
    public class Clients : FileMessage
    {
        public Clients()
        {
            MessageNumber = SyvirixMessageNumber.File;
        }

        public override void Read(BinaryReader br)
        {
            while (br.BaseStream.Position < br.BaseStream.Length)
            {
                Client client = new Client();
                client.Read(br);

                // The first record with a given sequence is kept and later duplicates are read
                // past but discarded.
                if (!ContainsKey(client.ClientSequenceNumber))
                {
                    base.Add(client.ClientSequenceNumber, client);
                }
            }
        }

        public override void Write(BinaryWriter bw)
        {
        }
    }
}

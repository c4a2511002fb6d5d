/*
 * Reads consecutive holiday records until the stream ends, keying each by SequenceNumber in the
 * FileMessage.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
    public class Holidays : FileMessage
    {
        public Holidays()
            : base()
        {
            MessageNumber = SyvirixMessageNumber.File;
        }

        public override void Read(BinaryReader br)
        {
            while (br.BaseStream.Position < br.BaseStream.Length)
            {
                Holiday h = new Holiday();
                h.Read(br);

                base.Add(h.SequenceNumber, h);
            }
        }

        public override void Write(BinaryWriter bw)
        {
        }
    }
}

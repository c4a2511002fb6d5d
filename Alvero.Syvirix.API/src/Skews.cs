/*
 * Reads consecutive Skew records until the stream ends, keying each by SkewSequence in the
 * FileMessage.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
    public class Skews : FileMessage
    {

        public Skews()
        {
            MessageNumber = SyvirixMessageNumber.File;
        }

        public override void Read(BinaryReader br)
        {
            while (br.BaseStream.Position < br.BaseStream.Length)
            {
                Skew data = new Skew();
                data.Read(br);
                // Uses SkewSequence as the key, with no duplicate check before adding.
                Add(data.SkewSequence, data);
            }
        }

        public override void Write(BinaryWriter bw)
        {
        }
    }
}

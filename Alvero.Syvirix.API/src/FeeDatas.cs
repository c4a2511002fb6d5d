/*
 * Reads consecutive fee records until the stream ends and stores them in the FileMessage keyed by
 * FeeSequence.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
    public class FeeDatas : FileMessage
    {
        public FeeDatas()
        {
            MessageNumber = SyvirixMessageNumber.File;
        }

        public override void Read(BinaryReader br)
        {
            while (br.BaseStream.Position < br.BaseStream.Length)
            {
                FeeData fd = new FeeData();
                fd.Read(br);

                // When two records share a FeeSequence, the first is kept and later ones are
                // discarded.
                if (!ContainsKey(fd.FeeSequence))
                {
                    base.Add(fd.FeeSequence, fd);
                }
            }
        }

        public override void Write(BinaryWriter bw)
        {
        }
    }
}

/*
 * Reads consecutive Group records until the stream ends and stores each in the FileMessage under
 * its GroupSequence.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
    public class Groups : FileMessage
    {
        public Groups()
        {
            MessageNumber = SyvirixMessageNumber.File;
        }

        public override void Read(BinaryReader br)
        {
            while (br.BaseStream.Position < br.BaseStream.Length)
            {
                Group group = new Group();
                group.Read(br);

                // Unlike Clients and FeeDatas, there is no ContainsKey guard, so duplicate
                // sequences are handled by whatever Add does.
                base.Add(group.GroupSequence, group);
            }
        }

        public override void Write(BinaryWriter bw)
        {

        }
    }
}

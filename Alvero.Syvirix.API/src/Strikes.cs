/*
 * Reads Strike records until the stream ends and adds each under its StrikeSequence. Nothing is
 * caught, so one failing record stops the read. Write emits nothing.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
    public class Strikes : FileMessage
    {
        public Strikes()
        {
            this.MessageNumber = SyvirixMessageNumber.File;
        }

        #region IMessage Members

        public override void Read(BinaryReader br)
        {
            while (br.BaseStream.Position < br.BaseStream.Length)
            {
                Strike s = new Strike();
                s.Read(br);
                this.Add(s.StrikeSequence, s);
            }
        }

        public override void Write(BinaryWriter bw)
        {
        }
	
        #endregion
    }
}

/*
 * Reads consecutive Order records until the stream ends and keys each by its SequenceNumber.
 * Nothing is caught here, so one failing record stops the whole read. Write emits nothing.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
    public class Orders : FileMessage, IOrderMessage
    {
        public Orders()
        {
            this.MessageNumber = SyvirixMessageNumber.File;
        }

        #region IMessage Members

        public override void Read(BinaryReader br)
        {
            while (br.BaseStream.Position < br.BaseStream.Length)
            {
                Order o = new Order();
                o.Read(br);
                this.Add(o.SequenceNumber, o);
            }
        }

        public override void Write(BinaryWriter bw)
        {
        }
	
        #endregion
    }
}

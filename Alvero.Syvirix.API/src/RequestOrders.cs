/*
 * Request without payload: Read and Write do nothing, and MessageNumber always returns File,
 * silently ignoring any value assigned to it.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
    public class RequestOrders : IMessage, IRequest, IIncomingMessage
    {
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

        public void Read(BinaryReader br)
        {
        }

        public void Write(BinaryWriter bw)
        {
        }
    }
}

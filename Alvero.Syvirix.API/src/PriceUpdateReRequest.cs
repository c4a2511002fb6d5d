/*
 * Builds an outbound request for a range of price updates. Write emits the from and to sequences
 * as two 32-bit integers, 8 bytes in total. Read does nothing, and the message number starts as
 * RequestDepth.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
    public class PriceUpdateReRequest : IMessage
    {
        private int fromSequence;
        private int toSequence;
        private SyvirixMessageNumber messagenumber;

        public int FromSequence
        {
            get { return fromSequence; }
            set { fromSequence = value; }
        }

        public int ToSequence
        {
            get { return toSequence; }
            set { toSequence = value; }
        }

        #region IMessage Members

        /// <summary>
        /// Both values are written as given, from before to; the order must match what the receiver
        /// expects.
        /// </summary>
        public void Write(BinaryWriter bw)
        {
            bw.Write(fromSequence);
            bw.Write(toSequence);
        }

        public void Read(BinaryReader br)
        {
        }

        public SyvirixMessageNumber MessageNumber
        {
            get { return messagenumber; }
            set { messagenumber = value; }
        }

        #endregion

        public PriceUpdateReRequest()
        {
            messagenumber = SyvirixMessageNumber.RequestDepth;
        }

    }
}

/*
 * One record of the groups file. Its body is a single little-endian Int32, the group sequence,
 * which Read and Write handle in the same order. The message number starts as Group.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
    /// <summary>
    /// One record of the groups file.
    /// </summary>
    public class Group : IMessage
    {
        private SyvirixMessageNumber messagenumber;
        private int groupsequence;

        public Group()
        {
            this.messagenumber = SyvirixMessageNumber.Group;
        }

        public SyvirixMessageNumber MessageNumber
        {
            get
            {
                return this.messagenumber;
            }
            set
            {
                this.messagenumber = value;
            }
        }

        public int GroupSequence
        {
            get
            {
                return this.groupsequence;
            }
            set
            {
                this.groupsequence = value;
            }
        }

        /// <summary>
        /// Reads exactly four bytes. MessageNumber is not part of the body, so it keeps whatever
        /// value it was set to.
        /// </summary>
        public void Read(BinaryReader br)
        {
            this.groupsequence = br.ReadInt32();
        }

        public void Write(BinaryWriter bw)
        {
            bw.Write(this.groupsequence);
        }
    }
}

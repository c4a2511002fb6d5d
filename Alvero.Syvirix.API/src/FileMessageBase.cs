using System.Collections.Generic;
using System.IO;

namespace Alvero.Syvirix.API
{
    /// <summary>
    /// A downloaded file: its records keyed by sequence number. Add throws on a repeated key.
    /// Records are held as dynamic, so Values can be walked as the record type of each file.
    /// </summary>
    public abstract class FileMessage : Dictionary<long, dynamic>, IMessage
    {
        private SyvirixMessageNumber messagenumber;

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

        public abstract void Read(BinaryReader br);

        public abstract void Write(BinaryWriter bw);
    }
}

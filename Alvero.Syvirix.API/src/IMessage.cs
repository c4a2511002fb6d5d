using System.IO;

namespace Alvero.Syvirix.API
{
    /// <summary>
    /// A Syvirix message or record: its message number and its binary body.
    /// </summary>
    public interface IMessage
    {
        SyvirixMessageNumber MessageNumber { get; set; }

        void Write(BinaryWriter bw);

        void Read(BinaryReader br);
    }
}

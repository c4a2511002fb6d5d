/*
 * Holds the fixed 4-byte header of every frame: a 16-bit message number followed by the compressed
 * and encrypted flags. Read and Write use the same field order and must stay in step.
 */
using System.IO;
using Alvero.Serialization.Fast;

namespace Alvero.ALMELIO.API.Data
{
    public class MessageHeader
    {
        /// <summary>
        /// Reads 2 + 1 + 1 bytes in the order Write produces them.
        /// </summary>
        public void Read(BinaryReader sr)
        {
            messageNumber = sr.ReadInt16();
            compressed = sr.ReadBoolean();
            encrypted = sr.ReadBoolean();
        }

        public void Write(BinaryWriter sw)
        {
            sw.Write(messageNumber);
            sw.Write(compressed);
            sw.Write(encrypted);
        }

        short messageNumber;

        public MessageNumber MessageNumber
        {
            // A number from the wire is cast without a check, so an unknown value becomes an
            // undefined enum value rather than being rejected.
            get { return (MessageNumber)messageNumber; }
            set { messageNumber = (short)value; }
        }

        bool compressed;
        public bool Compressed
        {
            get { return compressed; }
            set { compressed = value; }
        }

        bool encrypted;
        public bool Encrypted
        {
            get { return encrypted; }
            set { encrypted = value; }
        }
    }
}

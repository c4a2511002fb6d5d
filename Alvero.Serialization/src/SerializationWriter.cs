using System;
using System.IO;
using System.Text;

namespace Alvero.Serialization.Fast
{
    /// <summary>
    /// A BinaryWriter with compact encodings: integers in 7-bit groups, decimals and dates from
    /// those groups, and strings behind a type code so that null and empty strings round-trip.
    /// Nothing is buffered here, so the bytes are in the stream as soon as a Write returns.
    /// </summary>
    public class SerializationWriter : BinaryWriter
    {
        /// <summary>
        /// Writes into an internal buffer, read back with ToArray or ToByteArray.
        /// </summary>
        public SerializationWriter(bool leaveOpen) : this(new MemoryStream(), leaveOpen)
        {
        }

        public SerializationWriter(int capacity) : this(new MemoryStream(capacity), false)
        {
        }

        public SerializationWriter(Stream stream) : this(stream, false)
        {
        }

        /// <param name="leaveOpen">false closes the stream when the writer is closed.</param>
        public SerializationWriter(Stream stream, bool leaveOpen) : base(stream, Encoding.UTF8, leaveOpen)
        {
        }

        public void WriteOptimized(int value)
        {
            Write7BitEncoded((uint)value);
        }

        public void WriteOptimized(long value)
        {
            Write7BitEncoded((ulong)value);
        }

        /// <summary>
        /// Sign and scale in one byte, then the three 32-bit parts of the 96-bit integer.
        /// </summary>
        public void WriteOptimized(decimal value)
        {
            int[] bits = decimal.GetBits(value);
            Write((byte)(((bits[3] >> 16) & 0x1F) | (bits[3] < 0 ? 0x80 : 0)));
            Write7BitEncoded((uint)bits[0]);
            Write7BitEncoded((uint)bits[1]);
            Write7BitEncoded((uint)bits[2]);
        }

        /// <summary>
        /// The ticks and the DateTimeKind in one 7-bit encoded number.
        /// </summary>
        public void WriteOptimized(DateTime value)
        {
            Write7BitEncoded(((ulong)value.Ticks << 2) | (ulong)value.Kind);
        }

        public void Write(DateTime value)
        {
            Write(value.ToBinary());
        }

        /// <summary>
        /// A type code, then for a string that has characters its length-prefixed UTF-8 bytes.
        /// </summary>
        public void WriteStringDirect(string value)
        {
            if (value == null)
            {
                Write((byte)SerializedType.NullType);
            }
            else if (value.Length == 0)
            {
                Write((byte)SerializedType.EmptyStringType);
            }
            else
            {
                Write((byte)SerializedType.StringType);
                Write(value);
            }
        }

        public byte[] ToArray()
        {
            Flush();
            return ((MemoryStream)BaseStream).ToArray();
        }

        public byte[] ToByteArray()
        {
            return ToArray();
        }

        private void Write7BitEncoded(ulong value)
        {
            while (value >= 0x80)
            {
                Write((byte)(value | 0x80));
                value >>= 7;
            }
            Write((byte)value);
        }
    }
}

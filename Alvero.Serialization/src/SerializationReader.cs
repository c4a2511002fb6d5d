/*
 * Reads the compact encodings that SerializationWriter produces, and the calls must follow the
 * writer's order. Integers come in 7-bit groups, low group first, with the high bit meaning that
 * more bytes follow. Decimals come as a flag byte and three such groups. Dates come as ticks
 * shifted left by two, with the DateTimeKind in the low two bits. Strings come behind a
 * SerializedType code, so null, empty and other strings can be told apart.
 */
using System;
using System.IO;
using System.Text;

namespace Alvero.Serialization.Fast
{
    /// <summary>
    /// Reads what SerializationWriter writes, member for member.
    /// </summary>
    public class SerializationReader : BinaryReader
    {
        public SerializationReader(byte[] data) : this(new MemoryStream(data), false)
        {
        }

        public SerializationReader(Stream stream) : this(stream, false)
        {
        }

        /// <param name="leaveOpen">false closes the stream when the reader is closed.</param>
        public SerializationReader(Stream stream, bool leaveOpen) : base(stream, Encoding.UTF8, leaveOpen)
        {
        }

        public int ReadOptimizedInt32()
        {
            // The writer casts an int to uint, so -1 goes out as 0xFFFFFFFF in five bytes, and the
            // unchecked cast back to int here gives -1 again.
            return (int)Read7BitEncoded();
        }

        public long ReadOptimizedInt64()
        {
            return (long)Read7BitEncoded();
        }

        public decimal ReadOptimizedDecimal()
        {
            // Bit 0x80 of the flags is the sign, and the low five bits are the scale. For example,
            // 1.5m has lo 15 and scale 1, so the bytes are 0x01, 0x0F, 0x00, 0x00.
            byte flags = ReadByte();
            int lo = (int)Read7BitEncoded();
            int mid = (int)Read7BitEncoded();
            int hi = (int)Read7BitEncoded();
            return new decimal(lo, mid, hi, (flags & 0x80) != 0, (byte)(flags & 0x1F));
        }

        public DateTime ReadOptimizedDateTime()
        {
            ulong value = Read7BitEncoded();
            // The ticks are the value shifted right by two, and the low two bits are the Kind,
            // undoing the writer's shift and OR.
            return new DateTime((long)(value >> 2), (DateTimeKind)(value & 3));
        }

        public DateTime ReadDateTime()
        {
            // Pairs with the writer's Write(DateTime), which uses ToBinary: always eight bytes,
            // with no 7-bit groups.
            return DateTime.FromBinary(ReadInt64());
        }

        public string ReadStringDirect()
        {
            // Any code other than the three string codes throws InvalidDataException, so a reader
            // that is out of step with the writer fails here instead of returning junk.
            switch ((SerializedType)ReadByte())
            {
                case SerializedType.NullType:
                    return null;
                case SerializedType.EmptyStringType:
                    return string.Empty;
                case SerializedType.StringType:
                    return ReadString();
                default:
                    throw new InvalidDataException("Not a string type code");
            }
        }

        /// <summary>
        /// For example, the bytes 0xAC, 0x02 give 0x2C, plus 2 shifted left by 7, which is 44 + 256
        /// = 300, the same number the writer splits into those two bytes.
        /// </summary>
        private ulong Read7BitEncoded()
        {
            ulong value = 0;
            int shift = 0;
            byte b;
            do
            {
                b = ReadByte();
                value |= (ulong)(b & 0x7F) << shift;
                shift += 7;
            }
            while ((b & 0x80) != 0);
            return value;
        }
    }
}

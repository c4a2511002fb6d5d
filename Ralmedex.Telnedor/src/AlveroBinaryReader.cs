/*
 * Reads the format AlveroBinaryWriter produces: 7-bit encoded integers, and nullable strings that
 * start with a flag byte, where zero means null and anything else means BinaryReader's
 * length-prefixed string follows.
 */
using System.IO;

namespace Ralmedex.Telnedor
{
    public class AlveroBinaryReader : BinaryReader
    {
        // Methods
        public AlveroBinaryReader(Stream input) : base(input)
        {
        }

        public int ReadEncodedInt()
        {
            return Read7BitEncodedInt();
        }

        public string ReadEncodedString()
        {
            string str;
            // The flag byte is always consumed first, so the stream stays aligned for null and
            // non-null strings. Any non-zero flag, not just 1, is treated as "string follows".
            if (base.ReadByte() == StringEmpty)
            {
                str = null;
            }
            else
            {
                str = base.ReadString();
            }
            return str;
        }

        // Fields
        public const byte StringEmpty = 0;

    }

}

/*
 * Writes integers in BinaryWriter's 7-bit variable-length encoding and nullable strings as a flag
 * byte (StringEmpty or StringNotEmpty) optionally followed by a length-prefixed string.
 * AlveroBinaryReader reads this format back in the same order.
 */
using System.IO;
using Microsoft.VisualBasic.CompilerServices;

namespace Ralmedex.Telnedor
{
    public class AlveroBinaryWriter : BinaryWriter
    {

        // Methods
        public AlveroBinaryWriter()
        {
        }

        public AlveroBinaryWriter(Stream output) : base(output)
        {
        }

        public void WriteEncodedInt(int value)
        {
            Write7BitEncodedInt(value);
        }

        public void WriteEncodedString(string value)
        {
            // Visual Basic's CompareString treats null and "" as equal. So an empty string is also
            // written as the single byte 0, and ReadEncodedString returns it as null.
            if (Operators.CompareString(value, null, false) == 0)
            {
                Write((byte)StringEmpty);
                return;
            }
            Write((byte)StringNotEmpty);
            Write(value);

        }

        //Fields
        public const byte StringEmpty = 0;
        public const byte StringNotEmpty = 1;

    }

}

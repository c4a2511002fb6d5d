/*
 * Static helpers for decoding binary records. They build a DateTime from time bytes on a given
 * day, read a string stored in a fixed-width length-prefixed field, and format a packed integer
 * date as text.
 */
using System;
using System.IO;

namespace Ralmedex.Telnedor
{
    public class Helper
    {

        public Helper()
        {
        }

        public static DateTime CalcTime(DateTime pDate, byte[] buf, bool yes = false)
        {
            DateTime CalcTimeRet = default(DateTime);
            try
            {
                // Takes the calendar date from pDate and the time from buf: buf[3] is the hour,
                // buf[2] the minute and buf[1] the second, while buf[0] is ignored. For example,
                // buf {0, 5, 30, 14} gives 14:30:05 on pDate's day. Out-of-range bytes or a short
                // buffer fall into the catch.
                CalcTimeRet = new DateTime(pDate.Year, pDate.Month, pDate.Day, buf[3], buf[2], buf[1]);
            }
            catch (Exception)
            {
                // On failure the result is the current time, or the same moment a day earlier when
                // yes is true.
                if (yes)
                    CalcTimeRet = DateTime.Now.AddDays(-1);
                else
                    CalcTimeRet = DateTime.Now;
            }

            return CalcTimeRet;
        }

        public static string ReadSyvirixString(BinaryReader pbr, int plength)
        {
            // The first byte holds the actual string length, and plength is the field's fixed
            // width.
            byte intL = pbr.ReadByte();
            string str = new string(pbr.ReadChars(intL));
            str = str.Trim();
            // This skips the unused padding so the reader ends at the next field. For example,
            // with plength 10 and a length byte of 4, it reads 4 chars and then skips 6 bytes.
            // Nothing is skipped when the length is at least plength.
            if (intL < plength)
                pbr.ReadBytes(plength - intL);
            return str;
        }

        public static string CalcDate(int buf)
        {
            // The low five bits of buf hold the day, 1 to 31.
            int d = buf & 0X1F;
            int m = (buf & 0x1E0) % 31;
            int y = 1980 + (buf & 0xFE00) % 511;
            // The result has the form year/MM/dd, with month and day padded to two digits.
            return y.ToString().Trim() + "/" + m.ToString("00").Trim() + "/" + d.ToString("00").Trim();
        }
    }
}

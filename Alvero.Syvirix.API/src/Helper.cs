/*
 * Converts between Syvirix instrument codes and readable symbols, and reads and writes the
 * fixed-width binary fields used with BinaryReader and BinaryWriter. A code holds a class letter,
 * a month letter, a year character, a two-digit day, a flag column and then the product; option
 * codes add an eight-character strike and a call/put letter. GetSyvirixSymbol and
 * GetSyvirixInstrument build codes, and GetInstrumentDetails parses them back. All state is
 * static. The lookup tables and Exchange must be assigned before the sequence-based methods run.
 * InitSymbolList(dates, instruments) creates the group map, which InitSymbolList(displays) and
 * AddToSymbolList(SyvirixInstrument) read, so it must run first.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using System.Collections.Generic;


namespace Alvero.Syvirix.API
{
    public static class Helper
    {
        /// <summary>
        /// Marker byte that ToBytes writes ahead of each encoded short.
        /// </summary>
        const byte ByteFF = 255;

        /// <summary>
        /// Spot, location and owner tables used only to build readable spot (B-class) symbols;
        /// leaving one null changes the symbol GetInstrumentDetails produces rather than failing.
        /// </summary>
        public static SiloCertificateSpotContracts SpotContracts;

        public static SiloLocations SiloLocations;

        public static SiloOwners SiloOwners;

        /// <summary>
        /// Cache from Syvirix code to parsed instrument, created lazily by several entry points;
        /// entries are added only when their code is not yet present, so the first entry for a code
        /// wins.
        /// </summary>
        private static Dictionary<string, SyvirixInstrument> symbolList;
        /// <summary>
        /// Maps an instrument group (the text after the space in a future code) to its instrument
        /// type; created only by InitSymbolList(dates, instruments) and read when typing spreads,
        /// splits and options.
        /// </summary>
        private static Dictionary<string, InstrumentType> groups;

        private static Instruments myInstruments;

        private static InstrumentDates myInstrumentDates;

        private static Strikes myStrikes;

        private static FutureInstruments futures;

        private static OrionExchange exchange;

        public static Dictionary<int, string> MemberCodes;

        public static bool ShowOwnMemberCode = true;

        /// <summary>
        /// Writes a field of exactly length bytes in the layout ReadString reads: the BinaryWriter
        /// length prefix, the characters, then zero padding. The size check counts one prefix byte
        /// and one byte per char, which matches the written size only for strings under 128 chars
        /// whose chars each encode to one byte. Null or empty writes length zero bytes, which
        /// ReadString reads back as empty. Example: "ABC" with length 6 gives prefix 3, three chars
        /// and two zero bytes.
        /// </summary>
        public static void WriteString(BinaryWriter bw, string value, int length)
        {
            if (value == null || value == string.Empty)
            {
                var empty = new byte[length];
                bw.Write(empty);
            }
            else
            {
                if (value.Length + 1 > length)
                {
                    throw new Exception("String can not be longer than " + length);
                }
                bw.Write(value);
                int bytestowrite = length - (value.Length + 1);
                if (bytestowrite > 0)
                {
                    var empty = new byte[bytestowrite];
                    bw.Write(empty);
                }
            }
        }

        /// <summary>
        /// Writes a fixed-width char field with no length prefix, zero-padded up to length, the
        /// layout ReadCharArray reads; unlike the string overload the full length may be used, so 5
        /// chars fit in length 5.
        /// </summary>
        public static void WriteString(BinaryWriter bw, char[] value, int length)
        {
            if (value == null || value.Length == 0)
            {
                var empty = new byte[length];
                bw.Write(empty);
            }
            else
            {
                if (value.Length > length)
                {
                    throw new Exception("String can not be longer than " + length);
                }
                bw.Write(value);
                int bytestowrite = length - (value.Length );
                if (bytestowrite > 0)
                {
                    var empty = new byte[bytestowrite];
                    bw.Write(empty);
                }
            }
        }

        /// <summary>
        /// Reads year, month and day as three Int32 values, as written by WriteDateIntArray; a zero
        /// year yields today's date, but only after all twelve bytes have been consumed.
        /// </summary>
        public static DateTime ReadDateFromIntArray(BinaryReader reader)
        {
            var year = reader.ReadInt32();
            var month = reader.ReadInt32();
            var day = reader.ReadInt32();
            if (year == 0)
                return DateTime.Today;
            return new DateTime(year, month, day);
        }

        /// <summary>
        /// Reads four bytes as hours, minutes, seconds and milliseconds and adds them to today's
        /// midnight; because each is a single byte, milliseconds never exceed 255.
        /// </summary>
        public static DateTime ReadTime(BinaryReader reader)
        {
            DateTime temp = DateTime.Today;
            temp = temp.AddHours((double)reader.ReadByte());
            temp = temp.AddMinutes((double)reader.ReadByte());
            temp = temp.AddSeconds((double)reader.ReadByte());
            return temp.AddMilliseconds((double)reader.ReadByte());
        }

        /// <summary>
        /// Same four-byte time layout, added to the supplied date; any time of day already on date
        /// is kept and the bytes are added on top.
        /// </summary>
        public static DateTime ReadTime(BinaryReader reader, DateTime date)
        {
            DateTime temp = date.AddHours((double)reader.ReadByte());
            temp = temp.AddMinutes((double)reader.ReadByte());
            temp = temp.AddSeconds((double)reader.ReadByte());
            return temp.AddMilliseconds((double)reader.ReadByte());
        }

        /// <summary>
        /// Reads a six-byte timestamp: a two-byte DOS date via ReadDate followed by the four time
        /// bytes.
        /// </summary>
        public static DateTime ReadDateTime(BinaryReader reader)
        {
            DateTime temp = ReadDate(reader);
            temp = temp.AddHours((double)reader.ReadByte());
            temp = temp.AddMinutes((double)reader.ReadByte());
            temp = temp.AddSeconds((double)reader.ReadByte());
            return temp.AddMilliseconds((double)reader.ReadByte());
        }

        /// <summary>
        /// Consumes exactly length bytes whatever the length byte says, keeping the stream aligned:
        /// one length byte, the text, then padding. Example with length 10 and length byte 3: reads
        /// 3 text bytes and skips 6, for 10 in total. A length byte of zero or above length - 1
        /// skips the whole remainder and returns an empty string.
        /// </summary>
        public static string ReadString(BinaryReader reader, int length)
        {
            byte strlength = reader.ReadByte();
            string result = "";
            if (strlength > 0 && strlength <= length - 1)
            {
                var buf = reader.ReadBytes((int)strlength);
                if (strlength < length - 1)
                {
                    reader.ReadBytes(length - 1 - strlength);
                }
                // The text bytes are decoded as ASCII and surrounding whitespace is trimmed.
                result = System.Text.Encoding.ASCII.GetString(buf).Trim();
            }
            else
            {
                reader.ReadBytes(length - 1);
            }
            return result;
        }
        /// <summary>
        /// Decodes a DOS-format date: bits 0-4 hold the day, bits 5-8 the month and bits 9-15 the
        /// years since 1980. Example 17073: day 17, month 160 / 32 = 5, year 16896 / 512 = 33,
        /// giving 2013-05-17. A zero day or month, or a day above 31 or month above 12, falls back
        /// to today instead of throwing.
        /// </summary>
        public static DateTime ReadDate(BinaryReader reader)
        {
            short sr = reader.ReadInt16();
            int day = sr & 0x1F;
            int month = ((sr & 0x1E0) / 32);
            int year = 1980 + (((sr & 0xfe00) / 512));
            if (day == 0 || month == 0 || year == 0)
                return DateTime.Today;
            if (day > 31 || month > 12 || year == 0)
                return DateTime.Today;
            return new DateTime(year, month, day);
        }

        /// <summary>
        /// Reads exactly length bytes as ASCII and trims surrounding whitespace; pairs with the
        /// char[] overload of WriteString.
        /// </summary>
        public static string ReadCharArray(BinaryReader br, int length)
        {
            return System.Text.Encoding.ASCII.GetString(br.ReadBytes(length)).Trim();
        }

        /// <summary>
        /// Decodes a DOS date like ReadDate but from a value already read. Zero gives today; other
        /// fields are not range-checked, so a zero day or month makes the DateTime constructor
        /// throw.
        /// </summary>
        public static DateTime GetDate(short dosdate)
        {
            if (dosdate == 0) return DateTime.Today;

            int day = dosdate & 0x1F;
            int month = ((dosdate & 0x1E0) / 32);
            int year = 1980 + (((dosdate & 0xfe00) / 512));
            return new DateTime(year, month, day);
        }

        /// <summary>
        /// Packs a date as day + month * 32 + (year - 1980) * 512, the inverse of GetDate. Example:
        /// 2013-05-17 gives 17 + 160 + 16896 = 17073. From 2044 on, the sum passes 32767 and wraps
        /// negative in the short cast; GetDate's masks still recover the fields because they drop
        /// the sign-extended high bits.
        /// </summary>
        public static short ToDOSDate(DateTime value)
        {
            return (short)(value.Day + value.Month * 32 + (value.Year - 1980) * 512);
        }

        /// <summary>
        /// Encodes a short as four bytes: the 0xFF marker, the two bytes in BitConverter order (low
        /// byte first on little-endian machines), then their XOR as a check byte. Example: 0x1234
        /// on a little-endian machine gives FF 34 12 26.
        /// </summary>
        public static byte[] ToBytes(short value)
        {
            var array1 = BitConverter.GetBytes(value);
            var array2 = new[]
			{
				ByteFF,
				array1[0],
				array1[1],
				(byte)(array1[0] ^ array1[1])
			};
            return array2;
        }

        /// <summary>
        /// Maps a three-letter upper-case month to its futures month letter; anything else,
        /// including lower case, yields an empty string.
        /// </summary>
        public static string GetMonthCharacter(string month)
        {
            switch (month)
            {
                case "JAN":
                    return "F";
                case "FEB":
                    return "G";
                case "MAR":
                    return "H";
                case "APR":
                    return "J";
                case "MAY":
                    return "K";
                case "JUN":
                    return "M";
                case "JUL":
                    return "N";
                case "AUG":
                    return "Q";
                case "SEP":
                    return "U";
                case "OCT":
                    return "V";
                case "NOV":
                    return "X";
                case "DEC":
                    return "Z";
                default:
                    return "";
            }

        }

        /// <summary>
        /// Converts a three-letter month to its number; unrecognised text defaults to 1, so callers
        /// such as GetDateFromFuture get January instead of an error.
        /// </summary>
        public static int GetMonthNumber(string month)
        {
            switch (month)
            {
                case "JAN":
                    return 1;
                case "FEB":
                    return 2;
                case "MAR":
                    return 3;
                case "APR":
                    return 4;
                case "MAY":
                    return 5;
                case "JUN":
                    return 6;
                case "JUL":
                    return 7;
                case "AUG":
                    return 8;
                case "SEP":
                    return 9;
                case "OCT":
                    return 10;
                case "NOV":
                    return 11;
                case "DEC":
                    return 12;
                default:
                    return 1;
            }
        }


        /// <summary>
        /// Maps month 1-12 to the same letters as the string overload, by position in ch; a value
        /// outside 1-12 makes Substring throw.
        /// </summary>
        public static string GetMonthCharacter(int month)
        {
            string ch = "FGHJKMNQUVXZ";
            return ch.Substring(month - 1, 1);
        }

        /// <summary>
        /// Searches ch for the decimal text of year minus 7 and returns the position found,
        /// formatted as two digits.
        /// </summary>
        public static string GetYearString(int year)
        {
            string ch = "789ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_?abcdefghijklmnopqrstuvwxyz";
            int yearnum = year - 7;
            return ch.IndexOf(yearnum.ToString()).ToString("00");
        }

        /// <summary>
        /// Maps a two-digit year offset from 2000 to the code character at index year - 7. Example:
        /// 2013 gives 13 - 7 = 6, which is 'D'. Offsets outside the table throw inside Substring
        /// and come back as an empty string.
        /// </summary>
        public static string GetYearCharacter(int year)
        {
            try
            {
                string ch = "789ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_?abcdefghijklmnopqrstuvwxyz";
                int yearnum = year - 7;
                var xx = ch.Substring(yearnum, 1);
                return xx;   
            }
            catch
            {
                return "";
            }

        }

        /// <summary>
        /// Builds an option's Syvirix code from a space-separated readable symbol. It finds the
        /// underlying future in the futures parameter (not the static field) and reworks that
        /// future's code. Returns an empty string when the underlying future is not in the
        /// collection.
        /// </summary>
        public static string GetOptionSyvirixSymbol(string symbol, InstrumentClass ic, FutureInstruments futures)
        {
            if (ic == InstrumentClass.Option)
            {
                // option without price spec e.g. MAY13 W 1400 C 50 
                string[] list = symbol.Split(' ');
                // Words 0 and 1 (expiry and group) name the underlying future; word 2 is the
                // strike and word 3 the call/put letter.
                string futuresymbol = list[0] + " " + list[1];
                if (futures.Contains(futuresymbol))
                {
                    // find the underlying future instrument 
                    var future = futures[futuresymbol];
                    System.Text.StringBuilder sb = new System.Text.StringBuilder(future.SyvirixSymbol);
                    DateTime expirydate = future.ExpiryDate;
                    // Swaps the leading F for Y, appends the strike with a decimal point, and pads
                    // with zeros to 18 chars so the call/put letter lands at index 18, where
                    // GetInstrumentDetails reads it. With a four-character group the prefix is 10
                    // chars, so strike 1400 becomes 1400.000.
                    sb.Remove(0, 1);
                    sb.Insert(0, "Y");
                    sb.Append(list[2]);
                    if (!list[2].Contains(".")) sb.Append(".");
                    while (sb.Length < 18)
                    {
                        sb.Append("0");
                    }
                    sb.Append(list[3]);
                    return sb.ToString();
                }
                return "";
            }
            else
            {
                // mini option with price spec e.g. MAY13 W 1400 C 50 1234
                string[] list = symbol.Split(' ');
                // In this branch word 2 names the group, and words 3 and 4 are the strike and
                // call/put. The future's code is split at its space so that D can fill the flag
                // column between expiry and group.
                string futuresymbol = list[0] + " " + list[2];
                if (futures.Contains(futuresymbol))
                {
                    var future = futures[futuresymbol];
                    string[] sd = future.SyvirixSymbol.Split(' ');
                    System.Text.StringBuilder sb = new System.Text.StringBuilder(sd[0]);
                    sb.Remove(0, 1);
                    sb.Insert(0, "Y");
                    sb.Append("D");
                    sb.Append(sd[1]);
                    sb.Append(list[3]);
                    if (!list[3].Contains(".")) sb.Append(".");
                    while (sb.Length < 18)
                    {
                        sb.Append("0");
                    }
                    sb.Append(list[4]);
                    return sb.ToString();
                }
                return "";
            }
        }

        /// <summary>
        /// Returns the cached instrument for a code, otherwise parses it with AddNewInstrument.
        /// Parsing caches futures, options and valid spot codes but not spreads or splits, and an
        /// unrecognised class letter gives null.
        /// </summary>
        public static SyvirixInstrument GetSyvirixInstrument(string name)
        {
            if (symbolList == null)
            {
                symbolList = new Dictionary<string, SyvirixInstrument>();
            }
            if (symbolList.ContainsKey(name))
            {
                return symbolList[name];
            }
            var newsafex = AddNewInstrument(name);
            return newsafex;
        }

        /// <summary>
        /// Reverse lookup by linear scan: returns the Syvirix code of the first cached instrument
        /// whose readable symbol matches, or an empty string if none does.
        /// </summary>
        public static string GetSyvirixSymbol(string symbol)
        {
            if (symbolList == null)
            {
                symbolList = new Dictionary<string, SyvirixInstrument>();
            }
            foreach (var syvirix in symbolList.Values)
            {
                if (syvirix.Symbol == symbol)
                    return syvirix.SyvirixName;
            }
            return "";

        }

        /// <summary>
        /// Parses a code using the readable symbol of the future named by insseq and insdateseq as
        /// its underlying, so option symbols can reflect the actual future. Requires Instruments,
        /// InstrumentDates and the symbol cache to be set.
        /// </summary>
        public static SyvirixInstrument GetInstrumentDetails(string name, int insseq, int insdateseq, int strikeseq)
        {

            string underlyingfuture = GetSymbol(insseq, insdateseq);
            SyvirixInstrument si = GetInstrumentDetails(name, underlyingfuture);
            // The null check covers only GardeVex; on other exchanges an unparsable code fails on
            // the next line.
            if (si == null && Exchange == OrionExchange.GardeVex)
            {
                return null;
            } 
            // try to get the instrument type for the underlying future
            if (si.InstrumentType == InstrumentType.None)
            {
                // The type is still None for spreads and splits, and for options whose own expiry
                // day differs from their future's. The future code built from the sequences
                // supplies the real type. Entries are then cached here, which the parser alone
                // does not do for spreads and splits.
                string futuresym = GetSyvirixFutureSymbol(insseq, insdateseq);
                if (symbolList.ContainsKey(futuresym))
                {
                    si.InstrumentType = symbolList[futuresym].InstrumentType;
                }
                if (!symbolList.ContainsKey(si.SyvirixName))
                {
                    symbolList.Add(si.SyvirixName, si);
                }

            }
            return si;
        }

        /// <summary>
        /// Writes hour, minute and second bytes and a zero fourth byte, so ReadTime reads the value
        /// back with milliseconds dropped.
        /// </summary>
        public static void WriteTimeArray(BinaryWriter writer, DateTime value)
        {
            writer.Write((byte)value.Hour);
            writer.Write((byte)value.Minute);
            writer.Write((byte)value.Second);
            writer.Write((byte)0);
        }

        /// <summary>
        /// Writes year, month and day as three Int32 values, the layout ReadDateFromIntArray reads.
        /// </summary>
        public static void WriteDateIntArray(BinaryWriter writer, DateTime value)
        {
            writer.Write(value.Year);
            writer.Write(value.Month);
            writer.Write(value.Day);
        }

        /// <summary>
        /// Parses a code with no underlying future name; the parser caches futures, options and
        /// spot codes as a side effect.
        /// </summary>
        public static SyvirixInstrument AddNewInstrument(string name)
        {
            return GetInstrumentDetails(name, "");
        }

        /// <summary>
        /// Parses a Syvirix code by fixed positions: 0 class letter, 1 month letter, 2 year
        /// character, 3-4 day, 5 flag column and 6-9 product; options add 10-17 strike and 18
        /// call/put. It returns a new SyvirixInstrument carrying class, readable symbol and code. A
        /// code shorter than the positions read makes Substring throw, and an unknown class letter
        /// returns null. For F, Y and B codes the symbol cache must already exist.
        /// </summary>
        public static SyvirixInstrument GetInstrumentDetails(string name, string underlyingfuturename = "")
        {
            string instcode = name.Substring(0, 1);
            InstrumentClass ic;
            switch (instcode)
            {
                case "F":
                    ic = InstrumentClass.Future;
                    break;
                case "Y":
                    ic = InstrumentClass.Option;
                    break;
                case "Z":
                    ic = InstrumentClass.Spread;
                    break;
                case "X":
                    ic = InstrumentClass.Split;
                    break;
                case "B":
                    ic = InstrumentClass.SpotAgri;
                    break;
                default:
                    // not an normal syvirix symbol so no way of parsing it
                    return null;
            }
            string monthcode = name.Substring(1, 1);
            string yearcode = name.Substring(2, 1);
            string day = name.Substring(3, 2);
            string productname = name.Substring(6, 4);
            string symbol = "";
            if (ic == InstrumentClass.Spread)
            {
                // find month spread
                string monthcode2 = name.Substring(3, 1);
                string yearcode2 = name.Substring(4, 1);
                // For spreads, positions 3 and 4 hold the second leg's month and year instead of a
                // day. Example: month letters H and M with year D give MAR13-JUN13 followed by the
                // product.
                symbol = GetMonthString(monthcode) + GetYearString(char.Parse(yearcode)) + "-" + GetMonthString(monthcode2) + GetYearString(char.Parse(yearcode2)) + " " + productname;
            }
            else if (ic == InstrumentClass.Split)
            {
                string monthcode2 = name.Substring(3, 1);
                string yearcode2 = name.Substring(4, 1);
                // Split products span positions 6-14 as two names separated by '/'; the symbol
                // joins them with '-' after the first leg's expiry.
                productname = name.Substring(6, 9);
                string[] list = productname.Split('/');
                symbol = GetMonthString(monthcode) + GetYearString(char.Parse(yearcode)) + " " + list[0] + "-" + list[1];
            }
            else if (ic == InstrumentClass.Option)
            {
                string deltaoption = name.Substring(5, 1);
                // Any non-space flag column marks a delta option, and the flag character is also
                // placed in the readable symbol after the expiry.
                if (deltaoption != " ") ic = InstrumentClass.DeltaOption;

                string strike = name.Substring(10, 8);
                // Parsing and reprinting drops the zero padding, so "1400.000" becomes "1400".
                // The code's strike text always uses '.' as its decimal separator.
                strike = double.Parse(strike, System.Globalization.CultureInfo.InvariantCulture).ToString(); // remove trailing zeros
                string callput = name.Substring(18, 1);

                // Readable symbol of the future implied by the option's own expiry, e.g. MAY13
                // followed by the product.
                string futuresymbol = GetMonthString(monthcode) + GetYearString(char.Parse(yearcode)) + " " + productname;

                // assume instrument type is the same as the future.
                // if spot plus then the names are a bit different
                if (!string.IsNullOrEmpty(underlyingfuturename) && futuresymbol != underlyingfuturename)
                {
                    try
                    {
                        DateTime origdate = GetDateFromFuture(futuresymbol);
                        DateTime futdate = GetDateFromFuture(underlyingfuturename);

                        if (origdate.AddMonths(1) == futdate)
                        {
                            // base-quote spot plus instrument type
                            string[] list2 = underlyingfuturename.Split(' ');
                            if (ic == InstrumentClass.DeltaOption)
                            {
                                symbol = list2[0] + " " + deltaoption + " " + list2[1] + " " + strike + " " + callput;
                            }
                            else
                            {
                                symbol = underlyingfuturename + " " + strike + " " + callput;
                            }
                        }
                        else
                        {
                            string[] list2 = underlyingfuturename.Split(' ');
                            if (ic == InstrumentClass.DeltaOption)
                            {
                                symbol = list2[0] + " " + deltaoption + " " + list2[1] + " " + strike + " " + origdate.ToString("yyyyMM") + " " + callput;
                            }
                            else
                            {
                                symbol = underlyingfuturename + " " + strike + " " + origdate.ToString("yyyyMM") + " " + callput;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
                else
                {
                    // With no underlying given, or one that matches, the symbol is built from the
                    // code's own expiry, product, strike and call/put letter.
                    if (ic == InstrumentClass.DeltaOption)
                    {
                        symbol = GetMonthString(monthcode) + GetYearString(char.Parse(yearcode)) + " " + deltaoption + " " + productname + " " + strike + " " + callput;
                    }
                    else
                    {
                        symbol = GetMonthString(monthcode) + GetYearString(char.Parse(yearcode)) + " " + productname + " " + strike + " " + callput;
                    }
                }
            }
            else if (ic == InstrumentClass.FixedRateDerivative)
            {
                string strike = name.Substring(10, 8);
                strike = double.Parse(strike).ToString(); // remove trailing zeros
                symbol = GetMonthString(monthcode) + GetYearString(char.Parse(yearcode)) + " " + productname + " " + strike;
            }
            else if (ic == InstrumentClass.SpotAgri)
            {

                // A spot code falls back to the raw code when the spot table is unset. When its
                // contract is missing it gets the ERROR SPOT marker, which keeps it out of the
                // cache below. Once locations are set, the owner table must be set too, and both
                // the location and the owner must be found.
                if (SpotContracts == null)
                {
                    symbol = name;
                }
                else
                {
                    var spot = GetSpotContract(name);
                    if (spot == null)
                    {
                        symbol = "ERROR SPOT";
                    }
                    else
                    {
                        if (SiloLocations == null)
                        {
                            symbol = name; // for debugging only
                        }
                        else
                        {
                            var locx = GetSiloLocation(spot.LocationCode);
                            var silo = GetSiloOwner(locx.SiloOwnerSequence);

                            // The spot symbol is product-grade, owner code, the location name
                            // upper-cased with spaces turned to underscores, then the country of
                            // origin.
                            symbol = productname + "-" + spot.GradeCode + " "
                                               + silo.SiloOwnerCode + " " + locx.SiloLocationName.ToUpper().Replace(" ", "_") +
                                   " " + spot.CountryOfOrigin;
                        }
                    }
                }
            }
            else
            {
                symbol = GetMonthString(monthcode) + GetYearString(char.Parse(yearcode)) + " " + productname;
            }


            var retval = new SyvirixInstrument();
            retval.InstrumentClass = ic;
            retval.Symbol = symbol;
            retval.SyvirixName = name;
            // Futures and options copy their type from the cached future code formed from this
            // code's expiry and product. That lookup uses the code's own day, so an option
            // expiring on a different day from its future finds nothing here.
            if (ic == InstrumentClass.Future || ic == InstrumentClass.DeltaOption || ic == InstrumentClass.FixedRateDerivative || ic == InstrumentClass.Option)
            {
                string fullname = "F" + monthcode + yearcode + day + " " + productname;
                if (symbolList.ContainsKey(fullname))
                {
                    retval.InstrumentType = symbolList[fullname].InstrumentType;
                }
                if (!symbolList.ContainsKey(retval.SyvirixName))
                {
                    symbolList.Add(retval.SyvirixName, retval);
                }
            }
            else if (ic == InstrumentClass.SpotAgri)
            {
                // Spot codes are always typed SpotBasis and are cached unless the symbol is the
                // error marker.
                retval.InstrumentType = InstrumentType.SpotBasis;
                if (!retval.Symbol.StartsWith("ERROR"))
                {
                    if (!symbolList.ContainsKey(retval.SyvirixName))
                    {
                        symbolList.Add(retval.SyvirixName, retval);
                    }
                }
            }
            else // remove the spreads as we are not sure they bahave the same as regular futures normal. Better not to publish theme
            {
                retval.InstrumentType = InstrumentType.None;
            }
            return retval;
        }

        /// <summary>
        /// Reads the first five chars of a readable symbol as month and two-digit year, e.g. MAY13
        /// gives 2013-05-01. Years are taken as 20xx, and an unknown month becomes January.
        /// </summary>
        public static DateTime GetDateFromFuture(string name)
        {
            string month = name.Substring(0, 3);
            string year = name.Substring(3, 2);
            year = "20" + year;
            DateTime date = new DateTime(int.Parse(year), Helper.GetMonthNumber(month), 1);
            return date;
        }

        /// <summary>
        /// Linear search by contract name, returning null when none matches; SpotContracts must be
        /// non-null.
        /// </summary>
        private static SiloCertificateSpotContract GetSpotContract(string name)
        {
            foreach (var spot in SpotContracts.Values)
            {
                if (spot.ContractName == name)
                {
                    return spot;
                }
            }

            return null;
        }

        /// <summary>
        /// Linear search by location code, returning null when none matches.
        /// </summary>
        private static SiloLocation GetSiloLocation(string locationCode)
        {
            foreach (var loc in SiloLocations.Values)
            {
                if (loc.SiloLocationCode == locationCode)
                {
                    return loc;
                }
            }

            return null;
        }

        /// <summary>
        /// Linear search by owner sequence number, returning null when none matches.
        /// </summary>
        private static SiloOwner GetSiloOwner(int seq)
        {
            foreach (var silo in SiloOwners.Values)
            {
                if (silo.SequenceNumber == seq)
                {
                    return silo;
                }
            }

            return null;
        }

        /// <summary>
        /// Inverse of GetMonthCharacter: maps a month letter to its three-letter name, and any
        /// other character to an empty string.
        /// </summary>
        public static string GetMonthString(string character)
        {
            switch (character)
            {
                case "F":
                    return "JAN";
                case "G":
                    return "FEB";
                case "H":
                    return "MAR";
                case "J":
                    return "APR";
                case "K":
                    return "MAY";
                case "M":
                    return "JUN";
                case "N":
                    return "JUL";
                case "Q":
                    return "AUG";
                case "U":
                    return "SEP";
                case "V":
                    return "OCT";
                case "X":
                    return "NOV";
                case "Z":
                    return "DEC";
                default:
                    return "";
            }

        }

        /// <summary>
        /// Turns a year character into a two-digit year: its index in ch plus 7, e.g. 'D' gives 6 +
        /// 7, so "13". A character not in ch gives -1 + 7, so "06".
        /// </summary>
        public static string GetYearString(char year)
        {
            string ch = "789ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_?abcdefghijklmnopqrstuvwxyz";
            int num = ch.IndexOf(year);
            return (num + 7).ToString("00");
        }

        #region Lookup table handling

        /// <summary>
        /// Exposes the cache itself, which is null until one of the methods that create it has run.
        /// </summary>
        public static Dictionary<string, SyvirixInstrument> SymbolList
        {
            get
            {
                return symbolList;
            }
        }

        /// <summary>
        /// Instrument, date and strike tables keyed by sequence number; each must be assigned
        /// before any sequence-based lookup that reads it.
        /// </summary>
        public static Instruments Instruments
        {
            get
            {
                return myInstruments;
            }
            set
            {
                myInstruments = value;
            }
        }

        public static InstrumentDates InstrumentDates
        {
            get
            {
                return myInstrumentDates;
            }
            set
            {
                myInstrumentDates = value;
            }
        }

        /// <summary>
        /// Read only by option lookups that pass a non-zero strike sequence.
        /// </summary>
        public static Strikes Strikes
        {
            get
            {
                return myStrikes;
            }
            set
            {
                myStrikes = value;
            }
        }

        /// <summary>
        /// Finds the non-expired instrument date whose future code, built from its expiry and its
        /// instrument's name, equals symbol. It checks every instrument against every date and
        /// returns null when none matches.
        /// </summary>
        public static InstrumentDate GetInstrumentSequences(string symbol)
        {
            foreach (Instrument instrument in myInstruments.Values)
            {
                foreach (InstrumentDate insdate in myInstrumentDates.Values)
                {
                    if (insdate.InstrumentSequence == instrument.InstrumentSequence)
                    {
                        if (insdate.ExpiryDate >= DateTime.Today)
                        {
                            string safexcode = GetSyvirixSymbol(insdate.ExpiryDate, instrument.Name);
                            if (safexcode == symbol)
                                return insdate;
                        }
                    }

                }

            }
            return null;
        }

        /// <summary>
        /// Seeds the cache with one future per non-expired date of each instrument the exchange
        /// filter keeps, and records each group's instrument type. The first type seen for a group
        /// wins.
        /// </summary>
        public static void InitSymbolList(InstrumentDates instrumentdates, Instruments instruments)
        {
            if (symbolList == null)
            {
                symbolList = new Dictionary<string, SyvirixInstrument>();
            }
            if (groups == null)
            {
                groups = new Dictionary<string, InstrumentType>();
            }
            foreach (Instrument instrument in instruments.Values)
            {
                if (MustAddInstrument(instrument))
                {
                    foreach (InstrumentDate insdate in instrumentdates.Values)
                    {
                        if (insdate.InstrumentSequence == instrument.InstrumentSequence)
                        {
                            if (insdate.ExpiryDate >= DateTime.Today)
                            {
                                SyvirixInstrument si = new SyvirixInstrument();
                                si.InstrumentType = instrument.InstrumentType;
                                si.Symbol = GetSymbol(insdate.ExpiryDate, instrument.Name);
                                string safexsymbol = GetSyvirixSymbol(insdate.ExpiryDate, instrument.Name);
                                si.SyvirixName = safexsymbol;
                                si.InstrumentClass = InstrumentClass.Future;
                                if (!symbolList.ContainsKey(safexsymbol))
                                {
                                    symbolList.Add(safexsymbol, si);
                                }
                                // The group key is the text after the first space of the code,
                                // which is the instrument name; for a name containing spaces only
                                // its first word is used.
                                string group = safexsymbol.Split(' ')[1];
                                if (!groups.ContainsKey(group))
                                {
                                    groups.Add(group, instrument.InstrumentType);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Exchange filter for the symbol cache: on GardeVex only currency and JBAR futures are
        /// kept, and on any other exchange every instrument.
        /// </summary>
        private static bool MustAddInstrument(Instrument ins)
        {
            if (Exchange == OrionExchange.GardeVex)
            {
                if (ins.InstrumentType == InstrumentType.CurrencyFuture || ins.InstrumentType == InstrumentType.JBARFuture)
                    return true;
                else
                    return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Builds the Syvirix code for the given sequences and parses it. A non-zero strikeseq
        /// makes a Y option code from the strike's expiry, delta flag, 8-char strike and call/put
        /// letter. Zero makes an F future code from the date's expiry. Example: zero strike with
        /// expiry 2013-05-16 gives FKD16, a space and the instrument name, matching
        /// GetSyvirixSymbol.
        /// </summary>
        public static SyvirixInstrument GetSyvirixInstrument(int insseq, int insdateseq, int strikeseq)
        {
            if (symbolList == null)
            {
                symbolList = new Dictionary<string, SyvirixInstrument>();
            }
            Instrument instrument = (Instrument)myInstruments[insseq];
            InstrumentDate insdate = (InstrumentDate)myInstrumentDates[insdateseq];
            DateTime expirydate;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            Strike strike = null;
            if (strikeseq != 0)
            {
                sb.Append("Y");
                strike = (Strike)myStrikes[strikeseq];
                expirydate = strike.StrikeExpiry;
            }
            else
            {
                sb.Append("F");
                expirydate = insdate.ExpiryDate;
            }
            sb.Append(GetMonthCharacter(expirydate.Month));
            sb.Append(GetYearCharacter(expirydate.Year - 2000));
            sb.Append(expirydate.Day.ToString("00"));
            if (strikeseq != 0)
            {
                if (strike.IsDelta)
                    sb.Append("D");
                else
                    sb.Append(" ");
            }
            else
            {
                sb.Append(" ");
            }

            sb.Append(instrument.Name);
            if (strikeseq != 0)
            {
                sb.Append(GetStrike(strike.StrikePrice));
                sb.Append(strike.CallPut);
            }
            string safexsymbol = sb.ToString();
            // The parsed result is cached under the built code even when it is null.
            SyvirixInstrument syvirix = GetInstrumentDetails(safexsymbol, insseq, insdateseq, strikeseq);
            if (!symbolList.ContainsKey(safexsymbol))
            {
                symbolList.Add(safexsymbol, syvirix);
            }

            return syvirix;
        }


        /// <summary>
        /// Resolves each market display's code through its sequences and caches the derived kinds
        /// (spreads, splits and options). Each is typed from the group map, keyed by the word of
        /// the readable symbol that follows the expiry.
        /// </summary>
        public static void InitSymbolList(MarketDisplays displays)
        {
            foreach (MarketDisplay md in displays.Values)
            {
                SyvirixInstrument syvirix = Helper.GetInstrumentDetails(md.SyvirixSymbol, md.InstrumentSequence, md.DateSequence, md.StrikeSequence);
                if (syvirix.InstrumentClass == InstrumentClass.Spread ||
                    syvirix.InstrumentClass == InstrumentClass.Split ||
                    syvirix.InstrumentClass == InstrumentClass.DeltaOption ||
                    syvirix.InstrumentClass == InstrumentClass.Option
                    )
                {
                    string group = syvirix.Symbol.Split(' ')[1];
                    if (groups.ContainsKey(group))
                    {
                        syvirix.InstrumentType = groups[group];
                    }
                    if (!symbolList.ContainsKey(md.SyvirixSymbol))
                    {
                        symbolList.Add(md.SyvirixSymbol, syvirix);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same typing and caching as InitSymbolList(displays) to one instrument;
        /// futures and spot instruments are not added.
        /// </summary>
        public static void AddToSymbolList(SyvirixInstrument si)
        {
            if (si.InstrumentClass == InstrumentClass.Spread ||
                    si.InstrumentClass == InstrumentClass.Split ||
                    si.InstrumentClass == InstrumentClass.DeltaOption ||
                    si.InstrumentClass == InstrumentClass.Option)
            {
                string group = si.Symbol.Split(' ')[1];
                if (groups.ContainsKey(group))
                {
                    si.InstrumentType = groups[group];
                }
                if (!symbolList.ContainsKey(si.SyvirixName))
                {
                    symbolList.Add(si.SyvirixName, si);
                }
            }
            else if (si.InstrumentClass == InstrumentClass.Option || si.InstrumentClass == InstrumentClass.DeltaOption)
            {
                if (!symbolList.ContainsKey(si.SyvirixName))
                {
                    symbolList.Add(si.SyvirixName, si);
                }
            }
        }

        /// <summary>
        /// Resolves an instrument by its sequences and caches it under its code if that code is not
        /// already present.
        /// </summary>
        public static void AddToSymbolList(int insseq, int insdateseq, int strikeseq)
        {
            SyvirixInstrument si = Helper.GetSyvirixInstrument(insseq, insdateseq, strikeseq);
            if (!symbolList.ContainsKey(si.SyvirixName))
            {
                symbolList.Add(si.SyvirixName, si);
            }
        }

        /// <summary>
        /// Formats a strike as the 8-char field of an option code: a point is added if missing and
        /// zeros are appended, e.g. 1400 gives 1400.000 and 12.5 gives 12.50000. Longer text is not
        /// truncated.
        /// </summary>
        private static string GetStrike(double value)
        {
            string str = value.ToString();
            if (!str.Contains("."))
            {
                str += ".";
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder(str);
            while (sb.Length < 8)
            {
                sb.Append(0);
            }
            return sb.ToString();
        }

        private static void AddToSymbolList(string safexsymbol)
        {
        }

        /// <summary>
        /// Market-based filter: GardeVex keeps only currency and JBAR futures, agricultural and
        /// financial keep everything, and any other market keeps nothing.
        /// </summary>
        private static bool MustAddInstrument(MarketNumber market, Instrument ins)
        {
            switch (market)
            {
                case MarketNumber.GardeVex:
                    if (ins.InstrumentType == InstrumentType.CurrencyFuture || ins.InstrumentType == InstrumentType.JBARFuture)
                        return true;
                    else
                        return false;
                case MarketNumber.Agricultural:
                    return true;
                case MarketNumber.Financial:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Same search as GetInstrumentSequences: returns the non-expired date whose future code
        /// equals symbol, or null.
        /// </summary>
        public static InstrumentDate GetInstrumentDate(string symbol)
        {
            foreach (Instrument instrument in myInstruments.Values)
            {
                foreach (InstrumentDate insdate in myInstrumentDates.Values)
                {
                    if (insdate.InstrumentSequence == instrument.InstrumentSequence)
                    {
                        if (insdate.ExpiryDate >= DateTime.Today)
                        {
                            string safexcode = GetSyvirixSymbol(insdate.ExpiryDate, instrument.Name);
                            if (safexcode == symbol)
                                return insdate;
                        }
                    }

                }

            }
            return null;
        }

        /// <summary>
        /// Builds one FutureInstrument per non-expired date of each instrument the market filter
        /// keeps, copying fee, margin and price settings. The collection is stored in the static
        /// futures field as well as returned.
        /// </summary>
        public static FutureInstruments GetFutures(InstrumentDates instrumentdates, Instruments instruments, FeeDatas fees, MarketNumber market)
        {
            FutureInstruments futures = new FutureInstruments();
            foreach (Instrument instrument in instruments.Values)
            {
                if (MustAddInstrument(market, instrument))
                {
                    foreach (InstrumentDate insdate in instrumentdates.Values)
                    {
                        if (insdate.InstrumentSequence == instrument.InstrumentSequence)
                        {
                            if (insdate.ExpiryDate >= DateTime.Today)
                            {
                                FutureInstrument future = new FutureInstrument();
                                future.InstrumentType = instrument.InstrumentType;
                                // The contract fee keeps its default value when the instrument's
                                // fee key is not in the fee table.
                                if (fees.ContainsKey(instrument.FutureFee))
                                {
                                    future.ContractFee = ((FeeData)fees[instrument.FutureFee]).Fee;
                                }
                                future.Description = instrument.Description;
                                future.ExpiryDate = insdate.ExpiryDate;
                                future.FixedMargin = insdate.FixMargin;
                                future.Group = instrument.Name;
                                future.InstrumentDateSequence = insdate.InstrumentDateSequence;
                                future.InstrumentSequence = instrument.InstrumentSequence;
                                future.Symbol = GetSymbol(insdate.ExpiryDate, instrument.Name);
                                future.SyvirixSymbol = GetSyvirixSymbol(insdate.ExpiryDate, instrument.Name);
                                future.NE = insdate.RPVE;
                                future.Nominal = insdate.Nominal;
                                future.PriceFormat = insdate.QuoteFormat;
                                future.PriceMultiplier = insdate.PriceMultiplier;
                                future.StrikeInterval = insdate.StrikeInterval;
                                if (future.Symbol.Contains("QBRN")) future.StrikeInterval = 0;
                                future.VolatilityInterval = insdate.VolatilityInterest;
                                future.VSR = insdate.VSR;
                                future.SSMR = instrument.GroupMargin;
                                future.CSMR = insdate.SpreadMargin;
                                future.LotSize = insdate.LotSize;
                                future.Increment = insdate.PriceInterval;
                                future.DecimalPlaces = GetDecimalPlaces(insdate.PriceInterval);
                                future.PriceRate = insdate.PriceRate;
                                // Futures are checked by readable symbol, which has no day, so a
                                // second date in the same month and year for a group is dropped
                                // and the first is kept.
                                if (! futures.Contains(future.Symbol)) 
                                { 
                                futures.Add(future);
                                }

                            }
                        }

                    }

                }
            }
            // fixup for dividend neutral instruments. These do not have a fixed margin, so perhaps there is a related quarterly western
            // that we can get the information from.
            foreach (FutureInstrument future in futures)
            {
                if (future.InstrumentType == InstrumentType.DividendNeutralFutures)
                {
                    // The related future is found by replacing the symbol's last character with Q.
                    string symbol = future.Symbol.Remove(future.Symbol.Length - 1, 1) + "Q";
                    if (futures.Contains(symbol))
                    {
                        FutureInstrument related = futures[symbol];
                        future.FixedMargin = related.FixedMargin;
                        future.SSMR = related.SSMR;
                        future.CSMR = related.CSMR;
                        future.ContractFee = related.ContractFee;
                        future.VSR = related.VSR;
                        future.Nominal = related.Nominal;
                    }
                }

            }
            Helper.futures = futures;
            return futures;
        }

        /// <summary>
        /// Counts the digits after a '.' or ',' in the increment's text, e.g. 0.25 gives 2. With no
        /// separator, indexing [1] throws and the result stays 0.
        /// </summary>
        private static int GetDecimalPlaces(double increment)
        {
            string s = increment.ToString();
            int n = 0;
            try
            {
                n = s.Split(new[] { '.', ',' }, StringSplitOptions.RemoveEmptyEntries)[1].Length;
            }
            catch
            {
            }
            return n;
        }

        /// <summary>
        /// Builds a future code from F, the month letter, the year character, the two-digit day, a
        /// space and the group, e.g. 2013-05-16 gives FKD16 followed by the group.
        /// </summary>
        public static string GetSyvirixSymbol(DateTime expirydate, string group)
        {
            string retval = "F";
            retval += GetMonthCharacter(expirydate.Month);
            retval += GetYearCharacter(expirydate.Year - 2000);
            retval += expirydate.Day.ToString("0#");
            retval += " ";
            retval += group;
            return retval;
        }

        /// <summary>
        /// Future code for the instrument and date given by sequence numbers.
        /// </summary>
        public static string GetSyvirixFutureSymbol(int insseq, int insdateseq)
        {
            Instrument instrument = (Instrument)myInstruments[insseq];
            InstrumentDate insdate = (InstrumentDate)myInstrumentDates[insdateseq];
            return GetSyvirixSymbol(insdate.ExpiryDate, instrument.Name);
        }
        
        /// <summary>
        /// Readable future symbol for the instrument and date given by sequence numbers.
        /// </summary>
        public static string GetSymbol(int insseq, int insdateseq)
        {
            Instrument instrument = (Instrument)myInstruments[insseq];
            InstrumentDate insdate = (InstrumentDate)myInstrumentDates[insdateseq];
            return GetSymbol(insdate.ExpiryDate, instrument.Name);
        }

        /// <summary>
        /// Builds a readable future symbol with no day: three-letter month, two-digit year and
        /// group, e.g. 2013-05-16 gives MAY13 followed by the group. The year goes through the code
        /// character and back, so a year with no code character makes ToCharArray()[0] throw on the
        /// empty string.
        /// </summary>
        public static string GetSymbol(DateTime expirydate, string group)
        {
            string retval = "";
            retval += GetMonthString(GetMonthCharacter(expirydate.Month));
            retval += GetYearString((GetYearCharacter((expirydate.Year - 2000))).ToCharArray()[0]);
            retval += " ";
            retval += group;
            return retval;
        }

        /// <summary>
        /// Maps a one-letter origin code to Origin, with GetOriginChar as its exact inverse;
        /// unknown letters give Origin.None, which maps back to a space.
        /// </summary>
        public static Origin GetOrigin(char origin)
        {
            switch (origin)
            {
                case 'A':
                    return Origin.Accumulate;
                case 'D':
                    return Origin.Principal_Change;
                case 'Q':
                    return Origin.Assign_Send;
                case 'F':
                    return Origin.Assing_Receive;
                case 'R':
                    return Origin.Rolling_Position_Forward;
                case 'T':
                    return Origin.Tripartiate_Receive;
                case 'O':
                    return Origin.On_Screen;
                case 'P':
                    return Origin.Report_Only;
                case 'S':
                    return Origin.Sub_Account_Modification;
                case 'E':
                    return Origin.Option_Exercise;
                case 'B':
                    return Origin.Option_Abandon;
                case 'W':
                    return Origin.Tripartiate_Send;
                case 'L':
                    return Origin.Allocate_Send;
                case 'M':
                    return Origin.Allocate_Receive;
                case 'C':
                    return Origin.Corporate_Action;
                case 'H':
                    return Origin.Sub_Account_Change;
            }
            return Origin.None;
        }

        public static char GetOriginChar(Origin origin)
        {
            switch (origin)
            {
                case Origin.Accumulate:
                    return 'A';
                case Origin.Principal_Change:
                    return 'D';
                case Origin.Assign_Send:
                    return 'Q';
                case Origin.Assing_Receive:
                    return 'F';
                case Origin.Rolling_Position_Forward:
                    return 'R';
                case Origin.Tripartiate_Receive:
                    return 'T';
                case Origin.On_Screen:
                    return 'O';
                case Origin.Report_Only:
                    return 'P';
                case Origin.Sub_Account_Modification:
                    return 'S';
                case Origin.Option_Exercise:
                    return 'E';
                case Origin.Option_Abandon:
                    return 'B';
                case Origin.Tripartiate_Send:
                    return 'W';
                case Origin.Allocate_Send:
                    return 'L';
                case Origin.Allocate_Receive:
                    return 'M';
                case Origin.Corporate_Action:
                    return 'C';
                case Origin.Sub_Account_Change:
                    return 'H';
            }
            return ' ';
        }

        #endregion

        /// <summary>
        /// Selects the exchange-specific behaviour: the instrument filter in MustAddInstrument and
        /// the null return for unparsable codes in GetInstrumentDetails.
        /// </summary>
        public static OrionExchange Exchange
        {
            get
            {
                return exchange;
            }
            set
            {
                exchange = value;
            }
        }

        /// <summary>
        /// Returns the instrument for a sequence number, or null when the table is unset, the key
        /// is absent or the entry is not an Instrument.
        /// </summary>
        public static Instrument GetInstrument (int sequencenumber) {

            if (myInstruments != null)
            {
                if (myInstruments.ContainsKey (sequencenumber)) {
                    return myInstruments[sequencenumber] as Instrument;


                }

            }
            return null;
        }
    }

}

/*
 * Holds one announcement for a symbol and works out its headline and date from the message text
 * each time they are read. HeadLine takes the message's second line. Date looks for a marker line
 * and parses a timestamp from it into the date field. Write and Read store symbol, date,
 * announcement number and message in the same order, so a change to one must be matched in the
 * other.
 */
using System;
using System.Linq;

namespace Alvero.Trader.Data
{
    [Serializable]
    public class SENS
    {
        private string symbol;
        private string headLine;
        private DateTime date;
        private string announcementNumber;
        private string message;

        public string Symbol { get { return symbol; } set { symbol = value; } }

        public string HeadLine {
            get
            {
                try
                {

                    if (!string.IsNullOrEmpty(message))
                    {
                        string[] sep = message.Split(new[] { "\n" }, StringSplitOptions.None);
                        // Index 1 is the second line. For "X\nResults\n..." the headline is
                        // "Results". A message with a single line throws here and the catch
                        // returns "None", while the headLine field keeps its earlier value.
                        headLine = sep[1].Trim();
                    }
                    else
                    {
                        headLine = "";
                    }
                return headLine;
                }
                catch (Exception)
                {
                    return "None";
                }
            }
        }

        public DateTime Date {
            get
            {
                // The date field keeps a value loaded by Read. When it is unset it takes the
                // current time, and stays so when no marker line is found.
                if (date == DateTime.MinValue) date = DateTime.Now;
                // Each read of Date scans the message again, so a marker line, when found,
                // overwrites whatever date Read loaded.
                if (!string.IsNullOrEmpty(message))
                {
                    string[] sep = message.Split(new[] { "\n" }, StringSplitOptions.None);
                    foreach (string line in sep)
                    {
                        if (line.Contains("Produced by the ALMELIO SENS Department."))
                        {
                            //split the line up into the date and time
                            string[] splitLine = line.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                            //build up a list of possible Date/Time strings
                            string[] dateTimeFormats = new string[]{
                                "dd/MM/yyyy",
                                "dd/MM/yyyy HH:mm:ss",
                                "yyyy/MM/dd",
                                "yyyy/MM/dd hh:mm:ss tt",
                                "yyyy/MM/dd HH:mm:ss"
                            };

                            System.IFormatProvider currentCulture = System.Globalization.CultureInfo.InvariantCulture;
                            try
                            {
                                // Tokens 1 and 2 of that line are joined with a space and parsed
                                // in the invariant culture as local time. Fewer than three tokens or
                                // no matching format lands in the catch below.
                                date = DateTime.ParseExact(splitLine[1] + " " + splitLine[2], dateTimeFormats, currentCulture, System.Globalization.DateTimeStyles.AssumeLocal);

                            }
                            catch
                            {
                                date = DateTime.Now;
                            }


                            // Only the first marker line is used.
                            break;
                        }
                    }
                }
                
                return date;
            }
        }
        public string AnnouncementNumber { get { return announcementNumber; } set { announcementNumber = value; } }
        public string Message { get { return message; } set { message = value; } }

        /// <summary>
        /// The date is left unset here, so the first read of Date fills it from the message or the
        /// current time.
        /// </summary>
        public SENS(string symbol, string annnr, string msg)
        {
            this.symbol = symbol;
            
            this.AnnouncementNumber = annnr;

            this.Message = msg;



           
            
        }

        public SENS()
        {
        }

        public override string ToString()
        {
            // Building this string reads Date and HeadLine, so it can set the date and headLine
            // fields as a side effect.
            return "SENS Message for Symbol:" + symbol + " Date:" + Date.ToString() + " Headline:" + HeadLine;
        }
        public void Write(Serialization.Fast.SerializationWriter sw)
        {
            sw.WriteStringDirect(symbol);
            // The raw field is written, not the Date property. A date never read through Date is
            // stored as it stands, which may be DateTime.MinValue.
            sw.Write(date);
            sw.WriteStringDirect(announcementNumber);
            sw.WriteStringDirect(message);


        }
        /// <summary>
        /// Fields must be read in exactly the order Write emits them: symbol, date, announcement
        /// number, message.
        /// </summary>
        public void Read(Serialization.Fast.SerializationReader sr)
        {
            symbol = sr.ReadStringDirect();
            date = sr.ReadDateTime();
            announcementNumber = sr.ReadStringDirect();
            message = sr.ReadStringDirect();

        }

    }
}

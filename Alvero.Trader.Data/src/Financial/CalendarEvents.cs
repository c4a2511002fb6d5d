using Alvero.Trader.Data.Common;
using System.Xml;
using System;
using System.Diagnostics;
using Alvero.Serialization.Fast;
using System.Globalization;

namespace Alvero.Trader.Data.Financial
{
    /// <summary>
    /// SecurityCalendarEvents Table Process
    /// </summary>
    public class CalendarEvents : IFinancial
    {
        #region Fields
        /// <summary>
        /// symbol
        /// </summary>
        private string symbol;
        /// <summary>
        /// calendar_description
        /// </summary>
        private string calendar_description;
        /// <summary>
        /// calendar_date
        /// </summary>
        private DateTime calendar_date;
        /// <summary>
        /// week
        /// </summary>
        private int week;
        /// <summary>
        /// month
        /// </summary>
        private int month;
        /// <summary>
        /// year
        /// </summary>
        private int year;
        /// <summary>
        /// Status
        /// </summary>
        private string status;
        /// <summary>
        /// updatedDate
        /// </summary>
        private DateTime updatedDate;
        #endregion

        #region Methods

        #region Properties
        /// <summary>
        /// Gets or sets the symbol.
        /// </summary>
        /// <value>The symbol.</value>
        public string Symbol
        {
            get { return this.symbol; }
            set { this.symbol = value; }
        }
        /// <summary>
        /// Gets or sets the calendar_description.
        /// </summary>
        /// <value>The calendar_description.</value>
        public string Description
        {
            get { return this.calendar_description; }
            set { this.calendar_description = value; }
        }
        /// <summary>
        /// Gets or sets the calendar_date.
        /// </summary>
        /// <value>The calendar_date.</value>
        public DateTime EventDate
        {
            get { return this.calendar_date; }
            set
            {
                CultureInfo ci = CultureInfo.CurrentCulture;
 
                // Week comes from the current culture's calendar, with weeks starting Monday and
                // week 1 being the first full week. If 1 January falls on a Wednesday, 1–5 January
                // get the prior year's last week number while Year holds the new year.
                this.week = ci.Calendar.GetWeekOfYear(value,  CalendarWeekRule.FirstFullWeek, DayOfWeek.Monday); 
                this.year = value.Year;
                this.month = value.Month;
                this.calendar_date = value;
            }
        }
        /// <summary>
        /// Gets or sets the week.
        /// </summary>
        /// <value>The week.</value>
        public int Week
        {
            get { return this.week; }
            set { this.week = value; }
        }
        /// <summary>
        /// Gets or sets the month.
        /// </summary>
        /// <value>The month.</value>
        public int Month
        {
            get { return this.month; }
            set { this.month = value; }
        }
        /// <summary>
        /// Gets or sets the year.
        /// </summary>
        /// <value>The year.</value>
        public int Year
        {
            get { return this.year; }
            set { this.year = value; }
        }
        /// <summary>
        /// Gets or sets the Status.
        /// </summary>
        /// <value>The Status.</value>
        public string Status
        {
            get { return this.status; }
            set { this.status = value; }
        }

        /// <summary>
        /// Gets the Status Description.
        /// </summary>
        /// <value>The Status.</value>
        public string StatusFriendly
        {
            get
            {
                // Only "U" and "C" are translated, case-sensitively; any other value, including
                // null, is returned unchanged.
                if (this.status == "U")
                    return "Unconfirmed";
                else if (this.status == "C")
                    return "Confirmed";
                else
                    return this.status;
            }
        }
        /// <summary>
        /// Gets or sets the updatedDate.
        /// </summary>
        /// <value>The updatedDate.</value>
        public DateTime UpdatedDate
        {
            get { return this.updatedDate; }
            set { this.updatedDate = value; }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="CalendarEvents"/> class.
        /// </summary>
        public CalendarEvents() { }
        /// <summary>
        /// Initializes a new instance of the <see cref="CalendarEvents"/> class.
        /// </summary>
        /// <param name="xnRec">The XN rec.</param>
        public CalendarEvents(XmlNode xnRec) : this() { this.Read(xnRec); }
        /// <summary>
        /// Initializes a new instance of the <see cref="CalendarEvents"/> class.
        /// </summary>
        /// <param name="xnRec">The XN rec.</param>
        /// <param name="UpdateDate">The udt date.</param>
        public CalendarEvents(XmlNode xnRec, DateTime UpdateDate) : this(xnRec) { this.updatedDate = UpdateDate.Date; }
        #endregion
        /// <summary>
        /// News this instance.
        /// </summary>
        public void New()
        {
        }
        /// <summary>
        /// Reads the specified xn rec.
        /// </summary>
        /// <param name="xnRec">The xn rec.</param>
        public void Read(XmlNode xnRec)
        {
            try
            {
                // ParseExact tries each pattern in turn. Every "/" stands for the current
                // culture's date separator and "tt" for its AM/PM designator, so record text must
                // match the culture the process runs under.
                string[] formats = { "dd/MM/yyyy", "yyyy/MM/dd", "yyyy/MM/dd hh:mm:ss tt", "yyyy/MM/dd HH:mm:ss" };
                IFormatProvider fp = System.Globalization.DateTimeFormatInfo.CurrentInfo;
                foreach (XmlNode node in xnRec.ChildNodes)
                {
                    if (xnRec.InnerText != "")
                    {
                        // Element names match case-sensitively; children with any other name are
                        // ignored.
                        switch (node.Name)
                        {
                            case "short_name":
                                this.symbol = node.InnerText;
                                break;
                            case "calendar_description":
                                this.calendar_description = node.InnerText;
                                break;
                            case "calendar_date":
                                // AssumeLocal gives the parsed value DateTimeKind.Local. The field
                                // is assigned directly, so the EventDate setter does not run here.
                                this.calendar_date = DateTime.ParseExact(node.InnerText, formats, fp, System.Globalization.DateTimeStyles.AssumeLocal);
                                break;
                            case "Status":
                                this.status = node.InnerText;
                                break;
                            default:
                                break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception ends the loop and is passed on to the caller.
                Console.WriteLine("System Exception: " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Fields are read in exactly the order Write emits them, so both methods must change
        /// together.
        /// </summary>
        public void Read(SerializationReader sr)
        {
            this.symbol = sr.ReadStringDirect();
            this.calendar_description = sr.ReadStringDirect();
            this.calendar_date = sr.ReadOptimizedDateTime();
            this.status = sr.ReadStringDirect();
            this.updatedDate = sr.ReadOptimizedDateTime();
        }

        /// <summary>
        /// Week, Month and Year are not part of the stream.
        /// </summary>
        public void Write(SerializationWriter sw)
        {
            sw.WriteStringDirect(this.symbol);
            sw.WriteStringDirect(this.calendar_description);
            sw.WriteOptimized(this.calendar_date);
            sw.WriteStringDirect(this.status);
            sw.WriteOptimized(this.updatedDate);
        }
        /// <summary>
        /// Compares the specified obj.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <returns></returns>
        public bool Compare(IFinancial obj)
        {
            return ObjectComparer.CompareObj(this, obj);
        }
        #endregion
    }
}

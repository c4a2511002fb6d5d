/*
 * Holds one company's year-end, current and three-year forecast figures, a consensus label and
 * three dates, and moves them between an XML feed record, its own fields and a binary stream. An
 * XmlNode constructor runs the private Read, which matches each child element's name to one field
 * and parses its text. The two-argument constructor then stamps updatedDate, which the feed itself
 * never supplies. Write and Read(SerializationReader) form a pair that must stay in step: each
 * emits or consumes the same fields, one by one, in one fixed order. On the way out every double
 * goes through decimal, and on the way back it is converted to double again.
 */
using System;
using System.Xml;
using Alvero.Serialization.Fast;
using Alvero.Trader.Data.Common;


namespace Alvero.Trader.Data.Financial
{
    /// <summary>
    /// One company's consensus and year-end figures, loaded from an XML feed record or from the
    /// binary stream written by Write. Doubles are stored as decimals, so a value outside decimal
    /// range or NaN cannot be written.
    /// </summary>
    public class BrokerConsensus : IFinancial
    {
        /// <summary>
        /// Filled from the "tic" element on the XML path. It has no initializer, so it stays null
        /// until the feed or a caller sets it.
        /// </summary>
        string   symbol;
        string   company;

        /// <summary>
        /// The 28 numeric fields start at 0.0. The XML path overwrites only those whose element is
        /// present with non-empty text, so 0.0 can mean either a real zero or a missing value.
        /// </summary>
        double   latest_ye_close;
        double   latest_ye_eps;
        double   latest_ye_dps;
        double   latest_closing_price;
        double   current_pe;
        double   current_ey;
        double   current_dy;
        double   year_1_average_forecast_eps;
        double   year_1_average_forecast_dps;
        double   year_1_consensus_eps;
        double   year_1_consensus_dps;
        double   year_1_projected_pe;
        double   year_1_projected_ey;
        double   year_1_projected_dy;
        double   year_2_average_forecast_eps;
        double   year_2_average_forecast_dps;
        double   year_2_consensus_eps;
        double   year_2_consensus_dps;
        double   year_2_projected_pe;
        double   year_2_projected_ey;
        double   year_2_projected_dy;
        double   year_3_average_forecast_eps;
        double   year_3_average_forecast_dps;
        double   year_3_consensus_eps;
        double   year_3_consensus_dps;
        double   year_3_projected_pe;
        double   year_3_projected_ey;
        double   year_3_projected_dy;
        /// <summary>
        /// These start at DateTime.MinValue. reporting_date and ye_date come from the feed, while
        /// updatedDate is set only by the two-argument constructor, by its setter or by the stream.
        /// </summary>
        DateTime reporting_date;
        DateTime ye_date;
        DateTime updatedDate;

        // default values for these parameters
        string consensus = string.Empty;
              
        // Primary access properties
        public string   Symbol
        {
            get { return symbol;   }
            set { symbol = value;  }
        }
        public string  Company
        {
            get { return company; }
            set { company = value; }
        }
        /// <summary>
        /// The setters store any double without checks, including NaN or infinity. Such a value
        /// stays readable in memory, but Write throws later when it converts the value to decimal.
        /// </summary>
        public double Latest_ye_close
        {
            get { return latest_ye_close; }
            set { latest_ye_close = value;}
        }
        public double Latest_ye_eps
        {
            get { return latest_ye_eps; }
            set { latest_ye_eps = value; }
        }
        public double Latest_ye_dps
        {
            get { return latest_ye_dps; }
            set { latest_ye_dps = value; }
        }
        public double Latest_closing_price
        {
            get { return latest_closing_price; }
            set { latest_closing_price = value; }
        }
        public double Current_pe
        {
            get { return current_pe; }
            set { current_pe = value; }
        }
        public double Current_ey
        {
            get { return current_ey; }
            set { current_ey = value; }
        }
        public double Current_dy
        {
            get { return current_dy; }
            set { current_dy = value; }
        }
        /// <summary>
        /// Each forecast year carries the same seven values in the same order. The binary methods
        /// handle them year 1, then year 2, then year 3, so a new per-year field has to be added in
        /// that position in both methods.
        /// </summary>
        public double Year_1_average_forecast_eps
        {
            get { return year_1_average_forecast_eps; }
            set { year_1_average_forecast_eps = value; }
        }
        public double Year_1_average_forecast_dps
        {
            get { return year_1_average_forecast_dps; }
            set { year_1_average_forecast_dps = value; }
        }
        public double Year_1_consensus_eps
        {
            get { return year_1_consensus_eps; }
            set { year_1_consensus_eps = value; }
        }
        public double Year_1_consensus_dps
        {
            get { return year_1_consensus_dps; }
            set { year_1_consensus_dps = value; }
        }
        public double Year_1_projected_pe
        {
            get { return year_1_projected_pe; }
            set { year_1_projected_pe = value; }
        }
        public double Year_1_projected_ey
        {
            get { return year_1_projected_ey; }
            set { year_1_projected_ey = value; }
        }
        public double Year_1_projected_dy
        {
            get { return year_1_projected_dy; }
            set { year_1_projected_dy = value; }
        }

        public double Year_2_average_forecast_eps
        {
            get { return year_2_average_forecast_eps; }
            set { year_2_average_forecast_eps = value; }
        }
        public double Year_2_average_forecast_dps
        {
            get { return year_2_average_forecast_dps; }
            set { year_2_average_forecast_dps = value; }
        }
        public double Year_2_consensus_eps
        {
            get { return year_2_consensus_eps; }
            set { year_2_consensus_eps = value; }
        }
        public double Year_2_consensus_dps
        {
            get { return year_2_consensus_dps; }
            set { year_2_consensus_dps = value; }
        }
        public double Year_2_projected_pe
        {
            get { return year_2_projected_pe; }
            set { year_2_projected_pe = value; }
        }
        public double Year_2_projected_ey
        {
            get { return year_2_projected_ey; }
            set { year_2_projected_ey = value; }
        }
        public double Year_2_projected_dy
        {
            get { return year_2_projected_dy; }
            set { year_2_projected_dy = value; }
        }

        public double Year_3_average_forecast_eps
        {
            get { return year_3_average_forecast_eps; }
            set { year_3_average_forecast_eps = value; }
        }
        public double Year_3_average_forecast_dps
        {
            get { return year_3_average_forecast_dps; }
            set { year_3_average_forecast_dps = value; }
        }
        public double Year_3_consensus_eps
        {
            get { return year_3_consensus_eps; }
            set { year_3_consensus_eps = value; }
        }
        public double Year_3_consensus_dps
        {
            get { return year_3_consensus_dps; }
            set { year_3_consensus_dps = value; }
        }
        public double Year_3_projected_pe
        {
            get { return year_3_projected_pe; }
            set { year_3_projected_pe = value; }
        }
        public double Year_3_projected_ey
        {
            get { return year_3_projected_ey; }
            set { year_3_projected_ey = value; }
        }
        public double Year_3_projected_dy
        {
            get { return year_3_projected_dy; }
            set { year_3_projected_dy = value; }
        }

        /// <summary>
        /// The setter stores the text as given, without upper-casing it. The in-memory value can
        /// therefore differ in case from what Write puts on the stream, and setting null makes
        /// Write throw.
        /// </summary>
        public string Consensus
        {
            get { return consensus; }
            set { consensus = value; }
        }
        public DateTime Reporting_date
        {
            get { return reporting_date; }
            set { reporting_date = value; }
        }
        public DateTime Ye_date
        {
            get { return ye_date; }
            set { ye_date = value; }
        }
        /// <summary>
        /// Unlike the two-argument constructor, this setter keeps any time of day it is given.
        /// </summary>
        public DateTime UpdatedDate
        {
            get { return updatedDate; }
            set { updatedDate = value; }
        }
  
        /// <summary>
        /// Leaves every field at its default. Read(SerializationReader) assigns all of them, so
        /// this suits building an object from the stream.
        /// </summary>
        public BrokerConsensus() {}

        public BrokerConsensus(XmlNode xnRec)
        {
            // Any exception from Read propagates out of the constructor, so no partly filled
            // object is returned to the caller.
            Read(xnRec);
        }

        /// <summary>
        /// The feed's update time is cut to midnight, so records from the same day carry equal
        /// UpdatedDate values.
        /// </summary>
        public BrokerConsensus(XmlNode xnRec, DateTime UpdateDate) : this(xnRec)
        {
            // Runs after Read, because of the this(xnRec) chain. For example, an update time of
            // 15:42 becomes 00:00 on the same day, and DateTime.Date keeps the Kind of the value
            // passed in.
            updatedDate = UpdateDate.Date;
        }

        public void New()
        {
        }

        /// <summary>
        /// Fills fields from the child elements of one feed record. Elements with an unknown name
        /// or empty text are skipped, so those fields keep their previous values: zero, null or
        /// DateTime.MinValue on a new object.
        /// </summary>
        private void Read(XmlNode xnRec)
        {
            // The catch below writes the message to the console and then rethrows with a bare
            // throw. The caller therefore still receives the original exception and stack trace,
            // and fields set before the failing element keep their new values.
            try
            {
                // Each date must match one of these patterns exactly. "dd/MM/yyyy" accepts
                // "31/12/2012"; "yyyy/MM/dd hh:mm:ss tt" takes a 12-hour time with an AM/PM
                // marker, and "yyyy/MM/dd HH:mm:ss" takes a 24-hour time.
                string[] sAllowedFormats = new string[] { "dd/MM/yyyy", "yyyy/MM/dd", "yyyy/MM/dd hh:mm:ss tt", "yyyy/MM/dd HH:mm:ss" };
                // The variable name says US, but this is the current thread culture's format info.
                // The "/" separator and AM/PM markers in the patterns therefore follow that
                // culture.
                System.IFormatProvider USFormatter = System.Globalization.DateTimeFormatInfo.CurrentInfo;

                // Children are handled in document order, so if an element name repeats, the last
                // non-empty one wins. Whitespace text nodes and comment nodes have names such as
                // "#text" that match no case, and are passed over.
                foreach (XmlNode xnChild in xnRec.ChildNodes)
                {
                    if (!xnChild.InnerText.Equals(""))
                    {
                        // Element names are matched case-sensitively, so "TIC" or "Company"
                        // matches no case and is ignored without error.
                        switch (xnChild.Name)
                        {
                            case "tic": symbol = xnChild.InnerText;
                                break;
                            case "company": company = xnChild.InnerText;
                                break;
                            case "latest_ye_close": latest_ye_close = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "latest_ye_eps": latest_ye_eps = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "latest_ye_dps": latest_ye_dps = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "latest_closing_price": latest_closing_price = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "current_pe": current_pe = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "current_ey": current_ey = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "current_dy": current_dy = Convert.ToDouble(xnChild.InnerText);
                                break;
                            // Each case maps one element name to one field. Adding a feed value
                            // means a new case here, a new property, and a new line in the same
                            // position in both Read(SerializationReader) and Write.
                            case "year_1_average_forecast_eps": year_1_average_forecast_eps = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "year_1_average_forecast_dps": year_1_average_forecast_dps = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "year_1_consensus_eps": year_1_consensus_eps = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "year_1_consensus_dps": year_1_consensus_dps = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "year_1_projected_pe": year_1_projected_pe = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "year_1_projected_ey": year_1_projected_ey = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "year_1_projected_dy": year_1_projected_dy = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "year_2_average_forecast_eps": year_2_average_forecast_eps = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "year_2_average_forecast_dps": year_2_average_forecast_dps = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "year_2_consensus_eps": year_2_consensus_eps = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "year_2_consensus_dps": year_2_consensus_dps = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "year_2_projected_pe": year_2_projected_pe = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "year_2_projected_ey": year_2_projected_ey = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "year_2_projected_dy": year_2_projected_dy = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "year_3_average_forecast_eps": year_3_average_forecast_eps = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "year_3_average_forecast_dps": year_3_average_forecast_dps = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "year_3_consensus_eps": year_3_consensus_eps = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "year_3_consensus_dps": year_3_consensus_dps = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "year_3_projected_pe": year_3_projected_pe = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "year_3_projected_ey": year_3_projected_ey = Convert.ToDouble(xnChild.InnerText);
                                break;
                            case "year_3_projected_dy": year_3_projected_dy = Convert.ToDouble(xnChild.InnerText);
                                break;
                            // Stored upper case so that later comparisons of the consensus value
                            // do not depend on how the feed cased it.
                            case "consensus": consensus = xnChild.InnerText.ToUpper();
                                break;
                            // AssumeLocal marks a parsed value without zone information as local
                            // time.
                            case "reporting_date": reporting_date = DateTime.ParseExact(xnChild.InnerText, sAllowedFormats, USFormatter, System.Globalization.DateTimeStyles.AssumeLocal);
                                break;
                            // Uses the same patterns and style as reporting_date. A value written
                            // with only a date, such as one matching "yyyy/MM/dd", parses to
                            // midnight of that day.
                            case "ye_date": ye_date = DateTime.ParseExact(xnChild.InnerText, sAllowedFormats, USFormatter, System.Globalization.DateTimeStyles.AssumeLocal);
                                break;

                        }
                    }
                }
            }
            catch (Exception e) { Console.WriteLine("System Exception: " + e.Message); throw; }
        
        }

        /// <summary>
        /// Fields must be read in exactly the order Write emits them: symbol, company, the 28
        /// numeric values, consensus, then reporting, year-end and updated dates. Adding, removing
        /// or reordering a field here without the same change in Write misaligns every field after
        /// it.
        /// </summary>
        public void Read(SerializationReader sr)
        {
            // Every field is assigned from the stream, so whatever values the object held before,
            // including ones loaded from XML, are replaced completely.
            symbol        = sr.ReadStringDirect();
            company       = sr.ReadStringDirect();
            // Values arrive as decimals and are converted back to double, so a round trip goes
            // double to decimal to double. Decimal keeps at most about 28 significant digits, so a
            // double with more precision can come back slightly different.
            latest_ye_close = Convert.ToDouble(sr.ReadOptimizedDecimal());
            latest_ye_eps = Convert.ToDouble(sr.ReadOptimizedDecimal());
            latest_ye_dps = Convert.ToDouble(sr.ReadOptimizedDecimal()); 
            latest_closing_price = Convert.ToDouble(sr.ReadOptimizedDecimal());
            current_pe    = Convert.ToDouble(sr.ReadOptimizedDecimal());
            current_ey    = Convert.ToDouble(sr.ReadOptimizedDecimal());
            current_dy    = Convert.ToDouble(sr.ReadOptimizedDecimal());
            year_1_average_forecast_eps = Convert.ToDouble(sr.ReadOptimizedDecimal());
            year_1_average_forecast_dps = Convert.ToDouble(sr.ReadOptimizedDecimal());
            year_1_consensus_eps = Convert.ToDouble(sr.ReadOptimizedDecimal());
            year_1_consensus_dps = Convert.ToDouble(sr.ReadOptimizedDecimal());
            year_1_projected_pe = Convert.ToDouble(sr.ReadOptimizedDecimal());
            year_1_projected_ey = Convert.ToDouble(sr.ReadOptimizedDecimal());
            year_1_projected_dy = Convert.ToDouble(sr.ReadOptimizedDecimal()); 
            year_2_average_forecast_eps = Convert.ToDouble(sr.ReadOptimizedDecimal());
            year_2_average_forecast_dps = Convert.ToDouble(sr.ReadOptimizedDecimal());
            year_2_consensus_eps = Convert.ToDouble(sr.ReadOptimizedDecimal());
            year_2_consensus_dps = Convert.ToDouble(sr.ReadOptimizedDecimal());
            year_2_projected_pe = Convert.ToDouble(sr.ReadOptimizedDecimal());
            year_2_projected_ey = Convert.ToDouble(sr.ReadOptimizedDecimal());
            year_2_projected_dy = Convert.ToDouble(sr.ReadOptimizedDecimal());    
            year_3_average_forecast_eps = Convert.ToDouble(sr.ReadOptimizedDecimal());
            year_3_average_forecast_dps = Convert.ToDouble(sr.ReadOptimizedDecimal());
            year_3_consensus_eps = Convert.ToDouble(sr.ReadOptimizedDecimal());
            year_3_consensus_dps = Convert.ToDouble(sr.ReadOptimizedDecimal());
            year_3_projected_pe = Convert.ToDouble(sr.ReadOptimizedDecimal());
            year_3_projected_ey = Convert.ToDouble(sr.ReadOptimizedDecimal());
            year_3_projected_dy = Convert.ToDouble(sr.ReadOptimizedDecimal()); 
            // The consensus string is already upper case because Write upper-cases it before
            // writing.
            consensus     = sr.ReadStringDirect();
            // ReadOptimizedDateTime is the counterpart of the WriteOptimized(DateTime) calls at
            // the end of Write. A different write method there would need the matching read method
            // here.
            reporting_date  = sr.ReadOptimizedDateTime();
            ye_date         = sr.ReadOptimizedDateTime();
            updatedDate     = sr.ReadOptimizedDateTime();
        }

        /// <summary>
        /// Mirror of Read; keep both field lists in the same order. Symbol and company are written
        /// directly, so a record never filled from XML or by the setters reaches this method with
        /// null in those fields.
        /// </summary>
        public void Write(SerializationWriter sw)
        {
            // Each write call pairs with one read call in Read(SerializationReader):
            // WriteStringDirect with ReadStringDirect, WriteOptimized(decimal) with
            // ReadOptimizedDecimal, and WriteOptimized(DateTime) with ReadOptimizedDateTime.
            sw.WriteStringDirect(symbol);
            sw.WriteStringDirect(company);
            // Convert.ToDecimal throws OverflowException for NaN, infinities and magnitudes beyond
            // decimal range, which aborts the write partway through the record.
            sw.WriteOptimized(Convert.ToDecimal(latest_ye_close));
            // Convert.ToDecimal(double) rounds to 15 significant digits. For example,
            // 1.23456789012345678 is written as 1.23456789012346 and read back as that value,
            // while a short value such as 12.5 returns unchanged.
            sw.WriteOptimized(Convert.ToDecimal(latest_ye_eps));
            sw.WriteOptimized(Convert.ToDecimal(latest_ye_dps));
            sw.WriteOptimized(Convert.ToDecimal(latest_closing_price));
            sw.WriteOptimized(Convert.ToDecimal(current_pe));
            sw.WriteOptimized(Convert.ToDecimal(current_ey));
            sw.WriteOptimized(Convert.ToDecimal(current_dy));
            sw.WriteOptimized(Convert.ToDecimal(year_1_average_forecast_eps));
            sw.WriteOptimized(Convert.ToDecimal(year_1_average_forecast_dps));
            sw.WriteOptimized(Convert.ToDecimal(year_1_consensus_eps));
            sw.WriteOptimized(Convert.ToDecimal(year_1_consensus_dps));
            sw.WriteOptimized(Convert.ToDecimal(year_1_projected_pe));
            sw.WriteOptimized(Convert.ToDecimal(year_1_projected_ey));
            sw.WriteOptimized(Convert.ToDecimal(year_1_projected_dy));
            sw.WriteOptimized(Convert.ToDecimal(year_2_average_forecast_eps));
            sw.WriteOptimized(Convert.ToDecimal(year_2_average_forecast_dps));
            sw.WriteOptimized(Convert.ToDecimal(year_2_consensus_eps));
            sw.WriteOptimized(Convert.ToDecimal(year_2_consensus_dps));
            sw.WriteOptimized(Convert.ToDecimal(year_2_projected_pe));
            sw.WriteOptimized(Convert.ToDecimal(year_2_projected_ey));
            sw.WriteOptimized(Convert.ToDecimal(year_2_projected_dy));
            sw.WriteOptimized(Convert.ToDecimal(year_3_average_forecast_eps));
            sw.WriteOptimized(Convert.ToDecimal(year_3_average_forecast_dps));
            sw.WriteOptimized(Convert.ToDecimal(year_3_consensus_eps));
            sw.WriteOptimized(Convert.ToDecimal(year_3_consensus_dps));
            sw.WriteOptimized(Convert.ToDecimal(year_3_projected_pe));
            sw.WriteOptimized(Convert.ToDecimal(year_3_projected_ey));
            sw.WriteOptimized(Convert.ToDecimal(year_3_projected_dy));
            // Upper-casing here keeps the stored value consistent with the XML path, which also
            // upper-cases consensus. ToUpper uses the current culture, and consensus being null
            // would throw.
            sw.WriteStringDirect(consensus.ToUpper());
            // DateTime cannot be null, so a date never set is written as DateTime.MinValue and
            // comes back as that value.
            sw.WriteOptimized(reporting_date);
            sw.WriteOptimized(ye_date);
            sw.WriteOptimized(updatedDate);

        }

        /// <summary>
        /// Compares field values through ObjectComparer rather than comparing references.
        /// </summary>
        public bool Compare(IFinancial obj)
        {
            // Returns whatever ObjectComparer.CompareObj gives for this record and obj. Nothing
            // here checks beforehand that obj is a BrokerConsensus.
            return ObjectComparer.CompareObj(this, obj);
        }
    }
}

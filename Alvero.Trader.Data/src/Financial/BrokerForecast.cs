/*
 * Holds one broker's forecast for a symbol: a recommendation, earnings-per-share and
 * dividend-per-share figures for three years, and several dates. An instance is filled either from
 * an XML record node, whose child elements are matched by name, or from a binary stream, where
 * Read(SerializationReader) must consume fields in exactly the order Write emits them. XML parsing
 * never sets updatedDate; only the two-argument constructor or a binary read does.
 * BrokerForecastComparer sorts forecasts by reporting date, newest first.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using Alvero.Serialization.Fast;
using Alvero.Trader.Data.Common;

namespace Alvero.Trader.Data.Financial
{
    public class BrokerForecast : IFinancial
    {
        /// <summary>
        /// Unlike the other string fields, symbol has no initializer, so it stays null when the XML
        /// has no non-empty "tic" element.
        /// </summary>
        string symbol;
        string company = string.Empty;
        string broker_alias = string.Empty;
        /// <summary>
        /// DateTime fields without an initializer hold DateTime.MinValue until an XML element or a
        /// binary read sets them.
        /// </summary>
        DateTime update_date;
        string recommendation = string.Empty;
        int year1 = 0;
        double year_1_eps = 0.0;
        double year_2_eps = 0.0;
        double year_3_eps = 0.0;
        double year_1_dps = 0.0;
        double year_2_dps = 0.0;
        double year_3_dps = 0.0;
        DateTime reporting_date;
        DateTime ye_date;
        /// <summary>
        /// Kept apart from update_date: this is the load stamp supplied by the caller, not a value
        /// from the record itself.
        /// </summary>
        DateTime updatedDate;

        // Primary access properties
        public string   Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }
        public string   Company
        {
            get { return company; }
            set { company = value; }
        }
        public string   Broker_alias
        {
            get { return broker_alias; }
            set { broker_alias = value; }
        }
        public DateTime Update_date
        {
            get { return update_date; }
            set { update_date = value; }
        }
        public string   Recommendation
        {
            get { return recommendation; }
            set { recommendation = value; }
        }
        public int      Year1
        {
            get { return year1; }
            set { year1 = value; }
        }
        public double   Year_1_eps
        {
            get { return year_1_eps; }
            set { year_1_eps = value; }
        }
        public double   Year_2_eps
        {
            get { return year_2_eps; }
            set { year_2_eps = value; }
        }
        public double   Year_3_eps
        {
            get { return year_3_eps; }
            set { year_3_eps = value; }
        }
        public double Year_1_dps
        {
            get { return year_1_dps; }
            set { year_1_dps = value; }
        }
        public double Year_2_dps
        {
            get { return year_2_dps; }
            set { year_2_dps = value; }
        }
        public double Year_3_dps
        {
            get { return year_3_dps; }
            set { year_3_dps = value; }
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
        public DateTime UpdatedDate
        {
            get { return updatedDate; }
            set { updatedDate = value; }
        }
        
        public BrokerForecast() { }

        public BrokerForecast(XmlNode xnRec)
        {
            Read(xnRec);
        }

        /// <summary>
        /// The chained constructor parses the XML first, and only then is the stamp applied. Taking
        /// .Date drops the time of day, so any time on the supplied value becomes midnight.
        /// </summary>
        public BrokerForecast(XmlNode xnRec, DateTime UpdateDate) : this(xnRec)
        {
            updatedDate = UpdateDate.Date;
        }

        public void New()
        {
        }

        /// <summary>
        /// Only recognised, non-empty child elements change a field; all others keep their initial
        /// values, and unknown element names are ignored. If an element name repeats, the last
        /// occurrence wins because each case simply overwrites the field.
        /// </summary>
        private void Read(XmlNode xnRec)
        {
            try
            {
                // Same accepted date patterns as BrokerConsensus, but parsed with the invariant culture.
                string[] sAllowedFormats = new string[] { "dd/MM/yyyy", "yyyy/MM/dd", "yyyy/MM/dd hh:mm:ss tt", "yyyy/MM/dd HH:mm:ss" };
                // With the invariant culture, "/" in the patterns matches a literal slash, and
                // "tt" matches "AM" or "PM" only in the 12-hour pattern.
                System.IFormatProvider USFormatter = System.Globalization.CultureInfo.InvariantCulture;

                foreach (XmlNode xnChild in xnRec.ChildNodes)
                {
                    if (!xnChild.InnerText.Equals(""))
                    {
                        switch (xnChild.Name)
                        {
                            case "tic": symbol = xnChild.InnerText;
                                break;
                            case "company": company = xnChild.InnerText;
                                break;
                            case "broker_alias": broker_alias = xnChild.InnerText;
                                break;
                            // A value matching none of the accepted patterns throws
                            // FormatException, which the catch below passes on to the caller.
                            case "update_date": update_date = DateTime.ParseExact(xnChild.InnerText, sAllowedFormats, USFormatter, System.Globalization.DateTimeStyles.AssumeLocal);
                                break;
                            // Uppercasing here and again in Write keeps the stored recommendation
                            // in one case, whichever source filled it.
                            case "recommendation": recommendation = xnChild.InnerText.ToUpper();
                                break;
                            // Int32.Parse rejects decimals such as "2012.0"; that throws to the
                            // caller.
                            case "year1": year1 = Int32.Parse(xnChild.InnerText);
                                break;                                   
                            // Invariant parsing treats "." as the decimal point, so "1.25" becomes
                            // 1.25. A comma counts as a group separator, so "1,25" becomes 125
                            // rather than raising an error.
                            case "year_1_eps": year_1_eps = Convert.ToDouble(xnChild.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "year_2_eps": year_2_eps = Convert.ToDouble(xnChild.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "year_3_eps": year_3_eps = Convert.ToDouble(xnChild.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "year_1_dps": year_1_dps = Convert.ToDouble(xnChild.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "year_2_dps": year_2_dps = Convert.ToDouble(xnChild.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "year_3_dps": year_3_dps = Convert.ToDouble(xnChild.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                                break;
                            case "reporting_date": reporting_date = DateTime.ParseExact(xnChild.InnerText, sAllowedFormats, USFormatter, System.Globalization.DateTimeStyles.AssumeLocal);
                                break;
                            case "ye_date": ye_date = DateTime.ParseExact(xnChild.InnerText, sAllowedFormats, USFormatter, System.Globalization.DateTimeStyles.AssumeLocal);
                                break;
                
                        }
                    }
                }
            }
            catch (Exception e) { Console.WriteLine("System Exception: " + e.Message); throw; }
        }

        /// <summary>
        /// The order and types must match Write field for field; reading one field out of step
        /// shifts every field after it.
        /// </summary>
        public void Read(SerializationReader sr)
        {
            symbol          = sr.ReadStringDirect();
            company         = sr.ReadStringDirect();
            broker_alias    = sr.ReadStringDirect();
            update_date     = sr.ReadOptimizedDateTime(); 
            recommendation  = sr.ReadStringDirect();
            year1           = sr.ReadOptimizedInt32();
            // Money figures are stored as decimal and converted back to double here, so a value
            // that decimal cannot hold exactly comes back as decimal's nearest approximation.
            year_1_eps      = (double)sr.ReadOptimizedDecimal(); 
            year_2_eps      = (double)sr.ReadOptimizedDecimal();
            year_3_eps      = (double)sr.ReadOptimizedDecimal();
            year_1_dps      = (double)sr.ReadOptimizedDecimal();
            year_2_dps      = (double)sr.ReadOptimizedDecimal();
            year_3_dps      = (double)sr.ReadOptimizedDecimal();
            reporting_date  = sr.ReadOptimizedDateTime();
            ye_date         = sr.ReadOptimizedDateTime();
            updatedDate     = sr.ReadOptimizedDateTime();
        }

        /// <summary>
        /// Each double is cast to decimal before writing. That cast throws OverflowException for
        /// NaN, infinities, or magnitudes beyond decimal's range, so a forecast holding such a
        /// value cannot be written.
        /// </summary>
        public void Write(SerializationWriter sw)
        {
            sw.WriteStringDirect(symbol);
            sw.WriteStringDirect(company);
            sw.WriteStringDirect(broker_alias);
            sw.WriteOptimized(update_date);
            // Calling ToUpper throws if recommendation is null, which a binary Read could produce
            // if the stream held a null string.
            sw.WriteStringDirect(recommendation.ToUpper());
            sw.WriteOptimized(year1);
            sw.WriteOptimized((decimal)year_1_eps);
            sw.WriteOptimized((decimal)year_2_eps);
            sw.WriteOptimized((decimal)year_3_eps);
            sw.WriteOptimized((decimal)year_1_dps);
            sw.WriteOptimized((decimal)year_2_dps);
            sw.WriteOptimized((decimal)year_3_dps);
            sw.WriteOptimized(reporting_date);
            sw.WriteOptimized(ye_date);
            sw.WriteOptimized(updatedDate);

        }

        /// <summary>
        /// Equality is decided entirely by ObjectComparer.CompareObj. This method adds no checks of
        /// its own.
        /// </summary>
        public bool Compare(IFinancial obj)
        {
            return ObjectComparer.CompareObj(this, obj);
        }
    }


    public class BrokerForecastComparer : IComparer<BrokerForecast>
    {
        /// <summary>
        /// Swapping the arguments reverses the usual order. For example, if x's reporting date is
        /// later than y's, y.CompareTo(x) is negative, so x sorts first. Passing a null forecast
        /// throws NullReferenceException.
        /// </summary>
        public int Compare(BrokerForecast x, BrokerForecast y) { return(y.Reporting_date.CompareTo(x.Reporting_date)); }
    }
}

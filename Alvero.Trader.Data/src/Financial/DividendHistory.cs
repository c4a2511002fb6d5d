/*
 * Represents one dividend record for a stock, filled either from an XML record or from the binary
 * serializer, and written back in the same binary layout. Read(XmlNode) matches child element
 * names to fields, skips empty elements, parses dates against a fixed format list and rounds
 * amounts to two decimals. Read(SerializationReader) and Write must keep the same field order.
 * Compare delegates to the byte-level ObjectComparer, and DividendHistoryComparer sorts records by
 * dividend number, highest first.
 */
using System; 
using System.Xml; 
using System.Collections.Generic;


using System.Globalization; 
using System.Data.SqlClient;

using Alvero.Serialization.Fast;

using Alvero.Trader.Data.Common;

namespace Alvero.Trader.Data.Financial
{
	public class DividendHistory : IFinancial
	{
        #region Private Attributes

        /// <summary>
        /// DateTime fields that the XML does not supply stay at DateTime.MinValue, the default for
        /// the type.
        /// </summary>
        private DateTime date_stamp;
		private DateTime declaration_date;
		private int declaration_period;
		private double dividend_amount;
		private int dividend_number;
		private DateTime financial_year_end;
		private DateTime last_date_to_register;
		private DateTime last_mod_date;
		private DateTime payment_date;
		private double rev_dividend_share;
		private int settlement_week;

        /// <summary>
        /// Strings start as String.Empty rather than null, so FriendlyLiteral can call Replace even
        /// when the XML had no literal element; setting Literal to null would make it throw.
        /// </summary>
        private string literal = String.Empty;
		private string long_name = String.Empty;
		private string short_name = String.Empty;
		private string symbol = String.Empty;
		private string dividend_sub_type = String.Empty;

        /// <summary>
        /// updatedDate is set only by the two-argument constructor, the setter or the binary
        /// reader; XML parsing never touches it.
        /// </summary>
        private DateTime lastDateToTrade;
        private DateTime updatedDate;

        #endregion

        #region Public Properties

        public DateTime Date_stamp {
            get { return date_stamp; }
            set { date_stamp = value; }
        }

	    public DateTime Declaration_date {
            get { return declaration_date; }
            set { declaration_date = value; }
        }


	    public int Declaration_period {
            get { return declaration_period; }
            set { declaration_period = value; }
        }


	    public double Dividend_amount {
            get { return dividend_amount; }
            set { dividend_amount = value; }
        }

	    public int Dividend_number {
            get { return dividend_number; }
            set { dividend_number = value; }
        }

	    public DateTime Financial_year_end {
            get { return financial_year_end; }
            set { financial_year_end = value; }
        }

	    public DateTime Last_date_to_register {
            get { return last_date_to_register; }
            set { last_date_to_register = value; }
        }

	    public DateTime Last_mod_date {
            get { return last_mod_date; }
            set { last_mod_date = value; }
        }

	    public string Literal {
            get { return literal; }
            set { literal = value; }
        }

	    /// <summary>
	    /// Replaces underscores with spaces and title-cases the result using the current culture,
	    /// so "final_dividend" becomes "Final Dividend".
	    /// </summary>
	    public string FriendlyLiteral {
            get { return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(literal.Replace("_", " ")); }
        }

	    /// <summary>
	    /// CompanyName and Company map to the XML long_name and short_name elements respectively.
	    /// </summary>
	    public string CompanyName {
            get { return long_name; }
            set { long_name = value; }
        }

        public DateTime Payment_date {
            get { return payment_date; }
            set { payment_date = value; }
        }

	    public double Rev_dividend_share {
            get { return rev_dividend_share; }
            set { rev_dividend_share = value; }
        }

	    public int Settlement_week {
            get { return settlement_week; }
            set { settlement_week = value; }
        }

	    public string Company {
            get { return short_name; }
            set { short_name = value; }
        }

	    public string Symbol {
            get { return symbol; }
            set { symbol = value; }
        }

        public string Dividend_sub_type {
            get { return dividend_sub_type; }
            set { dividend_sub_type = value; }
        }


        public DateTime LastDateToTrade {
            get { return lastDateToTrade; }
            set { lastDateToTrade = value; }
        }
        public DateTime UpdatedDate {
            get { return updatedDate; }
            set { updatedDate = value; }
        }

        #endregion

        #region Construction and Destructor

        /// <summary>
        /// Default ctor
        /// </summary>
        public DividendHistory()
		{
		
		}
        
		/// <summary>
		/// Parses straight from XML; because Read rethrows, a malformed date or number propagates
		/// out of the constructor.
		/// </summary>
		public DividendHistory(XmlNode xnRec)
		{
            Read(xnRec);
        }

        /// <summary>
        /// Keeps only the date part of UpdateDate, so an update date carrying a time of 14:30 is
        /// stored at midnight of that day.
        /// </summary>
        public DividendHistory(XmlNode xnRec, DateTime UpdateDate)
            : this(xnRec)
        {
            this.updatedDate = UpdateDate.Date;
        }
        #endregion

        #region Methods

        public void New() { }

        public void Read(XmlNode xnRec)
        {
            // Any parse failure is logged to the console and then rethrown; fields already set
            // from earlier elements keep their new values.
            try {

                // ParseExact accepts text that matches any one of these formats; hh with tt is the
                // 12-hour form and HH the 24-hour form. With the current culture as provider, the
                // '/' and ':' in the formats stand for that culture's date and time separators, so
                // the same text can parse on one machine and fail on another.
                string[] formats = {"dd/MM/yyyy",
                                "yyyy/MM/dd",
                                "yyyy/MM/dd hh:mm:ss tt",
                                "yyyy/MM/dd HH:mm:ss"};
                IFormatProvider culture = DateTimeFormatInfo.CurrentInfo;

                // Elements are handled in document order. An unknown element name is ignored, and
                // an element with empty text leaves the field at its previous value.
                foreach (XmlNode xn in xnRec.ChildNodes) {
                    if (xn.InnerText != "") {
                        switch (xn.Name) {
                            case "date_stamp":
                                #region date_stamp
                                // AssumeLocal marks the parsed value as local time when the text
                                // carries no offset.
                                date_stamp = DateTime.ParseExact(xn.InnerText, formats, culture, DateTimeStyles.AssumeLocal);
                                break;
                                #endregion

                            case "declaration_date":
                                #region declaration_date
                                declaration_date = DateTime.ParseExact(xn.InnerText, formats, culture, DateTimeStyles.AssumeLocal);
                                break;
                                #endregion

                            case "declaration_period":
                                declaration_period = Int32.Parse(xn.InnerText);
                                break;

                            case "dividend_amount":
                                // double.Parse follows the current culture's decimal separator.
                                // Math.Round defaults to rounding half to even, so 0.125 becomes
                                // 0.12, not 0.13.
                                dividend_amount = Math.Round(double.Parse(xn.InnerText), 2);
                                break;

                            case "dividend_number":
                                dividend_number = Int32.Parse(xn.InnerText);
                                break;

                            case "financial_year_end_date":
                                #region financial_year_end_date
                                financial_year_end = DateTime.ParseExact(xn.InnerText, formats, culture, DateTimeStyles.AssumeLocal);
                                break;
                                #endregion

                            case "last_date_to_register":
                                #region last_date_to_register
                                last_date_to_register = DateTime.ParseExact(xn.InnerText, formats, culture, DateTimeStyles.AssumeLocal);
                                break;
                                #endregion

                            case "last_mod_date":
                                #region last_mod_date
                                last_mod_date = DateTime.ParseExact(xn.InnerText, formats, culture, DateTimeStyles.AssumeLocal);
                                break;
                                #endregion

                            case "literal":
                                literal = xn.InnerText;
                                break;

                            case "long_name":
                                long_name = xn.InnerText;
                                break;

                            case "payment_date":
                                #region payment_date
                                payment_date = DateTime.ParseExact(xn.InnerText, formats, culture, DateTimeStyles.AssumeLocal);
                                break;
                                #endregion

                            case "rev_dividend_share":
                                rev_dividend_share = Math.Round(double.Parse(xn.InnerText), 2);
                                break;

                            case "settlement_week":
                                settlement_week = Int32.Parse(xn.InnerText);
                                break;

                            case "short_name":
                                short_name = xn.InnerText;
                                break;

                            // The symbol comes from the tic_code element.
                            case "tic_code":
                                symbol = xn.InnerText;
                                break;
                            
                            case "dividend_sub_type":
                                dividend_sub_type = xn.InnerText;
                                break;

                            // This element name is Pascal case, unlike the others, and the switch
                            // matches names case-sensitively.
                            case "LastDateToTrade" :
                                #region LastDateToTrade
                                lastDateToTrade = DateTime.ParseExact(xn.InnerText, formats, culture, DateTimeStyles.AssumeLocal);
                                break;
                                #endregion
                        }
                    }
                }
            }
            catch(Exception ex) { Console.WriteLine("System Exception: " + ex.Message); throw; }
        }

        /// <summary>
        /// Must read fields in exactly the order Write emits them. Amounts travel as decimal, and
        /// converting a double to decimal keeps at most 15 significant digits, so a round trip can
        /// alter very long fractions.
        /// </summary>
        public void Read(SerializationReader sr)
        {
            date_stamp = sr.ReadOptimizedDateTime();
            declaration_date = sr.ReadOptimizedDateTime();
            declaration_period = sr.ReadOptimizedInt32();
            dividend_amount = (double)(decimal)sr.ReadOptimizedDecimal();
            dividend_number = sr.ReadOptimizedInt32();
            financial_year_end = sr.ReadOptimizedDateTime();
            last_date_to_register = sr.ReadOptimizedDateTime();
            last_mod_date = sr.ReadOptimizedDateTime();
            literal = sr.ReadStringDirect();
            long_name = sr.ReadStringDirect();
            payment_date = sr.ReadOptimizedDateTime();
            rev_dividend_share = (double)(decimal)sr.ReadOptimizedDecimal();
            settlement_week = sr.ReadOptimizedInt32();
            short_name = sr.ReadStringDirect();
            symbol = sr.ReadStringDirect();
            dividend_sub_type = sr.ReadStringDirect();
            lastDateToTrade = sr.ReadOptimizedDateTime();
            // updatedDate is the last field in the binary layout.
            updatedDate = sr.ReadOptimizedDateTime();
        }

        /// <summary>
        /// The field order here defines the binary layout shared with Read and with
        /// ObjectComparer's byte comparison, so adding or reordering a field means changing both
        /// methods together.
        /// </summary>
        public void Write(SerializationWriter sw)
        {
            sw.WriteOptimized(date_stamp);
            sw.WriteOptimized(declaration_date);
            sw.WriteOptimized(declaration_period);
            sw.WriteOptimized((decimal)dividend_amount);
            sw.WriteOptimized(dividend_number);
            sw.WriteOptimized(financial_year_end);
            sw.WriteOptimized(last_date_to_register);
            sw.WriteOptimized(last_mod_date);
            sw.WriteStringDirect(literal);
            sw.WriteStringDirect(long_name);
            sw.WriteOptimized(payment_date);
            sw.WriteOptimized((decimal)rev_dividend_share);
            sw.WriteOptimized(settlement_week);
            sw.WriteStringDirect(short_name);
            sw.WriteStringDirect(symbol);
            sw.WriteStringDirect(dividend_sub_type);
            sw.WriteOptimized(lastDateToTrade);
            sw.WriteOptimized(updatedDate);
        }

        /// <summary>
        /// Compares byte images; before comparing, obj's UpdatedDate is overwritten with this
        /// record's.
        /// </summary>
        public bool Compare(IFinancial obj)
        {
            return ObjectComparer.CompareObj(this,obj);
        }
        #endregion
    }

    #region DividendHistoryComparer
    /// <summary>
    /// Comparer class used for comparing the dividend number within the dividend history collection class
    /// in order to sort thedividend history collection at the stock level. The collection is a
    /// parameter as a generic.
    /// </summary>

    public class DividendHistoryComparer : IComparer<DividendHistory>
    {
       #region Public Methods
       /// <summary>
       /// The arguments are swapped (y against x) so that sorting gives descending dividend
       /// numbers: 3, 7, 5 sort as 7, 5, 3. A null argument throws.
       /// </summary>
       public int Compare(DividendHistory x, DividendHistory y)
       {
            return (y.Dividend_number.CompareTo(x.Dividend_number));
       }
       #endregion
    }
    #endregion
}

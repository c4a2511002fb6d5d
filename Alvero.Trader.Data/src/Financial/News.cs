/*
 * Represents a news article for a symbol, built from an XML record, from constructor arguments or
 * from the binary serializer. Read(XmlNode) maps child element names to fields and assembles the
 * timestamp from two separate elements. Write and Read(SerializationReader) share one field order.
 * Unlike DividendHistory, the XML reader swallows exceptions after logging them.
 */
using System;
using System.Globalization;
using System.Xml;

using Alvero.Serialization.Fast;

using Alvero.Trader.Data.Common;

namespace Alvero.Trader.Data.Financial
{
    public class News : IFinancial
    {
        #region Private Attributes

        private string symbol;
        private string header;
        private string articleData;
        private string source;
        /// <summary>
        /// Only articlesID starts empty; the other strings stay null until they are assigned.
        /// </summary>
        private string articlesID = string.Empty;
        private DateTime dateStamp;

        /// <summary>
        /// Holds the DateStamp text until the TimeStamp element arrives, because the date and time
        /// come in separate elements and are parsed together.
        /// </summary>
        private string tmpdatestamp; // see Read method for justification
        private DateTime updatedDate;
        #endregion

        #region Public Properties

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        public string Header
        {
            get { return header; }
            set { header = value; }
        }

        public string ArticleData 
        { 
            get { return articleData; } 
            set { articleData = value; } 
        }

        public string Source
        {
            get { return source; }
            set { source = value; }
        }

        public string ArticlesID 
        { 
            get { return articlesID; }
            set { articlesID = value; } 
        }

        public DateTime DateStamp
        {
            get { return dateStamp; }
            set { dateStamp = value; }
        }

        public DateTime UpdatedDate
        {
            get { return updatedDate; }
            set { updatedDate = value; }
        }

        #endregion

        #region Construction and Destructor

        public News()
        {

        }

        /// <summary>
        /// symbol, source and articlesID are left at their initial values here.
        /// </summary>
        public News( string header, string articledata, DateTime datestamp ) {
            this.header = header;
            this.articleData = articledata;
            this.dateStamp = datestamp;
        }

        public News(XmlNode xnRec)
        {
            Read(xnRec);
        }

        public News(XmlNode xnRec, DateTime UpdateDate) : this(xnRec)
        {
            // Keeps only the date part of the given update date.
            this.updatedDate = UpdateDate.Date;
        }

        #endregion

        #region Public Methods

        public void New() { }

        
        public void Read(XmlNode xnRec)
        {
            // Any exception is written to the console and not rethrown, so a bad record yields a
            // partly filled object.
            try {
                // Uses the invariant culture, so the separators are fixed, unlike in
                // DividendHistory. Only the two formats that include a time can match the joined
                // date and time text.
                string[] formats = {"dd/MM/yyyy",
                                "yyyy/MM/dd",
                                "dd/MM/yyyy HH:mm:ss",
                                "yyyy/MM/dd HH:mm:ss"};
                IFormatProvider culture = CultureInfo.InvariantCulture;
                // Order matters: DateStamp must come before TimeStamp. If TimeStamp comes first,
                // tmpdatestamp is null, the joined text is just a space and the time, no format
                // matches, and the exception is caught.
                foreach ( XmlNode xn in xnRec.ChildNodes ) {
                    if ( xn.InnerText != "" ) {
                        switch ( xn.Name ) {
                            case "Ticker":
                                symbol = xn.InnerText;
                                break;

                            case "Header":
                                header = xn.InnerText;
                                break;

                            case "ArticleData":
                                articleData = xn.InnerText;
                                break;

                            case "Source":
                                source = xn.InnerText;
                                break;

                            case "articlesID":
                                articlesID = xn.InnerText;
                                break;                            

                            case "DateStamp":
                                tmpdatestamp = xn.InnerText;
                                break;

                            case "TimeStamp":
                                #region TimeStamp
                                // A DateStamp in dd/MM/yyyy form joined with a TimeStamp such as
                                // 14:30:00 matches the third format, "dd/MM/yyyy HH:mm:ss".
                                dateStamp = DateTime.ParseExact(tmpdatestamp + " " + xn.InnerText, formats, culture, DateTimeStyles.AssumeLocal);
                                break;
                                #endregion
                        }
                    }
                }
            }
            catch (Exception ex) { Console.WriteLine("System Exception: " + ex.Message); }
        }


        /// <summary>
        /// Reads in the order Write emits: five strings, then dateStamp, then updatedDate.
        /// </summary>
        public void Read(SerializationReader sr)
        {
            symbol = sr.ReadStringDirect();
            header = sr.ReadStringDirect();
            articleData = sr.ReadStringDirect();
            source = sr.ReadStringDirect();
            articlesID = sr.ReadStringDirect();
            dateStamp = sr.ReadOptimizedDateTime();
            updatedDate = sr.ReadOptimizedDateTime();
        }

        public void Write(SerializationWriter sw)
        {
            sw.WriteStringDirect(symbol);
            sw.WriteStringDirect(header);
            sw.WriteStringDirect(articleData);
            sw.WriteStringDirect(source);
            sw.WriteStringDirect(articlesID);
            sw.WriteOptimized(dateStamp);
            sw.WriteOptimized(updatedDate);

        }

        public bool Compare(IFinancial obj)
        {
            return ObjectComparer.CompareObj(this, obj);
        }

        #endregion
    }
}

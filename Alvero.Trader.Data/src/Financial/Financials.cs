/*
 * Represents one company's financial year, holding identity fields and a list of
 * FinancialStatement objects that is sorted every time it is read through the property. Write
 * emits the scalar fields, then a statement count and each statement, then the update date. Read
 * consumes them in that same order, so the two must change together. Compare delegates to the
 * byte-level ObjectComparer.
 */
using System;
using System.Collections.Generic;

using Alvero.Serialization.Fast;

using Alvero.Trader.Data.Common;

namespace Alvero.Trader.Data.Financial
{
    public class Financials : IFinancial
    {
        #region Private Attributes

        private string symbol;
        private string companyShortName;
        private string companyFullName;
        private int financialYear;
        /// <summary>
        /// currency starts empty, and the Currency getter maps null to empty, so Write, which goes
        /// through the getter, never passes null for it.
        /// </summary>
        private string currency = "";
        private int yearEndMonth;
        private int monthsCovered;

        private DateTime updatedDate;

        /// <summary>
        /// The list is created with the object, so the getter can sort it even on a new instance;
        /// the setter accepts null, which would make the getter throw.
        /// </summary>
        private List<FinancialStatement> financialStatements = new List<FinancialStatement>();

        #endregion

        #region Public Properties

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        public string CompanyShortName
        {
            get { return companyShortName; }
            set { companyShortName = value; }
        }

        public string CompanyFullName
        {
            get { return companyFullName; }
            set { companyFullName = value; }
        }

        public int FinancialYear
        {
            get { return financialYear; }
            set { financialYear = value; }
        }

        public string Currency
        {
            get { return (currency == null ? string.Empty : currency); }
            set { currency = value; }
        }

        public int YearEndMonth
        {
            get { return yearEndMonth; }
            set { yearEndMonth = value; }
        }

        public int MonthsCovered
        {
            get { return monthsCovered; }
            set { monthsCovered = value; }
        }

        /// <summary>
        /// Joins symbol and year with no separator, so symbol "ABC" and year 21 give "ABC21".
        /// </summary>
        public string StatementID
        {
            get { return symbol + financialYear.ToString(); }
        }

        public List<FinancialStatement> FinancialStatements {
            get {
                // Sorts in place on every read using the default comparer, which needs
                // FinancialStatement to be comparable once there are two or more items. Callers
                // get the live list, not a copy.
                financialStatements.Sort();
                return financialStatements;
            }
            set { financialStatements = value; }
        }

        public DateTime UpdatedDate
        {
            get { return updatedDate; }
            set { updatedDate = value; }
        }

        #endregion

        #region Construction and Destructor

        public Financials()
        {
            
        }

        public Financials(DateTime updatedDate) : this()
        {
            this.updatedDate = updatedDate;
        }

        public Financials(string companyShortName, string companyFullName, string symbol, int financialYear, string currency, int yearEndMonth, int monthsCovered, string code, string description)
        {
            try {
                this.companyShortName = companyShortName;
                this.companyFullName = companyFullName;
                this.symbol = symbol;
                this.financialYear = financialYear;
                this.currency = currency;
                this.yearEndMonth = yearEndMonth;
                this.monthsCovered = monthsCovered;
            }
            catch (Exception ex) { Console.WriteLine("System Exception: " + ex.Message); }
        }
        #endregion

        #region Public Methods
        public override string ToString()
        {
            return this.Symbol + "[" + this.FinancialYear.ToString() + "]";
        }

        public void New() { }

        public void Read(SerializationReader sr)
        {
            symbol = sr.ReadStringDirect();
            companyShortName = sr.ReadStringDirect();
            companyFullName = sr.ReadStringDirect();
            financialYear = sr.ReadOptimizedInt32();
            currency = sr.ReadStringDirect();
            yearEndMonth = sr.ReadOptimizedInt32();
            monthsCovered = sr.ReadOptimizedInt32();
            
            // Statements are appended through the property, which sorts the existing list first.
            // Reading into an object that already holds statements adds to them rather than
            // replacing them.
            int count = sr.ReadOptimizedInt32();
            for (int i = 0; i < count; i++)
            {
                FinancialStatement fs = new FinancialStatement();
                fs.Read(sr);
                this.FinancialStatements.Add(fs);
            }
            updatedDate = sr.ReadOptimizedDateTime();
        }

        public void Write(SerializationWriter sw)
        {
            sw.WriteStringDirect(symbol);
            sw.WriteStringDirect(companyShortName);
            sw.WriteStringDirect(companyFullName);
            sw.WriteOptimized(financialYear);
            sw.WriteStringDirect(this.Currency);
            sw.WriteOptimized(yearEndMonth);
            sw.WriteOptimized(monthsCovered);
            
            // A null list is written as a count of zero, so reading it back into a fresh object
            // gives an empty list.
            if (financialStatements == null)
            {
                sw.WriteOptimized(0);
            }
            else
            {
                // Both the count and the loop go through the property, so statements are written
                // in sorted order.
                sw.WriteOptimized(FinancialStatements.Count);
                foreach (FinancialStatement fs in FinancialStatements)
                {
                    fs.Write(sw);
                }
            }

            sw.WriteOptimized(updatedDate);
        }

        public bool Compare(IFinancial obj)
        {
            return ObjectComparer.CompareObj(this, obj);
        }

        #endregion
    }
}

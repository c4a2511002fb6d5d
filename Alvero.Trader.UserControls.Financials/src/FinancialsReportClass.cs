/*
 * Holds one row of financial report data: a company's identity, the fiscal period the figures
 * cover, the labels of one line item and its numeric amount. Each value sits in a private field
 * behind a plain get/set property with no validation. Callers can fill an instance field by field
 * after the parameterless constructor, or all at once through the twelve-argument constructor.
 */
using System;
using DevExpress.XtraReports.UI;

namespace Alvero.Trader.UserControls.Financials
{
    public class FinancialsReportClass
    {
        /// <summary>
        /// Company identity values; none is checked for null or empty, so a row may carry null
        /// strings.
        /// </summary>
        private string symbol;
        private string companyShortName;
        private string companyFullName;
        /// <summary>
        /// Period values are stored as given with no range check, so a yearEndMonth outside 1 to 12
        /// or a monthsCovered of zero is accepted unchanged.
        /// </summary>
        private int financialYear;
        private string currency;
        private int yearEndMonth;
        private int monthsCovered;
        /// <summary>
        /// Line-item labels are independent strings, and nothing ties a code to its description,
        /// lineItem or shortName.
        /// </summary>
        private string code;
        private string description;
        private string lineItem;
        private string shortName;
        /// <summary>
        /// The reported amount; as a double it can also hold NaN or infinity, since nothing filters
        /// them.
        /// </summary>
        private double financialData;

        /// <summary>
        /// Every property reads and writes its backing field directly, so a value set after
        /// construction silently replaces the constructor's value.
        /// </summary>
        public string Symbol
        {
            get
            {
                return symbol;
            }
            set
            {
                symbol = value;
            }
        }

        public string CompanyShortName
        {
            get
            {
                return companyShortName;
            }
            set
            {
                companyShortName = value;
            }
        }

        public string CompanyFullName
        {
            get
            {
                return companyFullName;
            }
            set
            {
                companyFullName = value;
            }
        }

        public int FinancialYear
        {
            get
            {
                return financialYear;
            }
            set
            {
                financialYear = value;
            }
        }

        public string Currency
        {
            get
            {
                return currency;
            }
            set
            {
                currency = value;
            }
        }

        public int YearEndMonth
        {
            get
            {
                return yearEndMonth;
            }
            set
            {
                yearEndMonth = value;
            }
        }

        public int MonthsCovered
        {
            get
            {
                return monthsCovered;
            }
            set
            {
                monthsCovered = value;
            }
        }

        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        public string LineItem
        {
            get
            {
                return lineItem;
            }
            set
            {
                lineItem = value;
            }
        }

        public string ShortName
        {
            get
            {
                return shortName;
            }
            set
            {
                shortName = value;
            }
        }

        public double FinancialData
        {
            get
            {
                return financialData;
            }
            set
            {
                financialData = value;
            }
        }

        /// <summary>
        /// Leaves every string null and every number zero until the properties are set.
        /// </summary>
        public FinancialsReportClass()
        {
        }

        /// <summary>
        /// Parameters follow the field declaration order; swapping two of the same type, such as
        /// yearEndMonth and monthsCovered, still compiles and stores them in the wrong fields.
        /// </summary>
        public FinancialsReportClass(string symbol, string companyShortName, string companyFullName, int financialYear, string currency, int yearEndMonth, int monthsCovered, string code, string description, string lineItem, string shortName, double financialData)
        {
            try
            {
                this.symbol = symbol;
                this.companyShortName = companyShortName;
                this.companyFullName = companyFullName;
                this.financialYear = financialYear;
                this.currency = currency;
                this.yearEndMonth = yearEndMonth;
                this.monthsCovered = monthsCovered;
                this.code = code;
                this.description = description;
                this.lineItem = lineItem;
                this.shortName = shortName;
                this.financialData = financialData;
            }
            catch (Exception ex)
            {
                // The exception is only written to the console and not rethrown, so the caller
                // still receives an instance holding whatever fields were assigned before it.
                Console.WriteLine("System Exception: " + ex.Message);
            }
        }
    }
}

/*
 * Holds one line of a financial statement (an identifier, a name, a short name and a numeric
 * value), with binary Read and Write in matching order and ordering by line name.
 */
using System;

using Alvero.Serialization.Fast;

namespace Alvero.Trader.Data.Financial
{
    public class StatementLineItem : IComparable
    {
        

        #region Private Attributes

        private string lineId;
        private string lineItem;
        private string shortName;

        private double financialData;

        #endregion
        
        #region Public Properties

        public string LineId
        {
            get { return lineId; }
            set { lineId = value; }
        }

        public string LineItem
        {
            get { return lineItem; }
            set { lineItem = value; }
        }

        public string ShortName 
        { 
            get { return shortName;  } 
            set { shortName = value; } 
        }

        public double FinancialData
        {
            get { return financialData; }
            set { financialData = value; }
        }

        
        #endregion

        #region Construction and Destructor

        public StatementLineItem()
        {
            
        }

        public StatementLineItem(string symbol, string financialYear, string code, string lineItem, string shortName, double financialData)
        {
            // The id is a plain concatenation of symbol, year and code, so "ABC", "21" and "R1"
            // give "ABC21R1".
            this.lineId = symbol + financialYear + code;
            this.lineItem = lineItem;
            this.shortName = shortName;

            this.financialData = financialData;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Override the ToString() method for debugging purposes
        /// </summary>
        public override string ToString()
        {
            return this.lineId + "[" + shortName + "](" + financialData.ToString() + ")";
        }

        public void Read(SerializationReader sr)
        {
            lineId = sr.ReadStringDirect();
            lineItem = sr.ReadStringDirect();
            shortName = sr.ReadStringDirect();
            // The value travels as decimal, matching Write; converting a double to decimal keeps
            // at most 15 significant digits.
            financialData = (double)(decimal)sr.ReadOptimizedDecimal();
        }

        public void Write(SerializationWriter sw)
        {
            sw.WriteStringDirect(lineId);
            sw.WriteStringDirect(lineItem);
            sw.WriteStringDirect(shortName);
            sw.WriteOptimized((decimal)financialData);
        }

        /// <summary>
        /// Orders by LineItem using culture-sensitive string comparison. A null or
        /// non-StatementLineItem argument leaves item null and throws, as does a null LineItem on
        /// this object.
        /// </summary>
        public int CompareTo(object obj)
        {
            StatementLineItem item = obj as StatementLineItem;
            return this.LineItem.CompareTo(item.LineItem);
        }

        #endregion
    } 
}

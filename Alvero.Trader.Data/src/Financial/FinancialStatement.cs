/*
 * Holds one financial statement's identity and its line items, and stores them through
 * SerializationReader and SerializationWriter in a fixed order. Read and Write mirror each other:
 * three strings, then a count, then each StatementLineItem. Read drops any item whose LineId and
 * LineItem both match one already held. Statements order among themselves by Code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alvero.Serialization.Fast;

namespace Alvero.Trader.Data.Financial
{
    public class FinancialStatement : IComparable
    {
        private string statementId;
        private string code;
        private string description;
        public string StatementId { get { return this.statementId; } set { this.statementId = value; } }
        public string Code { get { return this.code; } set { this.code = value; } }
        public string Description { get { return this.description; } set { this.description = value; } }
        /// <summary>
        /// Plain concatenation, so a statementId of "ABC2020" and a code of "IS" give "ABC2020IS".
        /// </summary>
        public string LineID { get { return this.statementId + this.code; } }
        private List<StatementLineItem> lineItems = new List<StatementLineItem>();

        #region "Constructors"
        public FinancialStatement() { }
        public FinancialStatement(string symbol, string financialYear, string code, string description)
        {
            // Symbol and financial year are joined with no separator.
            this.statementId = symbol + financialYear;
            this.code = code;
            this.description = description;
        }
        #endregion
        public override string ToString()
        {
            return this.statementId + "[" + this.description + "](" + this.LineItems.Count.ToString() + ")";
        }
        #region "File Read and Write"
        public void Read(SerializationReader sr)
        {
            this.statementId = sr.ReadStringDirect();
            this.code = sr.ReadStringDirect();
            this.description = sr.ReadStringDirect();
            int lineCount = sr.ReadOptimizedInt32();
            for (int r = 0; r < lineCount; r++)
            {
                StatementLineItem sli = new StatementLineItem();
                sli.Read(sr);
                // The duplicate check scans every item kept so far, so reading n items can take
                // about n²/2 comparisons.
                if (!this.CheckForDuplicateLineItem(sli))
                    this.LineItems.Add(sli);
            }
        }

        private bool CheckForDuplicateLineItem(StatementLineItem sli)
        {
            foreach(StatementLineItem exsli in this.lineItems)
            {
                if(exsli.LineId == sli.LineId && exsli.LineItem == sli.LineItem)
                {
                    return true;
                }
            }
            return false;
        }

        public void Write(SerializationWriter sw)
        {
            sw.WriteStringDirect(this.statementId);
            sw.WriteStringDirect(this.code);
            sw.WriteStringDirect(this.description);
            // Read uses this count to know how many items follow, so it must be written before the
            // items.
            sw.WriteOptimized(this.LineItems.Count);
            foreach (StatementLineItem sli in this.LineItems)
            {
                sli.Write(sw);
            }
        }
        #endregion

        /// <summary>
        /// Each get sorts the stored list in place, so Write, ToString and callers see sorted
        /// items, and a list assigned through set is sorted on the next get.
        /// </summary>
        public List<StatementLineItem> LineItems { get { this.lineItems.Sort(); return this.lineItems; } set { this.lineItems = value; } }

        #region IComparable Members

        /// <summary>
        /// Only Code is compared, so statements with equal codes compare as 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            FinancialStatement fs = obj as FinancialStatement;
            return this.Code.CompareTo(fs.Code);
        }

        #endregion
    }
}

/*
 * Keeps a series of portfolio values with one row per distinct DateTime, each holding a Value and
 * an optional Description. Date is the primary key, so both Update overloads find an existing row
 * with Rows.Find and either add a new row or change the one found. The two overloads differ in
 * whether a repeated date adds to the stored value or replaces it.
 */
using System;
using System.Data;

namespace Alvero.Trader.Data.Portfolios
{
    public class PortfolioValueTable : DataTable
    {
        public PortfolioValueTable()
        {
            this.TableName = "HoldingsTable";
            this.AddColumns();
        }

        private void AddColumns()
        {
            this.BeginInit();
            this.AddColumn("Date", System.Type.GetType("System.DateTime"));
            this.AddColumn("Value", System.Type.GetType("System.Double"));
            this.AddColumn("Description", System.Type.GetType("System.String"));
            // Making Date the primary key is what lets Rows.Find(date) work in both Update
            // overloads. It also makes Rows.Add throw ConstraintException on a second row with the
            // same date.
            DataColumn[] pk = {Columns["Date"]};
            this.PrimaryKey = pk;
            this.EndInit();
        }

        private DataColumn AddColumn(string name, Type type)
        {
            DataColumn column = new DataColumn(name, type);
            column.Caption = name;
            column.ReadOnly = false;
            column.AllowDBNull = true;
            this.Columns.Add(column);
            return column;
        }

        /// <summary>
        /// Accumulates on a repeated date: it adds to Value and appends the description after a
        /// \n\r separator. For example, Update(d, 100, "a") then Update(d, 50, "b") leaves one row
        /// with Value 150 and Description "a\n\rb".
        /// </summary>
        public void Update(DateTime date, double value, string desc)
        {
            // The row is looked up by its Date key, so the match is exact.
            DataRow found = Rows.Find(date) ;
            // Wraps the single found row in an array so that the branch below is a plain
            // empty-or-one test.
            DataRow[] rows = found == null ? new DataRow[0] : new DataRow[] { found } ;

            if (rows.Length == 0)
            {
                DataRow row = NewRow() ;
                row.BeginEdit();
                row["Date"] = date;
                row["Value"] = value;
                row["Description"] = desc ;
                row.EndEdit();
                this.Rows.Add(row);
            }
            else
            {
                rows[0].BeginEdit() ;
                rows[0]["Value"] = (double)rows[0]["Value"] + value ;
                rows[0]["Description"] = rows[0]["Description"].ToString() + "\n\r" + desc ;
                rows[0].EndEdit() ;
            }
        }

        /// <summary>
        /// Replaces rather than adds: a repeated date overwrites Value, and Description keeps
        /// whatever it held, or stays DBNull for a row first created here.
        /// </summary>
        public void Update(DateTime date, double value)
        {
            DataRow row = Rows.Find(date) ;
            bool adding = false;
            if (row == null)
            {
                row = this.NewRow() ;
                adding = true;
            }
            row.BeginEdit() ;
            row["Date"] = date;
            row["Value"] = value;
            row.EndEdit() ;
            // The new row is added only after its Date is set, so the key is present when the
            // table checks its primary-key constraint.
            if (adding)
            {
                this.Rows.Add(row);
            }
        }
    }
}

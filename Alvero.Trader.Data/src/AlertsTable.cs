/*
 * Gives alerts a DataTable form with one nullable column per Alert field, so they can be shown and
 * filtered as rows. Rows are added from Alert objects, and later price updates find rows by symbol
 * or by id through a quoted filter string and overwrite their cells in place. Each value placed
 * inside those filters goes through EscapeFilterValue first.
 */
using System;
using System.Data;
namespace Alvero.Trader.Data
{

    public class AlertsTable : DataTable
    {
        #region Constructors
        public AlertsTable()
        {
            TableName = "AlertsTable";
            this.AddColumns();
        }
        #endregion
        #region AddColumns
        /// <summary>
        /// Adds the columns.
        /// </summary>
        private void AddColumns()
        {
            // BeginInit and EndInit bracket the column additions; other methods address cells by
            // column name, so the order here only sets the order in which columns are displayed.
            this.BeginInit();

            this.AddColumn("Id", Type.GetType("System.String"));
            this.AddColumn("Instrument", Type.GetType("System.String"));
            this.AddColumn("Symbol", Type.GetType("System.String"));
            this.AddColumn("Sector", Type.GetType("System.String"));
            this.AddColumn("Current Value", Type.GetType("System.Double"));
            this.AddColumn("Condition", Type.GetType("System.Int32"));
            this.AddColumn("Condition Value", Type.GetType("System.Double"));
            this.AddColumn("Triggered", Type.GetType("System.Boolean"));
            this.AddColumn("Triggered Date", Type.GetType("System.DateTime"));
            this.AddColumn("Triggered Time", Type.GetType("System.TimeSpan"));
            this.EndInit();
        }
        #endregion


        #region AddColumn
        /// <summary>
        /// Adds the column.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        private DataColumn AddColumn(string name, Type type)
        {
            DataColumn col = new DataColumn(name, type);
            col.Caption = name;
            col.ReadOnly = false;
            // Every column accepts DBNull and is writable, because the Update methods rewrite
            // cells after the row is already in the table.
            col.AllowDBNull = true;
            this.Columns.Add(col);
            return col;
        }
        #endregion

        private static string EscapeFilterValue(string value)
        {
            // Doubles each single quote so the value stays inside the quoted filter literal, e.g.
            // A'B becomes A''B; null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds a new row from the alert's values and appends it; cells are set by column name,
        /// so the Alert field order does not have to match the column order.
        /// </summary>
        public void Update(Alert obj)
        {
            DataRow row = null;

            bool addRow = false;
            if (row == null)
            {
                row = NewRow();
                addRow = true;
            }


            row.BeginEdit();
            row["Id"] = obj.Id;
            row["Instrument"] = obj.Instrument;
            row["Symbol"] = obj.Symbol;
            row["Sector"] = obj.Sector;
            row["Condition"] = obj.Condition;
            row["Current Value"] = obj.CurrentValue;
            row["Condition Value"] = obj.ConditionValue;
            row["Triggered"] = obj.Triggered;
            row["Triggered Date"] = obj.DateTriggered;
            row["Triggered Time"] = obj.TimeTriggered;
            row.EndEdit();


            if (addRow)
            {
                Rows.Add(row);
            }
        }

        public void Update(FullQuote quote)
        {
            // Matches on the quote's instrument symbol and refreshes Current Value on every alert
            // for that symbol, leaving the trigger columns untouched.
            DataRow[] rows = Select("Symbol='" + EscapeFilterValue(quote.Instrument.Symbol) + "'");
            //rows == 0 when no alerts available
            if (rows.Length == 0)
                return;

            foreach (DataRow row in rows)
            {
                row.BeginEdit();
                row["Current Value"] = quote.LastTrade.Price;
                row.EndEdit();
            }
        }
        public void Update(string id, FullQuote quote)
        {
            // Marks the alert with this id as triggered, storing the last trade price and
            // splitting the trade timestamp: a trade at 14:30:05 stores that day at midnight as
            // Triggered Date and 14:30:05 as Triggered Time.
            DataRow[] rows = Select("ID='" + EscapeFilterValue(id) + "' ");
            if (rows.Length == 0)
                return;
            foreach (DataRow r in rows)
            {

                r.BeginEdit();
                r["Current Value"] = quote.LastTrade.Price;
                r["Triggered"] = 1;
                r["Triggered Date"] = quote.LastTrade.DateTime.Date;
                r["Triggered Time"] = quote.LastTrade.DateTime.TimeOfDay;
                r.EndEdit();

            }
        }
    }
}

/*
 * Keeps a grid table of execution reports that is updated in place by report id. Update inserts a
 * row for an unseen ExecID or overwrites every column of the existing one, and Delete or
 * DeleteByID removes it. All three take the same private lock, so they do not interleave.
 */
using System;
using System.Data;

namespace Alvero.Trader.Data
{
    /// <summary>
    /// The deals (execution reports) grid table, one row per report keyed by "Report ID". "ID"
    /// holds the client order id of the report's order and "Account" its account, the columns
    /// the order and account datasets relate on.
    /// </summary>
    public class ExecutionReportsTable : DataTable
    {
        private object dummy = new object();

        public ExecutionReportsTable()
        {
            TableName = "ExecutionReportsTable";
            AddColumns();
        }

        public void Update(ExecutionReport obj)
        {
            lock (dummy)
            {
                // Rows.Find works through the "Report ID" primary key set in AddColumns.
                DataRow row = Rows.Find(obj.ExecID);
                bool newDataRow = row == null;
                if (newDataRow)
                {
                    row = NewRow();
                }

                // All seventeen columns are set between BeginEdit and EndEdit, so the row's edit
                // is committed once at EndEdit rather than column by column.
                row.BeginEdit();
                // Writing the key on an existing row changes nothing, because it is the value Find
                // matched.
                row["Report ID"] = obj.ExecID;
                row["ID"] = obj.ClientOrderID;
                row["Order ID"] = obj.OrderID;
                row["Account"] = obj.Account;
                row["Exchange"] = obj.Exchange;
                row["Symbol"] = obj.Symbol;
                row["Name"] = obj.SymbolName;
                row["Side"] = obj.Side;
                row["Price"] = obj.LastPrice;
                row["Qty"] = obj.LastQty;
                row["Order Price"] = obj.OrderPrice;
                row["Order Qty"] = obj.OrderQty;
                row["Status"] = obj.Status;
                row["Time"] = obj.TransactTime;
                row["Broker"] = obj.Broker;
                row["Trader"] = obj.Trader;
                row["Capacity"] = obj.Capacity;
                row.EndEdit();

                // Only new rows are added; an existing row already belongs to the table and adding
                // it again would throw.
                if (newDataRow)
                {
                    Rows.Add(row);
                }
            }
        }

        public void Delete(ExecutionReport obj)
        {
            DeleteByID(obj.ExecID);
        }

        public void DeleteByID(string reportId)
        {
            lock (dummy)
            {
                // An unknown report id finds no row and is ignored.
                DataRow row = Rows.Find(reportId);
                if (row != null)
                {
                    Rows.Remove(row);
                }
            }
        }

        private void AddColumns()
        {
            BeginInit();
            AddColumn("Report ID", typeof(string));
            AddColumn("ID", typeof(string));
            AddColumn("Order ID", typeof(string));
            AddColumn("Account", typeof(string));
            AddColumn("Exchange", typeof(string));
            AddColumn("Symbol", typeof(string));
            AddColumn("Name", typeof(string));
            AddColumn("Side", typeof(string));
            AddColumn("Price", typeof(double));
            AddColumn("Qty", typeof(int));
            AddColumn("Order Price", typeof(double));
            AddColumn("Order Qty", typeof(int));
            AddColumn("Status", typeof(string));
            AddColumn("Time", typeof(DateTime));
            AddColumn("Broker", typeof(string));
            AddColumn("Trader", typeof(string));
            AddColumn("Capacity", typeof(string));
            // The key rejects two rows with the same report id, which Update avoids by looking the
            // id up first.
            PrimaryKey = new[] { Columns["Report ID"] };
            EndInit();
        }

        private void AddColumn(string name, Type type)
        {
            DataColumn column = new DataColumn(name, type);
            column.Caption = name;
            column.AllowDBNull = true;
            Columns.Add(column);
        }
    }
}

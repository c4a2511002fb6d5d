/*
 * Lists portfolio transactions as table rows, with one row added per Update call. Each row carries
 * the date, transaction and instrument type, instrument, quantity, price, debit, credit and
 * identifiers. Update copies each field of a PortfolioTransaction straight into a new row.
 */
using System;
using System.Data;

namespace Alvero.Trader.Data.Portfolios
{
	public class TransactionTable : DataTable
	{
		#region PortfolioTransactionTable()
		public TransactionTable()
		{
			// set the name of the table!!!
			this.TableName	= "TransactionTable";
			
			// add our columns to the table...
			AddColumns();
		}
		#endregion

		#region private void AddColumns()
		private void AddColumns()
		{
			// BeginInit and EndInit bracket the column setup so the table is initialized as one
			// batch.
			BeginInit();

			AddColumn("Date", System.Type.GetType("System.DateTime"));
            AddColumn("Transaction", System.Type.GetType("System.String"));
            AddColumn("Type", System.Type.GetType("System.String"));
            AddColumn("Instrument", System.Type.GetType("System.String"));
            AddColumn("Description", System.Type.GetType("System.String"));
            AddColumn("Quantity", System.Type.GetType("System.Double"));
		    AddColumn("Price", System.Type.GetType("System.Double"));
		    AddColumn("Debit", System.Type.GetType("System.Double"));
		    AddColumn("Credit", System.Type.GetType("System.Double"));
		    AddColumn("Balance", System.Type.GetType("System.Double"));
            AddColumn("PortfolioID", System.Type.GetType("System.String"));
            AddColumn("TransactionID", System.Type.GetType("System.String"));
            AddColumn("TransactionReff", System.Type.GetType("System.String"));
            AddColumn("Symbol", System.Type.GetType("System.String"));

            EndInit();
		}
		#endregion
		
		#region private DataColumn AddColumn(string name)
		/// <summary>
		/// Every column is writable and nullable, so a row may leave any column DBNull.
		/// </summary>
		private DataColumn AddColumn(string name, Type type)
		{
			DataColumn column = new DataColumn(name, type);
			column.Caption = name;
			column.ReadOnly = false;
			column.AllowDBNull = true;
			this.Columns.Add(column);
			return column;
		}
		#endregion 

        /// <summary>
        /// Always appends, with no key or lookup, so calling it twice with the same transaction
        /// gives two rows. Balance is never written here and stays DBNull.
        /// </summary>
        public void Update(PortfolioTransaction obj)
        {
            DataRow row = this.NewRow();

            row.BeginEdit();

            row["Date"] = obj.TransactionDate;
            row["Transaction"] = obj.TransactionTypeString;
            row["Type"] = obj.InstrumentTypeString;
            row["Instrument"] = obj.TransactionInstrument;
            row["Description"] = obj.Description;
            row["Quantity"] = obj.Quantity;
            row["Price"] = obj.Price;
            row["Debit"] = obj.Debit;
            row["Credit"] = obj.Credit;
            row["PortfolioID"] = obj.PortfolioID;
            row["TransactionID"] = obj.TransactionID;
            row["TransactionReff"] = obj.TransactionReff;
            // The Symbol column takes TransactionInstrumentSymbol, while the Instrument column
            // above holds TransactionInstrument.
            row["Symbol"] = obj.TransactionInstrumentSymbol;


            row.EndEdit();

            this.Rows.Add(row);
        }
	}
}

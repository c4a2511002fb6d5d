/*
 * Holds futures positions as DataTable rows keyed by account and contract. Update inserts or
 * rewrites one row from a FuturesPosition, Delete removes one by the same key, and Load clears the
 * table and refills it from a list. All three take one private lock. The schema and the two-column
 * primary key that Rows.Find depends on are built once in the constructor.
 */
using System;
using System.Data;

namespace Alvero.Trader.Data
{
   /// <summary>
   /// One row per account and contract. The key is "Account" plus "Contract", which is filled from
   /// obj.Symbol, while the "Symbol" column holds SyvirixSymbol.
   /// </summary>
   public class FuturePositionsTable : DataTable 
   {
      /// <summary>
      /// Lock object shared by Update, Delete and Load, so a row lookup and the writes that follow
      /// it are not interleaved with another call on this table.
      /// </summary>
      private object dummy = new object();

      #region Constructor
      public FuturePositionsTable()
      {
         this.TableName = "FuturePositionsTable";
         AddColumns();
      }
      #endregion

      public void Update(FuturesPosition obj)
      {
         lock (dummy)
         {
            // The values must follow primary key order, Account then Contract, matching the
            // PrimaryKey set in AddColumns.
            Object[] pk = new Object[2] { obj.Account, obj.Symbol };

            DataRow dr = Rows.Find(pk);
            Boolean isNew = false;
            if (dr == null)
            {
               // A new row stays detached until Rows.Add below, so it is filled first and only
               // then joins the table and its key index.
               dr = NewRow();
               isNew = true;
            }

            dr.BeginEdit();
            dr["Account"] = obj.Account;
            dr["Contract"] = obj.Symbol;
            dr["Nett P/L"] = obj.NettProfitLoss;
            dr["Open"] = obj.Open;
            dr["Bought"] = obj.Bought;
            dr["Sold"] = obj.Sold;
            dr["Close"] = obj.Close;
            dr["Open Price"] = obj.OpenPrice;
            dr["Avg Bought Price"] = obj.AvgBoughtPrice;
            dr["Avg Sold Price"] = obj.AvgSoldPrice;
            dr["Current Price"] = obj.CurrentPrice;
            dr["Gross P/L"] = obj.GrossProfitLoss;
            dr["Trading Costs"] = obj.TradingCosts;
            dr["Interest"] = obj.CFDInterest;
            dr["Exchange"] = obj.Exchange.ToString();
            dr["Symbol"] = obj.SyvirixSymbol;
            dr.EndEdit();

            if (isNew)
            {
               Rows.Add(dr);
            }
         }
      }

      public void Delete(FuturesPosition obj)
      {
         lock (dummy)
         {
            Object[] pk = new Object[2] { obj.Account, obj.Symbol };

            DataRow dr = Rows.Find(pk);
            if (dr != null)
            {
               // An accepted row is only marked Deleted and stays in Rows until AcceptChanges. A
               // row still in the Added state is removed at once.
               dr.Delete();
            }
         }
      }

      public void Load(FuturesPositions list)
      {
         lock (dummy)
         {
            BeginInit();
            Rows.Clear();

            // Unlike Update, Load does not look up existing keys, so the list should hold each
            // Account and Symbol pair only once.
            foreach (FuturesPosition obj in list)
            {
               DataRow dr = NewRow();
               dr.BeginEdit();
               dr["Account"] = obj.Account;
               dr["Contract"] = obj.Symbol;
               dr["Nett P/L"] = obj.NettProfitLoss;
               dr["Open"] = obj.Open;
               dr["Bought"] = obj.Bought;
               dr["Sold"] = obj.Sold;
               dr["Close"] = obj.Close;
               dr["Open Price"] = obj.OpenPrice;
               dr["Avg Bought Price"] = obj.AvgBoughtPrice;
               dr["Avg Sold Price"] = obj.AvgSoldPrice;
               dr["Current Price"] = obj.CurrentPrice;
               dr["Gross P/L"] = obj.GrossProfitLoss;
               dr["Trading Costs"] = obj.TradingCosts;
               dr["Interest"] = obj.CFDInterest;
               dr["Exchange"] = obj.Exchange.ToString();
               dr["Symbol"] = obj.SyvirixSymbol;
               dr.EndEdit();
               Rows.Add(dr);
            }

            EndInit();
         }
      }

      #region Private Methods
      private void AddColumns()
      {
         BeginInit();
         AddColumn("Account", System.Type.GetType("System.String"));
         AddColumn("Contract", System.Type.GetType("System.String"));
         AddColumn("Open", System.Type.GetType("System.Int32"));
         AddColumn("Bought", System.Type.GetType("System.Int32"));
         AddColumn("Sold", System.Type.GetType("System.Int32"));
         AddColumn("Close", System.Type.GetType("System.Int32"));
         AddColumn("Open Price", System.Type.GetType("System.Double"));
         AddColumn("Avg Bought Price", System.Type.GetType("System.Double"));
         AddColumn("Avg Sold Price", System.Type.GetType("System.Double"));
         AddColumn("Current Price", System.Type.GetType("System.Double"));
         AddColumn("Gross P/L", System.Type.GetType("System.Double"));
         AddColumn("Trading Costs", System.Type.GetType("System.Double"));
         AddColumn("Interest", System.Type.GetType("System.Double"));
         AddColumn("Nett P/L", System.Type.GetType("System.Double"));
         AddColumn("Exchange", System.Type.GetType("System.String"));
         AddColumn("Symbol", System.Type.GetType("System.String"));

         // Setting PrimaryKey also makes these two columns unique and non-nullable, overriding
         // AllowDBNull from AddColumn. This key is what Rows.Find searches with a two-value array.
         DataColumn[] pks = new DataColumn[2] { Columns["Account"], Columns["Contract"] };
         this.PrimaryKey = pks;

         EndInit();
      }

      /// <summary>
      /// Adds a writable, nullable column whose caption equals its name.
      /// </summary>
      private DataColumn AddColumn(string name, Type type)
      {
         DataColumn dc = new DataColumn(name, type);
         dc.Caption = name;
         dc.ReadOnly = false;
         dc.AllowDBNull = true;

         Columns.Add(dc);
         return dc;
      }
      #endregion
   }

}

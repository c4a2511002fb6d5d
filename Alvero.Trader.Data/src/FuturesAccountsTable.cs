/*
 * Keeps one DataTable row per futures account, keyed by the Account column. Update inserts or
 * rewrites a single row through AddData, Delete removes one, and Load clears the table and
 * bulk-loads a list with LoadDataRow. All three take the same private lock. The column order set
 * in AddColumns matters, because Load fills rows by position.
 */
using System;
using System.Data;

namespace Alvero.Trader.Data
{
   public class FuturesAccountsTable : DataTable 
   {
      /// <summary>
      /// Lock object shared by Update, Delete and Load.
      /// </summary>
      private object dummy = new object();

      #region Constructor
      public FuturesAccountsTable()
      {
         this.TableName = "FuturesAccountsTable";
         AddColumns();
      }
      #endregion

      public void Update(FuturesAccount obj)
      {
         lock (dummy)
         {
            // Find takes the single key value directly because the primary key has one column.
            DataRow dr = Rows.Find(obj.Account);
            Boolean isNew = false;
            if (dr == null)
            {
               dr = NewRow();
               isNew = true;
            }

            dr.BeginEdit();
            AddData(obj, ref dr);
            dr.EndEdit();

            if (isNew)
            {
               Rows.Add(dr);
            }
         }
      }

      /// <summary>
      /// Maps account fields onto columns by name. Current Cash comes from AvailableCash and
      /// Current Total from TotalCash.
      /// </summary>
      private void AddData(FuturesAccount obj, ref DataRow dr)
      {
         dr["Account"] = obj.Account;
         dr["Name"] = obj.Name;
         dr["Exchange"] = obj.Exchange.ToString();
         dr["Open Margin"] = obj.OpenMarginBalance;
         dr["Open Cash"] = obj.OpenCashBalance;
         dr["Open Total"] = obj.OpenTotal;
         dr["Current Margin"] = obj.CurrentMargin;
         dr["Current Cash"] = obj.AvailableCash;
         dr["Current Total"] = obj.TotalCash;
         dr["Gross P/L"] = obj.GrossProfitLoss;
         dr["Trading Costs"] = obj.TradingCosts;
         dr["Interest"] = obj.CFDInterest;
         dr["Nett P/L"] = obj.NettProfitLoss;
      }

      public void Delete(FuturesAccount obj)
      {
         lock (dummy)
         {
            DataRow dr = Rows.Find(obj.Account);
            if (dr != null)
            {
               // An accepted row is marked Deleted until AcceptChanges; an Added row is removed at
               // once.
               dr.Delete();
            }
         }
      }

      public void Load(FuturesAccounts list)
      {
         lock (dummy)
         {
            // BeginLoadData suspends notifications, index maintenance and constraints until
            // EndLoadData.
            BeginLoadData();

            Rows.Clear();
            foreach (FuturesAccount obj in list)
            {
               // Array positions follow the column order in AddColumns, from Account at 0 to Nett
               // P/L at 12. Adding or reordering a column needs the same change here.
               Object[] objects = new object[13];
               objects[0] = obj.Account;
               objects[1] = obj.Name;
               objects[2] = obj.Exchange.ToString();
               objects[3] = obj.OpenMarginBalance;
               objects[4] = obj.OpenCashBalance;
               objects[5] = obj.OpenTotal;
               objects[6] = obj.CurrentMargin;
               objects[7] = obj.AvailableCash;
               objects[8] = obj.TotalCash;
               objects[9] = obj.GrossProfitLoss;
               objects[10] = obj.TradingCosts;
               objects[11] = obj.CFDInterest;
               objects[12] = obj.NettProfitLoss;

               // LoadDataRow finds an existing row by the Account key and overwrites it, or
               // otherwise adds one. If the list holds an account twice, the later entry wins.
               // OverwriteChanges leaves the rows Unchanged.
               LoadDataRow(objects, LoadOption.OverwriteChanges);
            }

            EndLoadData();
         }
      }

      #region Private Methods
      private void AddColumns()
      {
         this.BeginInit();

         AddColumn("Account", System.Type.GetType("System.String"));
         AddColumn("Name", System.Type.GetType("System.String"));
         AddColumn("Exchange", System.Type.GetType("System.String"));
         AddColumn("Open Margin", System.Type.GetType("System.Double"));
         AddColumn("Open Cash", System.Type.GetType("System.Double"));
         AddColumn("Open Total", System.Type.GetType("System.Double"));
         AddColumn("Current Margin", System.Type.GetType("System.Double"));
         AddColumn("Current Cash", System.Type.GetType("System.Double"));
         AddColumn("Current Total", System.Type.GetType("System.Double"));
         AddColumn("Gross P/L", System.Type.GetType("System.Double"));
         AddColumn("Trading Costs", System.Type.GetType("System.Double"));
         AddColumn("Interest", System.Type.GetType("System.Double"));
         AddColumn("Nett P/L", System.Type.GetType("System.Double"));

         // The single-column key is what Find and LoadDataRow match on.
         DataColumn[] pks = new DataColumn[] { Columns["Account"] };
         PrimaryKey = pks;

         this.EndInit();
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

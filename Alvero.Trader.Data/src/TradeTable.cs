/*
 * Lists trades as time, price, volume and a derived value, without a primary key. Load replaces
 * all rows from a list, while AddData appends one trade.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Alvero.Trader.Data
{
   public class TradeTable: DataTable 
   {
      public void Load(List<Trade> list)
      {
         BeginLoadData();
         Rows.Clear();
         foreach (Trade obj in list)
         {
            DataRow dr = NewRow();
            dr.BeginEdit();
            dr["Time"] = obj.DateTime;
            dr["Price"] = obj.Price;
            dr["Volume"] = obj.Size;
            // Value is price times size divided by 100, rounded to a whole number with
            // Math.Round's default round-half-to-even. Price 12.5 and size 20 give 2.5, which is
            // stored as 2.
            dr["Value"] = Math.Round((Double)(obj.Price * obj.Size) / 100, 0);
            dr.EndEdit();
            Rows.Add(dr);
         }

         EndLoadData();
      }

      public void AddData(Trade trade)
      {
         DataRow dr = NewRow();
         dr.BeginEdit();
         dr["Time"] = trade.DateTime;
         dr["Price"] = trade.Price;
         dr["Volume"] = trade.Size;
         dr["Value"] = Math.Round((Double)(trade.Price * trade.Size) / 100, 0);
         dr.EndEdit();
         // No key check is made, so adding the same trade twice gives two rows.
         Rows.Add(dr);
      }

      #region Private Methods
      private void AddColumns()
      {
         this.BeginInit();

         AddColumn("Time", System.Type.GetType("System.DateTime"));
         AddColumn("Price", System.Type.GetType("System.Double"));
         AddColumn("Volume", System.Type.GetType("System.Int32"));
         AddColumn("Value", System.Type.GetType("System.Double"));

         this.EndInit();
      }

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

      #region Constructor
      /// <summary>
      /// AddColumns runs in the constructor, so the columns exist before any load adds rows.
      /// </summary>
      public TradeTable()
      {
         this.TableName = "TradeTable";
         AddColumns();
      }
      #endregion
   }
}

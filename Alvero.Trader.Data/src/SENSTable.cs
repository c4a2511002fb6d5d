/*
 * Stores announcements in a DataTable keyed by announcement number plus calendar date, so the same
 * number on different days gives separate rows. Update inserts or rewrites one announcement, and
 * Load feeds a list through Update. Lookups return a message by key or the highest number held.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Alvero.Trader.Data
{
   public class SENSTable : DataTable 
   {
      public SENSTable()
      {
         this.TableName = "SENSTable";

         AddColumns();
      }

      public void Update(SENS obj)
      {
         lock (dummy)
         {
            // The key uses only the date part, while the full timestamp goes to the Time column
            // below.
            Object[] pk = new Object[2] { obj.AnnouncementNumber, obj.Date.Date };

            DataRow dr = Rows.Find(pk);
            Boolean isNew = false;
            if (dr == null)
            {
               dr = NewRow();
               isNew = true;
            }


            dr.BeginEdit();
            dr["Nr"] = obj.AnnouncementNumber;
            dr["Time"] = obj.Date;
            dr["Symbol"] = obj.Symbol;
            dr["Message"] = obj.Message;
            dr["Headline"] = obj.HeadLine;
            dr["Date"] = obj.Date.Date;
            dr.EndEdit();

            if (isNew)
            {
               Rows.Add(dr);
            }
         }
      }

      public String GetSENSMessage(String number, DateTime date)
      {
         lock (dummy)
         {
            // The date is not truncated here, so callers must pass a date with no time of day for
            // Find to match the stored key.
            object[] keys = new object[2] { number, date };
            DataRow dr = Rows.Find(keys);
            if (dr != null)
            {
               return (String)dr["Message"];
            }
            return null;
         }
      }

      private int GetSENSNumber(String number)
      {
         // Strips the letters A and B before parsing, so 1234A gives 1234. Any other non-digit
         // text makes int.Parse throw.
         number = number.Replace("A", "");
         number = number.Replace("B", "");
         return int.Parse(number);
      }

      public int GetHighestSENSNumber()
      {
         try
         {
            int iReturn;
            int iHigh = 0;
            // A single unparsable number ends the whole scan, and the method returns 0 rather than
            // the highest valid number. An empty table also gives 0.
            foreach (DataRow dr in this.Rows)
            {
               iReturn = GetSENSNumber((String)dr["Nr"]);
               if (iReturn > iHigh)
               {
                  iHigh = iReturn;
               }
            }

            return iHigh;
         }
         catch
         {
            return 0;
         }
      }

      public bool Contains(SENS obj)
      {
         // Uses the same key as Update: the number plus the date part.
         Object[] pk = new Object[2] { obj.AnnouncementNumber, obj.Date.Date };

         DataRow dr = Rows.Find(pk);
         return dr != null;
      }

      #region Private Methods
      private object dummy = new object();

      public void Load(List<SENS> list)
      {
         BeginLoadData();

         foreach (SENS obj in list)
         {
            // Each item goes through Update, so an existing row with the same key is rewritten
            // instead of duplicated.
            Update(obj);
         }

         EndLoadData();
      }

      private void AddColumns()
      {
         BeginInit();

         AddColumn("Nr", System.Type.GetType("System.String"));
         AddColumn("Time", System.Type.GetType("System.DateTime"));
         AddColumn("Symbol", System.Type.GetType("System.String"));
         AddColumn("Headline", System.Type.GetType("System.String"));
         AddColumn("Message", System.Type.GetType("System.String"));
         AddColumn("Date", System.Type.GetType("System.DateTime"));

         // Two-column key: Find calls must pass the number first and the date second.
         DataColumn[] pks = new DataColumn[] { Columns["Nr"], Columns["Date"] };
         PrimaryKey = pks;

         EndInit();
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
   }
}

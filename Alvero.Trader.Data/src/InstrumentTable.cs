/*
 * Builds a three-column table of instrument symbol, name and sector from a list or an array,
 * optionally keeping only one asset class. Each Load overload appends rows without clearing the
 * table. There is no primary key, so loading the same instruments twice leaves duplicate rows.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Alvero.Trader.Data
{
   public class InstrumentTable : DataTable 
   {
      #region Constructor
      public InstrumentTable()
      {
         this.TableName = "InstrumentTable";
         AddColumns();
      }
      #endregion

      public void Load(List<Instrument> list)
      {
         // BeginLoadData suspends notifications and index maintenance until EndLoadData, which
         // suits adding many rows at once.
         BeginLoadData();

         foreach (Instrument obj in list)
         {
            DataRow dr = NewRow();
            dr.BeginEdit();
            dr["Symbol"] = obj.Symbol;
            dr["Name"] = obj.Name;
            dr["SectorName"] = obj.SectorName;
            dr.EndEdit();
            Rows.Add(dr);
         }

         EndLoadData();
      }

      public void Load(Instrument[] list)
      {
         BeginLoadData();

         foreach (Instrument obj in list)
         {
            DataRow dr = NewRow();
            dr.BeginEdit();
            dr["Symbol"] = obj.Symbol;
            dr["Name"] = obj.Name;
            dr["SectorName"] = obj.SectorName;
            dr.EndEdit();
            Rows.Add(dr);
         }

         EndLoadData();
      }

      public void Load(Instrument[] list, AssetClass type)
      {
         BeginLoadData();

         foreach (Instrument obj in list)
         {
            // Instruments of any other asset class are skipped.
            if (obj.AssetClass == type)
            {
               DataRow dr = NewRow();
               dr.BeginEdit();
               dr["Symbol"] = obj.Symbol;
               dr["Name"] = obj.Name;
               dr["SectorName"] = obj.SectorName;
               dr.EndEdit();
               Rows.Add(dr);
            }
         }

         EndLoadData();
      }

      #region Private Methods
      private void AddColumns()
      {
         // No primary key is set, so Rows.Find cannot be used on this table.
         this.BeginInit();

         AddColumn("Symbol", System.Type.GetType("System.String"));
         AddColumn("Name", System.Type.GetType("System.String"));
         AddColumn("SectorName", System.Type.GetType("System.String"));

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

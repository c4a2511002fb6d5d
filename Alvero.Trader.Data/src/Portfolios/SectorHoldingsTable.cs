/*
 * Totals position values by sector, keeping one row per SectorCode with a summed Value. Each
 * update looks up the sector row with Select, then adds a row for a new code or adds to the
 * existing Value, all under one shared lock. Update(PositionTable) clears the table and rebuilds
 * it from every row of a PositionTable, while the other overloads add one position or row at a
 * time. Every method discards any exception it meets.
 */
using System;
using System.Data;

namespace Alvero.Trader.Data.Portfolios
{
    public class SectorHoldingsTable : System.Data.DataTable
    {
        /// <summary>
        /// Static, so the lock is shared by every instance of this table, not only this one.
        /// </summary>
        static object dummy = new object();

        public SectorHoldingsTable()
        {
            this.TableName = "SectorHoldingsTable";
            this.AddColumns();
        }

        private void AddColumns()
        {
            this.BeginInit();
            this.AddColumn("SectorCode", System.Type.GetType("System.String"));
            this.AddColumn("SectorName", System.Type.GetType("System.String"));
            this.AddColumn("Value", System.Type.GetType("System.Double"));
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

        public void Update(PortfolioPosition obj)
        {
            try
            {
                lock (dummy)
                {
                    DataRow[] sRows = Select("SectorCode='" + (obj.SectorCode ?? "").Replace("'", "''") + "'");
                    if (sRows.Length == 0)
                    {
                        DataRow sRow = this.NewRow();
                        sRow.BeginEdit();
                        // A null SectorCode is stored and matched as the empty string, so null and
                        // empty codes share one row.
                        sRow["SectorCode"] = obj.SectorCode ?? "";
                        sRow["SectorName"] = obj.SectorName;
                        sRow["Value"] = obj.CurrentValue;
                        sRow.EndEdit();
                        this.Rows.Add(sRow);
                    }
                    else
                    {
                        sRows[0].BeginEdit();
                        sRows[0]["Value"] = (double)sRows[0]["Value"] + obj.CurrentValue;
                        sRows[0].EndEdit();
                    }
                }
            }
            catch (System.Exception e)
            {
            }
        }

        public void Update(PositionTable ht)
        {
            try
            {
                lock (dummy)
                {
                    // Clearing first makes this a full rebuild, so sectors no longer present drop
                    // out. For example, two rows of sector A worth 100 and 250 yield one row A
                    // with Value 350.
                    this.Rows.Clear();
                    foreach (DataRow hdr in ht.Rows)
                    {
                        // UpdatePT takes the same lock again, which does not block because .NET
                        // monitors are re-entrant. Its own catch lets the rebuild continue past a
                        // failing row.
                        UpdatePT(hdr);
                    }
                }
            }
            catch (System.Exception e)
            {
            }
        }

        public void UpdateHT(DataRow hdr)
        {
            try
            {
                lock (dummy)
                {
                    // Groups by the row's Instrument Category column, using it as both code and
                    // name. A row without that column, or with a Current Value that is not a
                    // double, throws inside, and the catch leaves the stored Value unchanged.
                    DataRow[] sRows = Select("SectorCode='" + hdr["Instrument Category"].ToString().Replace("'", "''") + "'");
                    if (sRows.Length == 0)
                    {
                        DataRow sRow = this.NewRow();
                        sRow.BeginEdit();
                        sRow["SectorCode"] = hdr["Instrument Category"].ToString();
                        sRow["SectorName"] = hdr["Instrument Category"].ToString();
                        sRow["Value"] = hdr["Current Value"];
                        sRow.EndEdit();
                        this.Rows.Add(sRow);
                    }
                    else
                    {
                        sRows[0].BeginEdit();
                        sRows[0]["Value"] = (double)sRows[0]["Value"] + (double)hdr["Current Value"];
                        sRows[0].EndEdit();
                    }
                }
            }
            catch (System.Exception e)
            {
            }
        }

         public void UpdatePT(DataRow hdr)
        {
            try
            {
                lock (dummy)
                {
                    // Groups by the PositionTable's SectorCode and SectorName columns. In the
                    // merge branch a DBNull Current Value fails the cast, and the catch drops that
                    // row's value from the total.
                    DataRow[] sRows = Select("SectorCode='" + hdr["SectorCode"].ToString().Replace("'", "''") + "'");
                    if (sRows.Length == 0)
                    {
                        DataRow sRow = this.NewRow();
                        sRow.BeginEdit();
                        sRow["SectorCode"] = hdr["SectorCode"].ToString();
                        sRow["SectorName"] = hdr["SectorName"].ToString();
                        sRow["Value"] = hdr["Current Value"];
                        sRow.EndEdit();
                        this.Rows.Add(sRow);
                    }
                    else
                    {
                        sRows[0].BeginEdit();
                        sRows[0]["Value"] = (double)sRows[0]["Value"] + (double)hdr["Current Value"];
                        sRows[0].EndEdit();
                    }
                }
            }
            catch (System.Exception e)
            {
            }
        }
    }
}

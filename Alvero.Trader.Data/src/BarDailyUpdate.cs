/*
 * Reads a daily bar stream into symbol and bar pairs: an int32 count, then for each entry a
 * length-prefixed symbol string followed by whatever Daily.Read consumes. Read replaces the list
 * instead of appending to it, and the TodaysBars getter never returns null.
 */
using System.Collections.Generic;
using System.IO;

namespace Alvero.Trader.Data
{
    /// <summary>
    /// A daily bar file: one bar for each listed symbol.
    /// </summary>
    public class BarDailyUpdate
    {
        private List<BarDaily> todaysBars;

        public List<BarDaily> TodaysBars
        {
            get { if (todaysBars == null) { todaysBars = new List<BarDaily>(); } return todaysBars; }
            set { todaysBars = value; }
        }

        public void Read(BinaryReader br)
        {
            int count = br.ReadInt32();
            // The count only sets the capacity; a negative count makes the List constructor throw
            // before any bar is read.
            todaysBars = new List<BarDaily>(count);
            for (int i = 0; i < count; i++)
            {
                BarDaily bd = new BarDaily();
                bd.Symbol = br.ReadString();
                bd.Bar = new Daily();
                bd.Bar.Read(br);
                todaysBars.Add(bd);
            }
        }
    }

    /// <summary>
    /// One symbol's bar in a daily bar file.
    /// </summary>
    public class BarDaily
    {
        private string symbol;
        private Daily bar;

        public string Symbol { get { return symbol; } set { symbol = value; } }
        public Daily Bar { get { return bar; } set { bar = value; } }
    }
}

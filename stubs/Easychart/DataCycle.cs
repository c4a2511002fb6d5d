// Stands in for Easychart.Finance.DataCycle and DataCycleBase, the period of one chart bar (e.g. "MINUTE5", "DAY1").
using System;

namespace Easychart.Finance
{
    /// <summary>The unit of a bar; DAY is 4 and TICK 0, as the chart settings store them.</summary>
    public enum DataCycleBase
    {
        TICK,
        SECOND,
        MINUTE,
        HOUR,
        DAY,
        WEEK,
        MONTH,
        QUARTER,
        YEAR,
        Tick = TICK,
        Day = DAY,
        Week = WEEK,
        Month = MONTH,
        Year = YEAR,
        Aggregate,
        AnyTime
    }

    [Serializable]
    public class DataCycle
    {
        public DataCycleBase CycleBase;
        public int Repeat;

        public DataCycle(DataCycleBase cycleBase, int repeat)
        {
            CycleBase = cycleBase;
            Repeat = repeat;
        }

        /// <summary>One day a bar.</summary>
        public static DataCycle Day
        {
            get { return new DataCycle(DataCycleBase.DAY, 1); }
        }

        /// <summary>A cycle from its name and repeat, e.g. "MINUTE5"; no digits means a repeat of 1.</summary>
        public static DataCycle Parse(string s)
        {
            int i = 0;
            while (i < s.Length && !char.IsDigit(s, i)) i++;
            return new DataCycle((DataCycleBase)Enum.Parse(typeof(DataCycleBase), s.Substring(0, i), true), i < s.Length ? int.Parse(s.Substring(i)) : 1);
        }

        /// <summary>The start of the bar that holds the time; a tick is a bar of its own.</summary>
        internal DateTime Start(DateTime t)
        {
            int n = Math.Max(1, Repeat);
            switch (CycleBase)
            {
                case DataCycleBase.TICK: return t;
                case DataCycleBase.SECOND: return t.Date.AddSeconds((int)t.TimeOfDay.TotalSeconds / n * n);
                case DataCycleBase.MINUTE: return t.Date.AddMinutes((int)t.TimeOfDay.TotalMinutes / n * n);
                case DataCycleBase.HOUR: return t.Date.AddHours(t.Hour / n * n);
                case DataCycleBase.DAY: return t.Date.AddDays(-((int)t.Date.ToOADate() % n));
                case DataCycleBase.WEEK:
                    DateTime monday = t.Date.AddDays(-(((int)t.DayOfWeek + 6) % 7));
                    return monday.AddDays(-7 * ((int)(monday.ToOADate() / 7) % n));
                default:
                    int months = CycleBase == DataCycleBase.MONTH ? n : CycleBase == DataCycleBase.QUARTER ? 3 * n : 12 * n;
                    int index = (t.Year * 12 + t.Month - 1) / months * months;
                    return new DateTime(index / 12, index % 12 + 1, 1);
            }
        }

        /// <summary>The base name and the repeat, e.g. "DAY1".</summary>
        public override string ToString()
        {
            return BaseName(CycleBase) + Repeat;
        }

        /// <summary>The upper-case name of the base ("DAY" rather than its alias "Day").</summary>
        internal static string BaseName(DataCycleBase b)
        {
            foreach (string name in Enum.GetNames(typeof(DataCycleBase)))
                if (name == name.ToUpperInvariant() && (DataCycleBase)Enum.Parse(typeof(DataCycleBase), name) == b)
                    return name;
            return b.ToString();
        }

        public override bool Equals(object obj)
        {
            DataCycle other = obj as DataCycle;
            return other != null && other.CycleBase == CycleBase && other.Repeat == Repeat;
        }

        public override int GetHashCode()
        {
            return (int)CycleBase * 397 ^ Repeat;
        }
    }
}

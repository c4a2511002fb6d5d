using System.Collections.Generic;

namespace Alvero.Trader.Data
{
    /// <summary>
    /// Orders daily bars by date, oldest first.
    /// </summary>
    public class DailyDateComparer : IComparer<Daily>
    {
        public int Compare(Daily x, Daily y)
        {
            return x.Date.CompareTo(y.Date);
        }
    }
}

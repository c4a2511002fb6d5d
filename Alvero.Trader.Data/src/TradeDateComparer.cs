/*
 * Orders trades by time and, when times are equal, by price. The default is oldest first; passing
 * true swaps the operands, so later times and higher prices come first, for example 10:01 before
 * 10:00. Both arguments must be non-null.
 */
using System;
using System.Collections.Generic;

namespace Alvero.Trader.Data
{
    public class TradeDateComparer : IComparer<Trade>
    {
        private bool sortorder = false;
        public TradeDateComparer()
        {
        }
        public TradeDateComparer(bool asc)
        {
            sortorder = asc;
        }

        #region IComparer<Trade> Members

        public int Compare(Trade x, Trade y)
        {
            if (sortorder)
            {
                int retval = y.Time.CompareTo(x.Time);
                if (retval == 0)
                {
                    retval = y.Price.CompareTo(x.Price);
                }
                return retval;
            }
            else
            {
                int retval = x.Time.CompareTo(y.Time);
                if (retval == 0)
                {
                    retval = x.Price.CompareTo(y.Price);
                }
                return retval;
               
            }
        }

        #endregion
    }
}

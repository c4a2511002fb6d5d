/*
 * Sorts portfolio transactions by TransactionDate in ascending order, earliest first, the opposite
 * direction to PortfolioPosition.CompareTo; equal dates compare as 0.
 */
using System;
using System.Collections.Generic;

namespace Alvero.Trader.Data.Portfolios
{
    public class PortfolioTransactionComparer : IComparer<PortfolioTransaction>
    {
        #region IComparer Members

        public int Compare(PortfolioTransaction x, PortfolioTransaction y)
        {
            return x.TransactionDate.CompareTo(y.TransactionDate);
        }

        #endregion
    }
}

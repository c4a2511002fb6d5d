/*
 * Sorts execution reports by TransactTime in ascending order; equal times compare as zero.
 */
using System;
using System.Collections.Generic;

using Alvero.Trader.Data;

namespace Alvero.Trader.Managers
{
    public class ReportDateComparer : IComparer<ExecutionReport>
    {
        public int Compare(ExecutionReport x, ExecutionReport y)
        {
            return x.TransactTime.CompareTo(y.TransactTime);
        }
    }
}

/*
 * Flags bars whose close is at or just above the open, with a lower shadow longer than the upper
 * one. The pattern is built from one boolean series.
 */
using Easychart.Finance;
using Easychart.Finance.DataProvider;

namespace FML.Scan
{
    public class DDoji : FormulaBase
    {
        public DDoji()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP; 
            // Because < binds tighter than &, the test reads BETWEEN(...) & ((H - C) < (O - L)).
            // For example, O=100, C=100.3, H=100.4, L=98 gives a body of 0.003, an upper shadow of
            // 0.1 and a lower shadow of 2, so the bar matches.
            FormulaData cond = BETWEEN((C - O) / O,0,0.005) & (H - C) < O - L;
            return new FormulaPackage(new FormulaData[] { cond }, "");
        }

        public override string LongName
        {
            get { return "Dragonfly Doji"; }
        }

        public override string Description
        {
            get
            {
                return @"Stocks that have a Dragonfly Doji pattern at the end of their daily chart.
";
            }
        }
    }
}

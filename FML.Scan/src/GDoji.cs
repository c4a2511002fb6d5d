/*
 * Flags bars whose open is at or just above the close, with an upper shadow longer than the lower
 * one. The relative body is measured against the close.
 */
using Easychart.Finance;
using Easychart.Finance.DataProvider;

namespace FML.Scan
{
    public class GDoji : FormulaBase
    {
        public GDoji()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP; 
            // The test reads BETWEEN((O - C) / C, 0, 0.005) & ((H - O) > (C - L)). For example,
            // O=100.2, C=100, H=103, L=99.9 gives a body of 0.002, an upper shadow of 2.8 and a
            // lower shadow of 0.1, so the bar matches.
            FormulaData cond = BETWEEN((O - C) / C, 0, 0.005) & (H - O) > (C - L);
            return new FormulaPackage(new FormulaData[] { cond }, "");
        }

        public override string LongName
        {
            get { return "Gravestone Doji"; }
        }

        public override string Description
        {
            get
            {
                return @"Stocks that have a Gravestone Doji pattern at the end of their daily chart.
";
            }
        }
    }
}

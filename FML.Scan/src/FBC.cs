/*
 * Flags bars that open at the high, close at the low, and fall more than 5% from open to close.
 * The result is a single condition series.
 */
using Easychart.Finance;
using Easychart.Finance.DataProvider;

namespace FML.Scan
{
    public class FBC : FormulaBase
    {
        public FBC()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP; 
            // The equality tests are exact comparisons on prices. For example, O=H=100 and L=C=94
            // give (100 - 94) / 100 = 0.06, which is above 0.05, so the bar matches.
            FormulaData cond = (O == H) & (L == C) & ((O - C) / O > 0.05);
            return new FormulaPackage(new FormulaData[] { cond }, "");
        }

        public override string LongName
        {
            get { return "Filled Black Candles"; }
        }

        public override string Description
        {
            get
            {
                return @"Stocks that have a black, filled-in candlestick at the end of their daily chart.
";
            }
        }
    }
}

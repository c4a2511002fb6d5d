/*
 * Flags bars that open at the low, close at the high, and gain more than 5% from open to close. It
 * mirrors the filled black candle scan.
 */
using Easychart.Finance;
using Easychart.Finance.DataProvider;

namespace FML.Scan
{
    public class HRC : FormulaBase
    {
        public HRC()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP; 
            // For example, O=L=50 and H=C=53 gives (53 - 50) / 50 = 0.06, which is above 0.05. A
            // close 5% or less above the open fails even when both equalities hold.
            FormulaData cond = (O == L) & (H == C) & ((C - O) / O > 0.05);
            return new FormulaPackage(new FormulaData[] { cond }, "");
        }

        public override string LongName
        {
            get { return "Hollow Red Candles"; }
        }

        public override string Description
        {
            get
            {
                return @"Stocks that have a red, hollow candlestick at the end of their daily chart.
";
            }
        }
    }
}

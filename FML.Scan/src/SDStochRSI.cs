/*
 * Combines an RSI-style ratio with a smoothed stochastic, both using period N. It emits two 0/1
 * series: one where both are at or below 30, and one where both are at or above 70. The package
 * returns only those two series.
 */
using System;

using Easychart.Finance;
using Easychart.Finance.DataProvider;

namespace FML.Scan
{
    public class SDStochRSI : FormulaBase
    {
        public double N = 0;

        public SDStochRSI()
        {
            AddParam("N", "3", "1", "100", "Period for RSI and Stoch", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData lc = REF(CLOSE, 1); lc.Name = "LC";
            // The value is the smoothed positive change divided by the smoothed absolute change,
            // times 100, so it stays in 0..100. It reaches 100 only when every change in the
            // window is a rise.
            FormulaData rsi = SMA(MAX((CLOSE - lc), 0), N, 1) / SMA(ABS(CLOSE - lc), N, 1) * 100; rsi.Name = "RSI";
            // The close's position in the N-bar low-to-high range. For example, close 10, lowest
            // low 8 and highest high 12 give (10 - 8) / 4 * 100 = 50.
            FormulaData stoch = (CLOSE - LLV(LOW, N)) / (HHV(HIGH, N) - LLV(LOW, N)) * 100; stoch.Name = "A";
            FormulaData oma = MA(stoch, N); oma.Name = "Stoch";
            // Both conditions must hold on the same bar. The output is IF-converted to 1 or 0
            // rather than left as a boolean series.
            FormulaData a1 = IF(rsi <= 30 & oma <= 30, 1, 0); a1.SetAttrs("ColorBlue");
            FormulaData a2 = IF(rsi >= 70 & oma >= 70, 1, 0); a2.SetAttrs("ColorRed");
            return new FormulaPackage(new FormulaData[] { a1, a2 }, "");
        }

        public override string LongName
        {
            get { return "VelvaDex StochRSI Strategy (STS)"; }
        }

        public override string Description
        {
            get
            {
                return @"";
            }
        }
    }
}

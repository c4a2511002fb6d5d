/*
 * Short-side counterpart of the long scan. The trend difference must lie below its 9-period EMA,
 * and the crossing uses the trade EMAs in reversed order. It uses the same four parameters and
 * defaults as the long scan.
 */
using System;

using Easychart.Finance;
using Easychart.Finance.DataProvider;

namespace FML.Scan
{
    public class SDMACDS : FormulaBase
    {
        public double TRADESHORT = 0;
        public double TRADELONG = 0;
        public double TRENDSHORT = 0;
        public double TRENDLONG = 0;

        public SDMACDS()
        {
            AddParam("TradeShort", "3", "1", "100", "", FormulaParamType.Double);
            AddParam("TradeLong", "8", "1", "200", "", FormulaParamType.Double);
            AddParam("TrendShort", "21", "1", "200", "", FormulaParamType.Double);
            AddParam("TrendLong", "50", "1", "200", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // Both parts are inverted from the long scan: < replaces >, and CROSS takes
            // EMA(TradeLong) first. Changing only one of them would no longer mirror the long
            // scan.
            FormulaData m = (EMA(CLOSE, TRENDSHORT) - EMA(CLOSE, TRENDLONG)) < EMA((EMA(CLOSE, TRENDSHORT) - EMA(CLOSE, TRENDLONG)), 9) & CROSS(EMA(CLOSE, TRADELONG), EMA(CLOSE, TRADESHORT));
            m.SetAttrs("ColorRed");
            return new FormulaPackage(new FormulaData[] { m }, "");
        }

        public override string LongName
        {
            get { return "VelvaDex MA Cross Strategy (Short) (STS-1)"; }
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

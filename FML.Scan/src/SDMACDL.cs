/*
 * Long-entry scan with two parts. The first compares a trend line, EMA(TrendShort) minus
 * EMA(TrendLong), with its own 9-period EMA. The second requires a crossing between the TradeShort
 * and TradeLong EMAs. Both must hold on the same bar for the single output series to be true.
 */
using System;

using Easychart.Finance;
using Easychart.Finance.DataProvider;

namespace FML.Scan
{
    public class SDMACDL : FormulaBase
    {
        public double TRADESHORT = 0;
        public double TRADELONG = 0;
        public double TRENDSHORT = 0;
        public double TRENDLONG = 0;

        public SDMACDL()
        {
            AddParam("TradeShort", "3", "1", "100", "", FormulaParamType.Double);
            AddParam("TradeLong", "8", "1", "200", "", FormulaParamType.Double);
            AddParam("TrendShort", "21", "1", "200", "", FormulaParamType.Double);
            AddParam("TrendLong", "50", "1", "200", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The signal smoothing period of 9 is fixed, not a parameter. The trend difference is
            // built twice with the same inputs. The & joins the condition that the line is above
            // its signal with CROSS(EMA(TradeShort), EMA(TradeLong)).
            FormulaData m = (EMA(CLOSE, TRENDSHORT) - EMA(CLOSE, TRENDLONG)) > EMA((EMA(CLOSE, TRENDSHORT) - EMA(CLOSE, TRENDLONG)), 9) & CROSS(EMA(CLOSE, TRADESHORT), EMA(CLOSE, TRADELONG));
            // The attribute affects only how the series is displayed, not its values.
            m.SetAttrs("ColorBlue");
            return new FormulaPackage(new FormulaData[] { m }, "");
        }

        public override string LongName
        {
            get { return "VelvaDex MA Cross Strategy (Long) (STS-1)"; }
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

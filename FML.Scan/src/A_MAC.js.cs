/*
 * Scan condition that compares each bar's close with an N-period EMA of the close, with the IsLess
 * parameter applied to that comparison. Run assigns the provider before reading any price series
 * and returns the single resulting series.
 */
using System;

using Easychart.Finance;
using Easychart.Finance.DataProvider;

namespace FML.Scan
{
    public class EMAC : FormulaBase
    {
        public double N = 0;
        public double ISLESS = 0;

        public EMAC()
        {
            AddParam("N", "14", "0", "100000", "", FormulaParamType.Double);
            AddParam("IsLess", "0", "0", "2", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP; 
            // C# binds > more tightly than ^, so the close-versus-EMA comparison is formed first
            // and ISLESS is then applied to that result through the library's ^ operator, not to
            // the EMA itself.
            FormulaData cond = C > EMA(C, N)               ^ ISLESS;
            return new FormulaPackage(new FormulaData[] { cond }, "");
        }

        public override string LongName
        {
            get { return "EMA is greater or less than Close"; }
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

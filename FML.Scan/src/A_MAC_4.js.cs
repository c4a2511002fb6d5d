/*
 * Same close-versus-EMA test with a default period of 21. It registers IsLess before N, and its
 * fields are declared in that same order.
 */
using System;

using Easychart.Finance;

namespace FML.Scan
{
    public class EMAC2 : FormulaBase
    {
        public double ISLESS = 0;
        public double N = 0;

        public EMAC2()
        {
            base.AddParam("IsLess", "0", "0", "2", "", FormulaParamType.Double);
            base.AddParam("N", "21", "0", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(Easychart.Finance.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // The precedence is the same as in the other variants: the comparison is formed first,
            // then the library's ^ combines it with ISLESS.
            FormulaData cond = C > EMA(C, N) ^ ISLESS;
            return new FormulaPackage(new FormulaData[] { cond }, "");
        }

        public override string LongName
        {
            get { return "EMA is greater or less than Close   2"; }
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

/*
 * Scan condition that compares each bar's close with an N-period simple moving average of the
 * close. The comparison result is then combined with IsLess, and the package holds just that one
 * series.
 */
using System;

using Easychart.Finance;
using Easychart.Finance.DataProvider;

namespace FML.Scan
{
    public class MAC : FormulaBase
    {
        public double N = 0;
        public double ISLESS = 0;

        public MAC()
        {
            AddParam("N", "14", "0", "100000", "", FormulaParamType.Double);
            AddParam("IsLess", "0", "0", "2", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP; 
            // Because > has higher precedence than ^, ISLESS acts on the comparison result. This
            // class differs from the EMA variants only in using MA, so the average weights the
            // last N closes equally.
            FormulaData cond = C > MA(C, N)               ^ ISLESS;
            return new FormulaPackage(new FormulaData[] { cond }, "");
        }

        public override string LongName
        {
            get { return "Moving average is greater or less than closs"; }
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

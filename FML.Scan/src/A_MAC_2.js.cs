/*
 * Produces two crossing signals between the close and its N-period EMA, with a default period of
 * 8. The series named "Long" and "Short" differ only in the order of the arguments passed to
 * CROSS.
 */
using System;

using Easychart.Finance;

namespace FML.Scan
{
    public class CEMA : FormulaBase
    {
        public double N = 0;

        public CEMA()
        {
            base.AddParam("N", "8", "0", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(Easychart.Finance.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;

            // The EMA is computed once for each call rather than shared. Swapping the arguments on
            // the next line is the only difference between the "Long" and "Short" outputs.
            FormulaData C1 = CROSS(C, EMA(C, N)); C1.Name = "Long";
            FormulaData C2 = CROSS(EMA(C, N), C); C2.Name = "Short";
            return new FormulaPackage(new FormulaData[] { C1, C2 }, "");
        }

        public override string LongName
        {
            get { return "Close crosses the EMA   1"; }
        }

        public override string Description
        {
            get
            {
                return @"a Signal is generated when the EMA crosses the Close.";
            }
        }
    }
}

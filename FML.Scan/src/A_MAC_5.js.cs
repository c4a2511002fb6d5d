/*
 * Emits "Long" and "Short" crossing series between the close and an N-period EMA, with a default
 * period of 24. Apart from that default, the logic matches the period-8 crossing scan.
 */
using System;

using Easychart.Finance;
using Easychart.Finance.DataProvider;

namespace FML.Scan
{
    public class CEMA2 : FormulaBase
    {
        public double N = 0;

        public CEMA2()
        {
            base.AddParam("N", "24", "0", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP; 
            // Reversing the CROSS arguments is what separates the "Short" series from the "Long"
            // one; both use the same EMA inputs.
            FormulaData C1 = CROSS(C, EMA(C, N)); C1.Name = "Long";
            FormulaData C2 = CROSS(EMA(C, N), C); C2.Name = "Short";
            return new FormulaPackage(new FormulaData[] { C1, C2 }, "");
        }

        public override string LongName
        {
            get { return "Close crosses the EMA   2"; }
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

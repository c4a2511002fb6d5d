/*
 * Crossing scan between the close and its EMA, with N registered at a default of 89 alongside the
 * string 100. "Long" uses CROSS(C, EMA) and "Short" uses the reversed argument order.
 */
using System;

using Easychart.Finance;
using Easychart.Finance.DataProvider;

namespace FML.Scan
{
    public class CEMA3 : FormulaBase
    {
        public double N = 0;

        public CEMA3()
        {
            base.AddParam("N", "89", "0", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP; 
            // Each line builds its own EMA(C, N), so changing the period affects both signals.
            FormulaData C1 = CROSS(C, EMA(C, N)); C1.Name = "Long";
            FormulaData C2 = CROSS(EMA(C, N), C); C2.Name = "Short";
            return new FormulaPackage(new FormulaData[] { C1, C2 }, "");
        }

        public override string LongName
        {
            get { return "Close crosses the EMA   3"; }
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

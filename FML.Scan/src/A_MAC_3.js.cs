/*
 * Same close-versus-EMA comparison as EMAC, registered with a default period of 24 instead of 14.
 * Its parameter also has a smaller upper value of 100.
 */
using System;

using Easychart.Finance;
using Easychart.Finance.DataProvider;

namespace FML.Scan
{
    public class EMAC3 : FormulaBase
    {
        public double N = 0;
        public double ISLESS = 0;

        public EMAC3()
        {
            AddParam("N", "24", "0", "100", "", FormulaParamType.Double);
            AddParam("IsLess", "0", "0", "2", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The ^ operator applies ISLESS to the finished comparison, because > binds first.
            // With IsLess left at its default of 0, this is the plain close-above-EMA test.
            FormulaData cond = C > EMA(C, N)               ^ ISLESS;            
            return new FormulaPackage(new FormulaData[] { cond }, "");
        }

        public override string LongName
        {
            get { return "EMA is greater or less than Close   3"; }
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

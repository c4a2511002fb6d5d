/*
 * Scan condition that marks the bars where the ATRSAR series lies above the close. The series is
 * built from the NAtr, NEma and Factor parameters, and the package returns only the comparison,
 * not the ATRSAR line itself.
 */
using System;

using Easychart.Finance;
using Easychart.Finance.DataProvider;

namespace FML.Scan
{
    public class AtrStat : FormulaBase
    {
        public double NATR = 0;
        public double NEMA = 0;
        public double FACTOR = 0;

        public AtrStat()
        {
            AddParam("NAtr", "10", "0", "1000", "", FormulaParamType.Double);
            AddParam("NEma", "10", "0", "1000", "", FormulaParamType.Double);
            AddParam("Factor", "1", "0", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            // The intermediate series is labelled "M", but only the comparison below goes into the
            // package.
            FormulaData atr = ATRSAR(NATR, NEMA, FACTOR); atr.Name = "M";
            // The series is true where ATRSAR is above the close, for example ATRSAR 105 against
            // close 100, and false where it is at or below the close.
            FormulaData C1 = atr > C;
            return new FormulaPackage(new FormulaData[] { C1 }, "");
        }

        public override string LongName
        {
            get { return "ATR sar status"; }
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

/*
 * Measures how far the ATRSAR series sits from the close, as a fraction of the close, for each
 * bar. The same three parameters as the status scan feed ATRSAR, and the relative distance is the
 * only output.
 */
using System;

using Easychart.Finance;
using Easychart.Finance.DataProvider;

namespace FML.Scan
{
    public class AtrDist : FormulaBase
    {
        public double NATR = 0;
        public double NEMA = 0;
        public double FACTOR = 0;

        public AtrDist()
        {
            AddParam("NAtr", "10", "0", "1000", "", FormulaParamType.Double);
            AddParam("NEma", "10", "0", "1000", "", FormulaParamType.Double);
            AddParam("Factor", "1", "0", "100", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            FormulaData atr = ATRSAR(NATR, NEMA, FACTOR); atr.Name = "M";
            // Dividing by C makes the distance relative. For example, ATRSAR 105 with close 100
            // gives (105 - 100) / 100 = 0.05, and ATRSAR 95 gives -0.05, so the sign shows which
            // side of the close the line is on.
            FormulaData C1 = (atr - C)/C;
            return new FormulaPackage(new FormulaData[] { C1 }, "");
        }

        public override string LongName
        {
            get { return "The distance between atr sar and closing price"; }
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

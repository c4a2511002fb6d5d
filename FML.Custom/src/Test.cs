/*
 * Defines a formula whose Run stores the given provider and returns the inherited C, unchanged, as
 * the only entry of a package built with an empty string.
 */
using Easychart.Finance;
using Easychart.Finance.DataProvider;
using Easychart.Finance.Syntax;

namespace FML.Custom
{
    public class Test : FormulaBase
    {
        public Test() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            FormulaData[] datas;
            DataProvider = DP;
            // The local C hides the inherited member, so this.C is needed to read the base value.
            var C = (FormulaData)this.C;
            datas = new FormulaData[] { C};
            return new FormulaPackage(datas, "");
        }

        public override string LongName
        {
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}

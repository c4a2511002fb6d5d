/*
 * Defines a formula whose Run stores the given provider, divides the inherited C by 2 and returns
 * that result as the only entry of a package built with an empty string.
 */
using Easychart.Finance;
using Easychart.Finance.DataProvider;
using Easychart.Finance.Syntax;

namespace FML.Custom
{
    public class LowerC : FormulaBase
    {
        public LowerC() { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            FormulaData[] datas;
            DataProvider = DP;
            // The local shares the class name, which C# allows inside a method.
            var LowerC = (FormulaData)(C / 2);
            datas = new FormulaData[] { LowerC};
            return new FormulaPackage(datas, "");
        }

        public override string LongName
        {
            get { return "LowerC"; }
        }

        public override string Description
        {
            get { return "adf"; }
        }
    }
}

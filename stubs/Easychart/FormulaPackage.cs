// Stands in for Easychart.Finance.FormulaPackage, the lines a formula's Run returns.
namespace Easychart.Finance
{
    public class FormulaPackage
    {
        public FormulaData[] Datas;
        public string Label;

        public FormulaPackage(FormulaData[] datas, string label)
        {
            Datas = datas;
            Label = label;
        }
    }
}

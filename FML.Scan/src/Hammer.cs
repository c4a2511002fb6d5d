/*
 * Flags bars with a small body whose lower shadow is longer than the upper shadow. The body is
 * measured with ABS, so the color of the bar does not matter.
 */
using Easychart.Finance;
using Easychart.Finance.DataProvider;

namespace FML.Scan
{
    public class Hammer : FormulaBase
    {
        public Hammer()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP; 
            // The body is |O - C| / C, limited to 0..0.02. The shadows are measured from the
            // higher and lower of O and C. For example, O=50, C=50.5, H=50.6, L=48 gives a body of
            // about 0.0099, an upper shadow of 0.1 and a lower shadow of 2, so the bar matches.
            FormulaData cond = BETWEEN(ABS(O - C) / C, 0, 0.02) & (H - MAX(O, C)) < MIN(C, O) - L;
            return new FormulaPackage(new FormulaData[] { cond }, "");
        }

        public override string LongName
        {
            get { return "Hammer, Hanging Man"; }
        }

        public override string Description
        {
            get
            {
                return @"The resulting candlestick looks like a square lollipop with a long stick. The long stick below represents the long lower shadow that forms from the intraday low. The high for the day is near the open or the close, depending on which of the two is higher.";
            }
        }
    }
}

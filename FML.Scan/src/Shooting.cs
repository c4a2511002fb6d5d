/*
 * Flags bars with a small body whose upper shadow is longer than the lower shadow. It uses the
 * same body test as the hammer scan with the shadow comparison flipped.
 */
using Easychart.Finance;
using Easychart.Finance.DataProvider;

namespace FML.Scan
{
    public class Shooting : FormulaBase
    {
        public Shooting()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP; 
            // Only the > differs from the hammer scan. For example, O=50, C=50.4, H=53, L=49.9
            // gives a body of about 0.0079, an upper shadow of 2.6 and a lower shadow of 0.1, so
            // the bar matches.
            FormulaData cond = BETWEEN(ABS(O - C) / C, 0, 0.02) & (H - MAX(O, C)) > MIN(C, O) - L;
            return new FormulaPackage(new FormulaData[] { cond }, "");
        }

        public override string LongName
        {
            get { return "Shooting Star"; }
        }

        public override string Description
        {
            get
            {
                return @"A shooting star candlestick forms when a security advances significantly higher after the open, but gives up most or all of its intraday gain to close well off of its high. As opposed to the hanging man or the hammer, a shooting star looks like an upside down square lollipop with a long stick. Sometimes there will be a short lower shadow, but not always.
";
            }
        }
    }
}

/*
 * Three-period stochastic crossing scan. K is a 3-bar average of the raw value and D is a 3-bar
 * average of K. The first signal requires K to cross D while K is low, and the second requires D
 * to cross K while K is high.
 */
using Easychart.Finance;
using Easychart.Finance.DataProvider;

namespace FML.Scan
{
    public class SDStochSigCross : FormulaBase
    {
        public SDStochSigCross()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            // The raw value places the close within the 3-bar range, scaled to 0..100. For
            // example, close 21, low 20 and high 24 give 25.
            FormulaData A = (CLOSE - LLV(LOW,3) ) / (HHV(HIGH, 3) - LLV(LOW, 3)) * 100;
            A.Name = "A";
            FormulaData K = MA(A, 3); K.Name = "K";
            FormulaData D = MA(K, 3); D.Name = "D";
            // The zones do not overlap: cond1 needs K between 0 and 35, and cond2 needs K between
            // 65 and 100. The CROSS argument order is reversed between the two signals.
            FormulaData cond1 = CROSS(K, D) & BETWEEN(K, 0, 35); cond1.SetAttrs("COLORBLUE");
            FormulaData cond2 = CROSS(D, K) & BETWEEN(K, 65, 100); cond2.SetAttrs("COLORRED");
            return new FormulaPackage(new FormulaData[] { cond1, cond2 }, "");
        }

        public override string LongName
        {
            get { return "VelvaDex Stoch 3 Period Signal Cross Strategy (STS-3a)"; }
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

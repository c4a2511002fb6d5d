/*
 * Holds a final margin result as public fields only; PRE, UnadjustedNRE and AdjustedNRE each start
 * with 18 slots, indexes 0 to 17.
 */
namespace Alvero.Trader.Data
{
    public class FinalMargin
    {
        public double TotalSSM;
        public double[] PRE = new double[18];
        public double[] UnadjustedNRE = new double[18];
        public double[] AdjustedNRE = new double[18];
        public double MarginBeforeOffset;
        public double Margin;
        public double Slack;
        public double Benefit;
        public double NoOffsetMargins;
        public int MarginNREPosition;

    }
}

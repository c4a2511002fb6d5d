/*
 * Holds one contract group's margin figures as public fields with no behaviour. PRE, AdjustedNRE
 * and UnadjustedNRE each start with 18 slots, while Deltas starts null and must be assigned before
 * use.
 */
namespace Alvero.Trader.Data
{
    public class ContractGroup
    {
        public string Group;
        public double[] PRE = new double[18];
        public double MinPRE;
        public int MinPREPosition;
        public double MinIMR;
        public double CSM;
        public double[] AdjustedNRE = new double[18];
        public double[] UnadjustedNRE = new double[18];
        public double Delta;
        public int DeltaPos;
        public double[] Deltas;
        public double CDM;
        public double SDM;
        public double SSMR;
        public double CSMR;
        public int SSM;
        public double After;
        public double Benefit;
        public double Slack;
        public double OffsetPremium;
    }
}

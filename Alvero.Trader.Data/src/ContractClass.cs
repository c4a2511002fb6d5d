/*
 * Holds one contract class's margin figures as public fields with no behaviour; NRE starts with 18
 * slots, indexes 0 to 17, until replaced.
 */
namespace Alvero.Trader.Data
{
    public class ContractClass
    {
        public string Class;
        public double[] NRE = new double[18];
        public double IMR;
        public double Delta;
        public string ContractGroup;
        public double CDM;
        public double After;
        public double Benefit;
        public double Slack;
        public double CSMR;
        public int CSM;
        public double MinPRE;
        public int MinPREPosition;
        public double OffsetPremium;
        public double SSMR;
    }
}

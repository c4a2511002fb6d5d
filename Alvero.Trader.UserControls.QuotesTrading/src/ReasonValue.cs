/*
 * Pairs reason text with a ReportOnlyReason value; ToString returns Reason, so converting an
 * instance to string shows only the text.
 */
using Alvero.Syvirix.API;
using Alvero.Trader.Data;

namespace Alvero.Trader.UserControls.QuotesTrading
{
    public class ReasonValue
    {
        public string Reason { get; set; }
        public ReportOnlyReason Value { get; set; }

        public override string ToString()
        {
            return Reason;
        }
    }
}

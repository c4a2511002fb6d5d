using Alvero.Trader.Data.Financial;

namespace Alvero.Web.Shared.WebAPI.Classes
{
    /// <summary>
    /// A broker consensus record as the financials web API sends it: the fields of the data
    /// model's BrokerConsensus.
    /// </summary>
    public class BrokerConsensusBase : BrokerConsensus
    {
    }
}

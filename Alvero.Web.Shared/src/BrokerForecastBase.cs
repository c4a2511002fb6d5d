using Alvero.Trader.Data.Financial;

namespace Alvero.Web.Shared.WebAPI.Classes
{
    /// <summary>
    /// A broker forecast record as the financials web API sends it: the fields of the data
    /// model's BrokerForecast.
    /// </summary>
    public class BrokerForecastBase : BrokerForecast
    {
    }
}

// Stands in for Easychart.Finance.DataClient's DataClientBase and EasyChartDataClient, the clients that download symbol data for the chart; the chart here takes its data from the product's own managers, so they download nothing.
namespace Easychart.Finance.DataClient
{
    public abstract class DataClientBase
    {
    }

    public class EasyChartDataClient : DataClientBase
    {
    }
}

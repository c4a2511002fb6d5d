// Stands in for Easychart.Finance.DataProvider.DataManagerBase, the source a data provider belongs to.
namespace Easychart.Finance.DataProvider
{
    public abstract class DataManagerBase
    {
    }
}

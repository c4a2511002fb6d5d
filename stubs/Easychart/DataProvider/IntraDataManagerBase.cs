// Stands in for Easychart.Finance.DataProvider.IntraDataManagerBase, the base of the managers that load a symbol's bars on request.
namespace Easychart.Finance.DataProvider
{
    public abstract class IntraDataManagerBase : DataManagerBase
    {
    }
}

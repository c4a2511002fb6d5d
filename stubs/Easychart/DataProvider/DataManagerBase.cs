// Stands in for Easychart.Finance.DataProvider.DataManagerBase, the source a data provider belongs to.
namespace Easychart.Finance.DataProvider
{
    public abstract class DataManagerBase
    {
        /// <summary>The bars of the symbol; count is how many the caller asks for.</summary>
        public abstract IDataProvider GetData(string code, int count);
    }
}

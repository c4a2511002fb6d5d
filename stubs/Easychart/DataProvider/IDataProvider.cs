// Stands in for Easychart.Finance.DataProvider.IDataProvider, the price series a formula runs on.
namespace Easychart.Finance.DataProvider
{
    public interface IDataProvider
    {
        /// <summary>The series of that name: "OPEN", "HIGH", "LOW", "CLOSE", "VOLUME" or "DATE".</summary>
        double[] this[string name] { get; }
    }
}

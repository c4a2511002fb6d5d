using System.Data;

namespace Alvero.Trader.Data
{
    /// <summary>
    /// The depth table of the quotes dataset; the dataset takes it but holds no columns of it.
    /// </summary>
    public class DepthsTable : DataTable
    {
    }
}

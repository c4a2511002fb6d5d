using System.Collections.ObjectModel;
using Alvero.Trader.Data;
using Retlang;

namespace Alvero.Trader.Managers
{
    /// <summary>
    /// Maintains a collection of the near contracts in all relevant markets
    /// </summary>
    public class NearContracts : KeyedCollection<string, Instrument>
    {
        /// <summary>
        /// Keyed by symbol, so adding a second contract with the same symbol throws instead of
        /// replacing it.
        /// </summary>
        protected override string GetKeyForItem(Instrument item) { return item.Symbol; }
    }
}

/*
 * Keeps futures accounts in insertion order, looked up by Account; adding an item whose Account is
 * already present throws.
 */
using System.Collections.ObjectModel;

namespace Alvero.Trader.Data
{
    public class FuturesAccounts : KeyedCollection<string, FuturesAccount>
    {
        public FuturesAccounts()
        {
        }

        protected override string GetKeyForItem(FuturesAccount item)
        {
            return item.Account;
        }

    }
}

/*
 * Keeps single orders keyed by ClientOrderID; adding an order whose ClientOrderID is already
 * present throws.
 */
using System.Collections.ObjectModel;

namespace Alvero.Trader.Data
{
    public class FuturesOrders : KeyedCollection<string, SingleOrder>
    {
        public FuturesOrders()
        {
        }

        protected override string GetKeyForItem(SingleOrder item)
        {
            return item.ClientOrderID;
        }

    } //EoF
}

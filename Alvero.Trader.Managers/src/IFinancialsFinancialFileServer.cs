/*
 * Declares a file store of Financials records that takes a list to add and loads or deletes by a
 * symbol string.
 */
using System.Collections.Generic;
using Alvero.Trader.Data.Financial;

namespace Alvero.Trader.Managers
{
    public interface IFinancialsFinancialFileServer
    {
        void AddFinancialsFiles(List<Financials> financials);

        List<Financials> LoadFinancialFiles(string symbol);

        void DeleteFinancialsFiles(string symbol);
    }
}

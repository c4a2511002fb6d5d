/*
 * Read-only contract for portfolio accounts: open a default or named store, close it, and load
 * every account or one by account code.
 */
using System.Collections.Generic;
using Alvero.Trader.Data.PELNETIXPortfolios;

namespace Alvero.Trader.Managers
{
    public interface IBDAPortfolioServer
    {
        void Open();
        void Open(string database);
        void Close();
        List<PELNETIXAccount> LoadAccounts();
        PELNETIXAccount LoadAccount(string accountcode);
    }
}

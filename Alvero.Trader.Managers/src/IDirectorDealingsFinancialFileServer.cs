/*
 * File-based director dealings store: write a batch of records, read back one symbol's records, or
 * delete that symbol's file.
 */
using System.Collections.Generic;
using Alvero.Trader.Data.Financial;

namespace Alvero.Trader.Managers
{
    public interface IDirectorDealingsFinancialFileServer
    {
        void AddDirectorDealingsFile(List<DirectorDealings> directorDealingsList);
        List<DirectorDealings> LoadDirectorDealingsFile(string symbol);
        void DeleteDirectorDealingsFile(string symbol);
    }
}

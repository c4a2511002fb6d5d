/*
 * Database contract for director dealings: open a default or named store and close it, add one or
 * a list, update or remove one, defragment, and load all dealings, one symbol's dealings, or
 * dealings by update date.
 */
using System;
using System.Collections.Generic;
using Alvero.Trader.Data.Financial;

namespace Alvero.Trader.Managers
{
    public interface IDirectorDealingsFinancialServer
    {
        void Open();
        void Open(string database);
        void Close();
        void AddDirectorDealings(DirectorDealings directorDealings);
        void AddDirectorDealings(List<DirectorDealings> directorDealings);
        void UpdateDirectorDealings(DirectorDealings directorDealings);
        void RemoveDirectorDealings(DirectorDealings directorDealings);
        void Defragment();
        List<DirectorDealings> LoadDirectorDealings();
        List<DirectorDealings> LoadDirectorDealings(string symbol);
        List<DirectorDealings> LoadDirectorDealingsUpdate(DateTime updatedDate);
        
    }
}

/*
 * Database contract for dividend history: open a default or named store and close it, add one or a
 * list, remove by symbol or by record, rename an instrument's symbol and name, defragment, and
 * load all, by symbol, or by update date.
 */
using System;
using System.Collections.Generic;
using Alvero.Trader.Data.Financial;

namespace Alvero.Trader.Managers
{
    public interface IDividendHistoryFinancialServer
    {
        void Open();
        void Open(string database);
        void Close();
        void AddDividendHistory(DividendHistory dividendHistory);
        void AddDividendHistory(List<DividendHistory> dividendHistory);
        void RemoveDividendHistory(string symbol);
        void RemoveDividendHistory(DividendHistory dividendHistory);
        void ChangeInstrument(string oldSymbol, string newSymbol, string newName);
        void Defragment();
        List<DividendHistory> LoadDividendHistory();
        List<DividendHistory> LoadDividendHistory(string symbol);
        List<DividendHistory> LoadDividendHistoryUpdate(DateTime updatedDate);
    }
}

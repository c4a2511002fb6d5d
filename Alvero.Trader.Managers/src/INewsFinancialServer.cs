/*
 * Declares a store of News items used between Open and Close. News can be added singly or as a
 * list, removed by item or by symbol, and loaded in full, by symbol, by event date or by updated
 * date.
 */
using System;
using System.Collections.Generic;
using Alvero.Trader.Data.Financial;

namespace Alvero.Trader.Managers
{
    public interface INewsFinancialServer
    {
        void Open();

        void Open(string database);

        void Close();

        void AddFinancialsNews(News news);

        void AddFinancialsNews(List<News> news);

        void RemoveFinancialsNews(string symbol);

        void RemoveFinancialsNews(News news);

        void ChangeInstrument(string oldSymbol, string newSymbol, string newName);

        void Defragment();

        List<News> LoadFinancialsNews();

        List<News> LoadFinancialsNews(string symbol);

        List<News> LoadFinancialsNews(DateTime eventdate);

        List<News> LoadFinancialsNewsUpdate(DateTime updatedDate);
    }
}

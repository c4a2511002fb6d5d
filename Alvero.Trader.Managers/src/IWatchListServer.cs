/*
 * Declares a store of Watchlist records and the InstrumentSymbol entries that belong to them.
 * Watchlists load in full or by id, while symbols are looked up by list name, or by list name and
 * code.
 */
using System.Collections.Generic;
using Alvero.Trader.Data.WatchList;

namespace Alvero.Trader.Managers
{
    public interface IWatchListServer
    {
        void Open();

        void Open(string database);

        void Close();

        void AddWatchList(Watchlist watchlist);

        void AddWatchList(List<Watchlist> watchlists);

        void AddInstrumentSymbol(InstrumentSymbol instrumentSymbol);

        void AddInstrumentSymbol(List<InstrumentSymbol> instrumentSymbols);

        void RemoveWatchList(Watchlist watchlist);

        void RemoveInstrumentSymbol(InstrumentSymbol instrumentSymbol);

        List<Watchlist> LoadWatchLists();

        Watchlist LoadWatchList(string id);

        List<InstrumentSymbol> LoadInstrumentSymbols(string listname);

        InstrumentSymbol LoadInstrumentSymbol(string listname, string code);

        /// <summary>
        /// Takes only a code and no list name, so the count is not restricted to one watchlist.
        /// </summary>
        int InstrumentSymbolCount(string code);
    }
}

/*
 * Gives the application static access to stored watchlists and raises events when they change. The
 * static constructor opens one WatchListObjectDataServer on the configured path, and Close and
 * Open reuse that same instance. Each change is written first and notified afterwards: saves raise
 * UpdatedWatchList, and a symbol deletion raises DeletedWatchListItem followed by UpdatedWatchList
 * with freshly loaded lists. A whole-list deletion raises DeletedWatchList last.
 */
using System.Collections.Generic;
using Alvero.Providers;
using Alvero.Trader.Data;
using NLog;
using Alvero.Trader.Data.WatchList;
using System;


namespace Alvero.Trader.Managers
{
    public class WatchListsManager
    {
        private static Logger log;

        private static IWatchListServer dbWatchList;

        /// <summary>
        /// Called if the list of watchlists is changed
        /// </summary>
        public static event EventHandler<FinancialEventArgs<Watchlist>> UpdatedWatchList;

        /// <summary>
        /// Used if a watchlist is entirely deleted
        /// </summary>
        public static event EventHandler<WatchListEventArg<Watchlist>> DeletedWatchList;

        ///<summary>
        /// Used if an instrument within a watchlist is deleted
        ///</summary>
        public static event EventHandler<WatchListEventArg<InstrumentSymbol>> DeletedWatchListItem;

        public static event EventHandler<Alvero.Trader.Data.ProgressEventArgs> ProgressUpdate;

        

        static WatchListsManager()
        {
            log = LogManager.GetCurrentClassLogger();

            log.Info("WatchList manager started");

            dbWatchList = new WatchListObjectDataServer();
            dbWatchList.Open(dBSettings.WatchListdB);
          
            log.Info("WatchList manager initialization finished");
        }

        public static void Close()
        {
            dbWatchList.Close();
        }

        public static void Open()
        {
            dbWatchList.Open(dBSettings.WatchListdB);
        }
        
        /// <summary>
        /// The elapsed time is logged in the finally block, so it is logged even when loading
        /// throws.
        /// </summary>
        public static List<Watchlist> GetWatchLists()
        {
            try
            {
                StopWatch.Start();
                return dbWatchList.LoadWatchLists();
            }
            finally
            {
                log.Info("WatchList retrieved in : " + StopWatch.Finish().ToString() + " secs");
            }
        }

        public static Watchlist GetWatchList(string name)
        {
           return dbWatchList.LoadWatchList(name);
        }

        /// <summary>
        /// Returns the first stored list in query order. When no list is stored, it creates, stores
        /// and returns one named "Default" dated today, so later calls find that stored list.
        /// </summary>
        public static Watchlist GetFirstWatchList()
        {
            var list = dbWatchList.LoadWatchLists();
            if (list.Count > 0)
            {
                return list[0];
            }
            Watchlist watchlist = new Watchlist("Default", "Default Watchlist", DateTime.Today);
            dbWatchList.AddWatchList(watchlist);
            return watchlist;
        }
        
        public static InstrumentSymbol GetInstrumentSymbol(string watchlistname, string symbolcode)
        {
          return dbWatchList.LoadInstrumentSymbol(watchlistname, symbolcode);
        }

        public static int GetInstrumentSymbolCount(string symbolcode)
        {
            return dbWatchList.InstrumentSymbolCount(symbolcode);
        }

        /// <summary>
        /// This overload notifies with every list reloaded from the store, while the list overload
        /// passes only the lists it was given.
        /// </summary>
        public static void Save(Watchlist watchlist)
        {
            dbWatchList.AddWatchList(watchlist);
            OnUpdatedWatchList(GetWatchLists());
        }

        public static void Save(List<Watchlist> watchlists)
        {
            dbWatchList.AddWatchList(watchlists);
            OnUpdatedWatchList(watchlists);
        }

        /// <summary>
        /// Exceptions from handlers are caught and discarded, so a save or delete does not fail
        /// because of a subscriber; handlers after the throwing one in the invocation list are not
        /// called.
        /// </summary>
        private static void OnUpdatedWatchList(List<Watchlist> list)
        {
            try
            {
                if (UpdatedWatchList != null)
                {
                    UpdatedWatchList(null, new FinancialEventArgs<Watchlist>(list));
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Each symbol goes through DeleteInstrumentSymbol first, so a list with three stored
        /// symbols raises three DeletedWatchListItem and three UpdatedWatchList events, each
        /// reloading all lists, before RemoveWatchList commits and DeletedWatchList fires.
        /// </summary>
        public static void DeleteWatchList(Watchlist watchlist)
        {
            foreach (var list in watchlist.InstrumentSymbols)
            {
                DeleteInstrumentSymbol(watchlist.Name, list.Code);
            }
            dbWatchList.RemoveWatchList(watchlist);
            OnDeletedWatchList(watchlist);

        }

        private static void OnDeletedWatchList(Watchlist watchlist)
        {
            if (DeletedWatchList != null)
            {
                DeletedWatchList(null, new WatchListEventArg<Watchlist>(watchlist));
            }
        }

        /// <summary>
        /// Does nothing when no symbol with this list name and code is stored. The server deletes
        /// without committing, so the removal is kept only after a later AddWatchList or
        /// RemoveWatchList commits.
        /// </summary>
        public static void DeleteInstrumentSymbol(string watchlistname, string symbolcode)
        {
            InstrumentSymbol instrument = GetInstrumentSymbol(watchlistname,symbolcode);
            if (instrument != null)
            {
                dbWatchList.RemoveInstrumentSymbol(instrument);
                OnDeletedWatchListItem(instrument);
                OnUpdatedWatchList(GetWatchLists());
            }

            
        }

        private static void OnDeletedWatchListItem(InstrumentSymbol instrument)
        {
            if (DeletedWatchListItem != null)
                DeletedWatchListItem(null, new WatchListEventArg<InstrumentSymbol>(instrument));

        }
    }
}

/*
 * Keeps watchlists and their instrument symbols in a db4o file database. Open creates the
 * container with LoadConfiguration's indexes and cascade rules and then activates every stored
 * object once; all other members use that container and need Open to have run first. Symbols are
 * separate objects tied to a list by their listname field, so the load methods rebuild each list's
 * InstrumentSymbols from a query. Only AddWatchList and RemoveWatchList commit; a symbol add or
 * remove on its own waits for the next commit.
 */
using System.Collections.Generic;
using Alvero.Trader.Data.WatchList;
using Db4objects.Db4o;
using Db4objects.Db4o.Query;
using Db4objects.Db4o.Config;
using System.Collections;

namespace Alvero.Trader.Managers
{
    internal class WatchListObjectDataServer : IWatchListServer
    {
        #region Fields
        private IObjectContainer db;
       
        /// <summary>
        /// Used only by the parameterless Open; as a relative path it resolves against the
        /// process's current directory.
        /// </summary>
        private string databasename = "WatchLists.db4";
       
        #endregion

        #region Private Methods

        /// <summary>
        /// Built fresh for each open: fields carrying the named transient attribute are not stored,
        /// queries by list name and by symbol listname and code are indexed, deleting a Watchlist
        /// or InstrumentSymbol also deletes the objects it references, and weak references are off,
        /// so loaded objects stay in the container's reference cache.
        /// </summary>
        private IConfiguration LoadConfiguration()
        {
            IConfiguration configuration = Db4oFactory.NewConfiguration();
            configuration.MessageLevel(1);
            configuration.MarkTransient("Alvero.Trader.Data.FieldTransient");
            configuration.OptimizeNativeQueries(true);
            configuration.ObjectClass(typeof(Watchlist)).ObjectField("name").Indexed(true);
            configuration.ObjectClass(typeof(Watchlist)).CascadeOnDelete(true);
            configuration.ObjectClass(typeof(InstrumentSymbol)).ObjectField("listname").Indexed(true);
            configuration.ObjectClass(typeof(InstrumentSymbol)).ObjectField("code").Indexed(true);
            configuration.ObjectClass(typeof(InstrumentSymbol)).CascadeOnDelete(true);
            
            configuration.WeakReferences(false);
            return configuration;
        }


        #endregion

        #region Overridden Properties

        public IObjectContainer Database
        {
            get { return db; }
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Fills every stored Watchlist and InstrumentSymbol to depth 5, then sets activation depth
        /// 0 for later queries. With weak references off, these filled instances stay cached, and
        /// later queries return the same instances.
        /// </summary>
        private void ActivateAll()
        {
            foreach (Watchlist w in db.Query<Watchlist>())
            {
                db.Activate(w, 5); 
            }
              foreach (InstrumentSymbol s in db.Query<InstrumentSymbol>())
              {
                  db.Activate(s,5);
              }
              db.Ext().Configure().ActivationDepth(0);
        }

        public void Open()
        {
            db = Db4oFactory.OpenFile(LoadConfiguration(), databasename);
            ActivateAll();
        }

        /// <summary>
        /// WatchListsManager opens the server through this overload, passing its configured path.
        /// </summary>
        public void Open(string database)
        {
            db = Db4oFactory.OpenFile(LoadConfiguration(), database);
            ActivateAll();
        }

        public void Close()
        {
            db.Close();
        }

        /// <summary>
        /// Replaces any stored list of the same name: the stored list and its symbols are deleted
        /// and committed, the caller's symbols are stored one by one, each replacing a stored
        /// symbol with the same listname and code, and then the list is stored and committed.
        /// InstrumentSymbols must not be null.
        /// </summary>
        public void AddWatchList(Watchlist watchList)
        {
            Watchlist wl = GetWatchlist(watchList);
            if (wl != null)
            {
                RemoveWatchList(wl);
            }
            AddInstrumentSymbol(watchList.InstrumentSymbols);
            
            db.Set(watchList);
            Database.Commit();
        }
        
        /// <summary>
        /// Each list is saved with its own commits, so lists before a failing one stay saved.
        /// </summary>
        public void AddWatchList(List<Watchlist> watchLists)
        {
           foreach (Watchlist list in watchLists)
           {
               AddWatchList(list);
           }
        }
        
        /// <summary>
        /// Replaces by key without committing; two symbols in one batch with the same listname and
        /// code leave only the later one stored, because queries see earlier changes in the same
        /// transaction.
        /// </summary>
        public void AddInstrumentSymbol(InstrumentSymbol instrumentSymbol)
        {
            InstrumentSymbol list = GetInstrumentSymbol(instrumentSymbol);
            if (list != null)
            {
                db.Delete(list);
            }
            db.Set(instrumentSymbol);
           
        }

        public void AddInstrumentSymbol(List<InstrumentSymbol> instrumentSymbols)
        {
            foreach (InstrumentSymbol instrument in instrumentSymbols)
            {
               AddInstrumentSymbol(instrument);
            }
        }
        
        /// <summary>
        /// Deletes each listed symbol, then the list, which cascades to the objects it references,
        /// and commits once at the end.
        /// </summary>
        public void RemoveWatchList(Watchlist watchList)
        {
            foreach (InstrumentSymbol symbol in watchList.InstrumentSymbols)
            {
                RemoveInstrumentSymbol(symbol);
            }
                db.Delete(watchList);
                Database.Commit();
        }

        /// <summary>
        /// Not committed here; the deletion becomes permanent at the next commit from AddWatchList
        /// or RemoveWatchList.
        /// </summary>
        public void RemoveInstrumentSymbol(Alvero.Trader.Data.WatchList.InstrumentSymbol instrumentSymbol)
        {
            db.Delete(instrumentSymbol);

        }

        /// <summary>
        /// Returns the first list with this name, its InstrumentSymbols replaced by a listname
        /// query; any later lists with the same name are ignored, and null is returned when there
        /// is no match.
        /// </summary>
        public Watchlist LoadWatchList(string name)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(Watchlist));
            query.Descend("name").Constrain(name).Equal();
            IList results = query.Execute();

            if (results.Count > 0)
            {
                ((Watchlist)results[0]).InstrumentSymbols = LoadInstrumentSymbols(((Watchlist)results[0]).Name);
                return (Watchlist)results[0];
            }
            else
            {
                return null;
            }
         
        }

        /// <summary>
        /// Symbols are looked up by name, so two lists that share a name both receive the same
        /// symbols.
        /// </summary>
        public List<Watchlist> LoadWatchLists()
        {
            List<Watchlist> watchlists = new List<Watchlist>(db.Query<Watchlist>(typeof(Watchlist)));
            foreach (Watchlist list in watchlists)
            {
                 list.InstrumentSymbols = LoadInstrumentSymbols(list.Name);
            }

            return watchlists;
        }

        /// <summary>
        /// Both constraints apply together, so the first symbol matching both listname and code is
        /// returned, or null when none matches.
        /// </summary>
        public InstrumentSymbol LoadInstrumentSymbol(string listname, string code)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(InstrumentSymbol));
            query.Descend("listname").Constrain(listname).Equal();
            query.Descend("code").Constrain(code).Equal();

            IList results = query.Execute();

            if (results.Count > 0)
            {
                return (InstrumentSymbol)results[0];
            }
            else
                return null;
        }

        public List<InstrumentSymbol> LoadInstrumentSymbols(string listname)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(InstrumentSymbol));
            query.Descend("listname").Constrain(listname).Equal();
            IList results = query.Execute();

            List<InstrumentSymbol> list = new List<InstrumentSymbol>();

            foreach (InstrumentSymbol symbol in results)
            {
                list.Add(symbol);
            }
            return list;
        }

        /// <summary>
        /// Counts matches across all lists; a code held in three watchlists returns 3.
        /// </summary>
        public int InstrumentSymbolCount(string code)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(InstrumentSymbol));
            query.Descend("code").Constrain(code).Equal();
            IList results = query.Execute();

            List<InstrumentSymbol> list = new List<InstrumentSymbol>();

            foreach (InstrumentSymbol symbol in results)
            {
                list.Add(symbol);
            }
            return list.Count;
        }

        /// <summary>
        /// Unlike LoadWatchList, leaves InstrumentSymbols as stored; AddWatchList uses it to find
        /// the list to replace.
        /// </summary>
        public Watchlist GetWatchlist(Watchlist watchlist)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(Watchlist));
            query.Descend("name").Constrain(watchlist.Name).Equal();
            IList results = query.Execute(); 
            
            if (results.Count > 0)
            {
                return (Watchlist)results[0];
            }
            else
                return null;
        }

        public InstrumentSymbol GetInstrumentSymbol(InstrumentSymbol instrumentSymbol)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(InstrumentSymbol));
            query.Descend("listname").Constrain(instrumentSymbol.ListName).Equal();
            query.Descend("code").Constrain(instrumentSymbol.Code).Equal();
            IList results = query.Execute();
            if (results.Count > 0)
            {
                return (InstrumentSymbol)results[0];
            }
            else
                return null;
        }

        #endregion

        
    }
}

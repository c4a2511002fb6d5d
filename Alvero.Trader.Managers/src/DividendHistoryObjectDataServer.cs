/*
 * Keeps a db4o object file of DividendHistory records and serves adds, lookups, removals and
 * symbol changes against it. Open builds the configuration, opens the file named in databasename
 * and activates every stored record before dropping the activation depth to 0. Every other member
 * then works through the shared db container, so Open must run first. Incoming records are matched
 * by GetDividendHistory, inserted when absent and swapped for the stored copy only when Compare
 * reports a difference. The list overloads, removal by symbol and ChangeInstrument commit once at
 * the end, while the single-object add and remove leave the commit to the caller.
 */
namespace Alvero.Trader.Managers
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Db4objects.Db4o;
    using Db4objects.Db4o.Config;
    using Db4objects.Db4o.Ext;
    using Db4objects.Db4o.Query;
    using Alvero.Trader.Data.Financial;
    using Db4objects.Db4o.Internal;
    using Db4oTools;
    using NLog;

    #endregion

    public class DividendHistoryObjectDataServer : IDividendHistoryFinancialServer
    {       
        #region Private Members

        /// <summary>
        /// Container shared by every method; it stays null until Open, so any call before it throws
        /// NullReferenceException.
        /// </summary>
        private IObjectContainer db = null;
        /// <summary>
        /// File name used by both Open and Defragment; Open(string) replaces it, so a later
        /// Defragment works on the file last opened.
        /// </summary>
        private string databasename = "DividendHistory.db4";

        #endregion

        #region Private Methods

        /// <summary>
        /// Loads the db4o configuration.
        /// </summary>
        /// <returns></returns>
        private IConfiguration LoadConfiguration()
        {
            // A fresh configuration is built on each Open and applies only to the container opened
            // with it.
            IConfiguration config = Db4oFactory.NewConfiguration();

            config.MessageLevel(1);
            // Fields carrying the attribute named here are left out when objects are stored.
            config.MarkTransient("Alvero.Trader.Data.FieldTransient");
            config.OptimizeNativeQueries(true);
            // These are stored field names, not property names, and the SODA queries below pass
            // the same spellings to Descend.
            config.ObjectClass(typeof(DividendHistory)).ObjectField("symbol").Indexed(true);
            config.ObjectClass(typeof(DividendHistory)).ObjectField("date_stamp").Indexed(true);
            config.ObjectClass(typeof(DividendHistory)).ObjectField("declaration_date").Indexed(true);
            config.ObjectClass(typeof(DividendHistory)).ObjectField("declaration_period").Indexed(true);
            config.ObjectClass(typeof(DividendHistory)).ObjectField("dividend_amount").Indexed(true);
            config.ObjectClass(typeof(DividendHistory)).ObjectField("dividend_number").Indexed(true);
            config.ObjectClass(typeof(DividendHistory)).ObjectField("last_date_to_register").Indexed(true);
            config.ObjectClass(typeof(DividendHistory)).ObjectField("last_mod_date").Indexed(true);
            config.ObjectClass(typeof(DividendHistory)).ObjectField("literal").Indexed(true);
            config.ObjectClass(typeof(DividendHistory)).ObjectField("payment_date").Indexed(true);
            config.ObjectClass(typeof(DividendHistory)).ObjectField("rev_dividend_share").Indexed(true);
            config.ObjectClass(typeof(DividendHistory)).ObjectField("dividend_sub_type").Indexed(true);
            config.ObjectClass(typeof(DividendHistory)).ObjectField("dividend_sub_type").Indexed(true);
            config.ObjectClass(typeof(DividendHistory)).ObjectField("LastDateToTrade").Indexed(true);            
            // Deleting a DividendHistory also deletes the objects it references, so every Delete
            // below reaches those as well.
            config.ObjectClass(typeof(DividendHistory)).CascadeOnDelete(true);
            // With weak references off, the container keeps strong references to every object it
            // has loaded, so activated records stay in memory while it is open.
            config.WeakReferences(false);

            return config;
        }

        /// <summary>
        /// Gets the database.
        /// </summary>
        /// <value>The database.</value>
        public IObjectContainer Database
        {
            // Exposes the live container so callers can query or commit directly; it is null
            // before Open.
            get { return this.db; }
        }

        /// <summary>
        /// Activates all.
        /// </summary>
        private void ActivateAll()
        {
            // Activates each stored record five levels deep right after opening, so records and
            // the objects they hold are filled in before callers see them.
            foreach (DividendHistory dividendHistory in db.Query<DividendHistory>())
            {
                db.Activate(dividendHistory, 5);
            }

            // From here on, queries do not activate their results themselves; records activated
            // above stay filled because the container still holds them.
            db.Ext().Configure().ActivationDepth(0); 
        }

        /// <summary>
        /// Opens this instance.
        /// </summary>
        public void Open()
        {
            // Calling Open again without Close replaces db and leaves the earlier container open.
            this.db = Db4oFactory.OpenFile(this.LoadConfiguration(), databasename);
            ActivateAll();
        }

        /// <summary>
        /// Opens the specified database.
        /// </summary>
        /// <param name="database">The database.</param>
        public void Open(string database)
        {
            // The name is kept, so a later Defragment or parameterless Open uses this file.
            databasename = database;
            Open();            
        }

        /// <summary>
        /// Closes this instance.
        /// </summary>
        public void Close()
        {
            // Afterwards db still refers to the closed container, so every other method needs
            // another Open before use.
            this.db.Close();
        }

        public void Defragment()
        {

            // The file has to be closed before Run defragments it, and Open then rebuilds db and
            // reactivates everything; if Run throws, db is left closed.
            Defragment defragmentor = new Defragment();
            db.Close();
            defragmentor.Run(this.databasename, true);

            Open();
        }

        #endregion

        #region Financials Public Methods

        /// <summary>
        /// Add DividendHistory
        /// </summary>
        /// <param name="dividendHistory">Object</param>
        /// <returns>void</returns>
        public void AddDividendHistory(DividendHistory dividendHistory)
        {
            // A dividend counts as the same record when its eleven key fields are equal; a change
            // to any one of them adds a new row instead of replacing the old one.
            DividendHistory dbDividendHistory = GetDividendHistory(dividendHistory);
            if (dbDividendHistory == null)
            {
                // Set only queues the insert; nothing is committed here, so single calls need a
                // later Commit, which the list overload supplies.
                db.Set(dividendHistory);
            }
            else
            {
                // Compare also looks at fields outside the lookup, such as last_mod_date, so an
                // updated version of the record replaces the stored one.
                if (!dividendHistory.Compare(dbDividendHistory))
                {
                    // Delete comes before Set, so after commit one record remains for these keys;
                    // when Compare returns true the incoming object is dropped and the stored one
                    // kept.
                    db.Delete(dbDividendHistory);
                    db.Set(dividendHistory);
                }
            }
        }

        /// <summary>
        /// Each record goes through the single add in list order, and one Commit at the end covers
        /// the whole batch; an exception part way leaves the earlier changes uncommitted.
        /// </summary>
        public void AddDividendHistory(List<DividendHistory> dividendHistory)
        {            
            foreach (DividendHistory adividendHistory in dividendHistory)
            {
                AddDividendHistory(adividendHistory);
            }
            this.Database.Commit();
        }

        /// <summary>
        /// Remove DividendHistory
        /// </summary>
        /// <param name="symbol">Symbol</param>
        /// <returns>void</returns>
        public void RemoveDividendHistory(string symbol)
        {
            // Uses the same symbol query as LoadDividendHistory, deletes each match, then commits
            // once for all of them.
            List<DividendHistory> dividends = LoadDividendHistory(symbol);
            
            foreach(DividendHistory dividendHistory in dividends)
            {
                db.Delete(dividendHistory);
            }

            db.Commit();
        }

        public void RemoveDividendHistory(DividendHistory dividendHistory)
        {
            // Deletes an object loaded from this container; no commit is made here.
            db.Delete(dividendHistory);
        }

        /// <summary>
        /// Get All DividendHistory
        /// </summary>
        /// <returns>List</returns>
        public List<DividendHistory> LoadDividendHistory()
        {
            // Copies every stored DividendHistory into a new list, so changing the list does not
            // touch the database.
            return new List<DividendHistory>(db.Query<DividendHistory>(typeof(DividendHistory)));
        }

        /// <summary>
        /// Given symbol
        /// </summary>
        /// <param name="symbol">Symbol</param>
        /// <returns>List</returns>
        public List<DividendHistory> LoadDividendHistory(string symbol)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(DividendHistory));
            // Equality match on the stored symbol field; an empty list is returned when nothing
            // matches.
            query.Descend("symbol").Constrain(symbol).Equal();

            IList results = query.Execute();

            List<DividendHistory> dividendHistorys = new List<DividendHistory>();

            // Copies the untyped IList result into a typed list.
            foreach (DividendHistory dividendHistory in results)
            {
                dividendHistorys.Add(dividendHistory);
            }

            return dividendHistorys;
        }

        /// <summary>
        /// Given updated date.
        /// </summary>
        /// <param name="updatedDate">Updated date</param>        
        /// <returns>List</returns>
        public List<DividendHistory> LoadDividendHistoryUpdate(DateTime updatedDate)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(DividendHistory));
            // Matches the exact DateTime, not a range, so a record stored at 10:30 is not returned
            // for 10:00 of the same day.
            query.Descend("updatedDate").Constrain(updatedDate).Equal();

            IList results = query.Execute();

            List<DividendHistory> dividendHistorys = new List<DividendHistory>();

            foreach (DividendHistory dividendHistory in results)
            {
                dividendHistorys.Add(dividendHistory);
            }

            return dividendHistorys;
        }


        /// <summary>
        /// Change Company Symbol and Name
        /// </summary>
        /// <param name="oldSymbol">Old symbol</param>
        /// <param name="newSymbol">New symbol</param>
        /// <param name="newName">New name</param>
        /// <returns>void</returns>        
        public void ChangeInstrument(string oldSymbol, string newSymbol, string newName)
        {
            // A null or empty symbol ends the call before any query or commit, so nothing is
            // renamed.
            if (oldSymbol == null || oldSymbol == "")
                return;

            if (newSymbol == null || newSymbol == "")
                return;
            
            List<DividendHistory> dividends = LoadDividendHistory(oldSymbol);

            foreach (DividendHistory dividend in dividends)
            {
                dividend.Symbol = newSymbol;

                // A null name leaves CompanyName as it is; an empty string still overwrites it.
                if (newName != null)
                    dividend.CompanyName = newName;

                // Set on an object the container already holds updates it in place rather than
                // adding a copy.
                db.Set(dividend);
            }

            // One commit covers every renamed record.
            db.Commit();
        }

        #endregion

       #region Private Members


        /// <summary>
        /// Get DividendHistory That Matches All Key Fields
        /// </summary>
        /// <param name="dividendHistory">Object</param>
        /// <returns>DividendHistory</returns>
        public DividendHistory GetDividendHistory(DividendHistory dividendHistory)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(DividendHistory));
            // The constraints are combined with AND; last_mod_date and LastDateToTrade are indexed
            // but take no part in the match.
            query.Descend("symbol").Constrain(dividendHistory.Symbol).Equal();
            query.Descend("date_stamp").Constrain(dividendHistory.Date_stamp).Equal();
            query.Descend("declaration_date").Constrain(dividendHistory.Declaration_date).Equal();
            query.Descend("declaration_period").Constrain(dividendHistory.Declaration_period).Equal();
            query.Descend("dividend_amount").Constrain(dividendHistory.Dividend_amount).Equal();
            query.Descend("dividend_number").Constrain(dividendHistory.Dividend_number).Equal();
            query.Descend("last_date_to_register").Constrain(dividendHistory.Last_date_to_register).Equal();
            query.Descend("literal").Constrain(dividendHistory.Literal).Equal();
            query.Descend("payment_date").Constrain(dividendHistory.Payment_date).Equal();
            query.Descend("rev_dividend_share").Constrain(dividendHistory.Rev_dividend_share).Equal();
            query.Descend("dividend_sub_type").Constrain(dividendHistory.Dividend_sub_type).Equal();

            IList results = query.Execute();

            if (results.Count > 0)
            {
                // When several stored records share these keys, only the first in result order is
                // returned.
                return (DividendHistory)results[0];
            }
            else
            {
                return null;
            }            
        }
       
        #endregion

    }
}

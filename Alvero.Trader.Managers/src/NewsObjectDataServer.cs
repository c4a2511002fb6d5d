/*
 * Keeps News items in a db4o file and serves adds, lookups, removals and symbol changes on them.
 * Open builds the configuration, opens databasename and activates every stored item before setting
 * the activation depth to 0. Every other method uses the shared db container, so Open comes first.
 * An incoming item is matched on symbol, header, dateStamp and source by GetFinancialsNews, stored
 * when new, and swapped for the stored copy only when Compare reports a difference. Batch adds,
 * removal by symbol and ChangeInstrument commit once at the end; the single add and single remove
 * leave commits to the caller.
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

    public class NewsObjectDataServer : INewsFinancialServer
    {
        #region Private Members

        /// <summary>
        /// Null until Open; every method works through it.
        /// </summary>
        private IObjectContainer db = null;
        /// <summary>
        /// Used by both Open and Defragment; Open(string) replaces it.
        /// </summary>
        private string databasename = "News.db4";

        #endregion
              
        #region Database Methods

        /// <summary>
        /// Loads the db4o configuration.
        /// </summary>
        /// <returns></returns>
        private IConfiguration LoadConfiguration()
        {
            IConfiguration config = Db4oFactory.NewConfiguration();

            config.MessageLevel(1);
            // Fields carrying the attribute named here are left out when items are stored.
            config.MarkTransient("Alvero.Trader.Data.FieldTransient");
            config.OptimizeNativeQueries(true);
            // Indexed names are stored field names and match the strings used in the queries
            // below.
            config.ObjectClass(typeof(News)).ObjectField("symbol").Indexed(true);
            config.ObjectClass(typeof(News)).ObjectField("header").Indexed(true);
            config.ObjectClass(typeof(News)).ObjectField("dateStamp").Indexed(true);
            config.ObjectClass(typeof(News)).ObjectField("source").Indexed(true);
            config.ObjectClass(typeof(News)).ObjectField("updatedDate").Indexed(true);
            // Deleting a News item also deletes the objects it references.
            config.ObjectClass(typeof(News)).CascadeOnDelete(true);
            // Strong references keep every loaded item in memory while the container is open.
            config.WeakReferences(false);

            return config;
        }

        /// <summary>
        /// Gets the database.
        /// </summary>
        /// <value>The database.</value>
        public IObjectContainer Database
        {
            get { return this.db; }
        }

        /// <summary>
        /// Activates all.
        /// </summary>
        private void ActivateAll()
        {
            // Activates each item five levels deep; after the depth drops to 0, queries no longer
            // activate results, so items held from here stay filled.
            foreach (News news in db.Query<News>())
            {
                db.Activate(news, 5);
            }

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
            databasename = database;
            Open();            
        }

        /// <summary>
        /// Closes this instance.
        /// </summary>
        public void Close()
        {
            this.db.Close();
        }

        public void Defragment()
        {

            // Close must come before Run defragments the file, and Open then restores db; if Run
            // throws, db stays closed.
            Defragment defragmentor = new Defragment();
            db.Close();
            defragmentor.Run(this.databasename, true);

            Open();
        }

        #endregion

        #region Financials Public Methods

        /// <summary>
        /// Add Financials News
        /// </summary>
        /// <param name="news">Object</param>
        /// <returns>void</returns>
        public void AddFinancialsNews(News news)
        {
            // Lookup by the four key fields, so a changed header or source adds a second item
            // rather than replacing the first.
            News dbNews = GetFinancialsNews(news);
            if (dbNews == null)
            {
                db.Set(news);
            }
            else
            {
                // With no difference the stored item stays and the incoming one is not stored;
                // otherwise delete comes before set, so one item per key set remains.
                if (!news.Compare(dbNews))
                {
                    db.Delete(dbNews);
                    db.Set(news);
                }
            }
        }

        /// <summary>
        /// Single commit for the whole batch.
        /// </summary>
        public void AddFinancialsNews(List<News> news)
        {            
            foreach (News anews in news)
            {
                AddFinancialsNews(anews);
            }
            this.Database.Commit();
        }

        /// <summary>
        /// Remove Financials News
        /// </summary>
        /// <param name="symbol">Symbol</param>
        /// <returns>void</returns>
        public void RemoveFinancialsNews(string symbol)
        {
            // Uses the same symbol query as LoadFinancialsNews, deletes each match and commits
            // once.
            List<News> news = LoadFinancialsNews(symbol);
            
            foreach(News anews in news)
            {
                db.Delete(anews);
            }

            db.Commit();
        }

        public void RemoveFinancialsNews(News news)
        {
            // No commit here; the caller must commit.
            db.Delete(news);
        }

        /// <summary>
        /// Get All Financials News
        /// </summary>
        /// <returns>List</returns>
        public List<News> LoadFinancialsNews()
        {
            return new List<News>(db.Query<News>(typeof(News)));
        }

        /// <summary>
        /// Given symbol
        /// </summary>
        /// <param name="symbol">Symbol</param>
        /// <returns>List</returns>
        public List<News> LoadFinancialsNews(string symbol)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(News));
            query.Descend("symbol").Constrain(symbol).Equal();

            IList results = query.Execute();

            List<News> financialsNewss = new List<News>();

            foreach (News financialsNews in results)
            {
                financialsNewss.Add(financialsNews);
            }

            return financialsNewss;
        }

        public List<News> LoadFinancialsNews(DateTime eventDate)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(News));
            // On-or-after match on dateStamp: an eventDate at midnight returns every item from
            // that moment on.
            query.Descend("dateStamp").Constrain(eventDate).Greater().Equal();

            IList results = query.Execute();

            List<News> financialsNewss = new List<News>();

            foreach (News financialsNews in results)
            {
                financialsNewss.Add(financialsNews);
            }

            return financialsNewss;
        }

        public List<News> LoadFinancialsNewsUpdate(DateTime updatedDate)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(News));
            // Exact match on updatedDate, unlike the dateStamp overload above.
            query.Descend("updatedDate").Constrain(updatedDate).Equal();

            IList results = query.Execute();

            List<News> financialsNewss = new List<News>();

            foreach (News financialsNews in results)
            {
                financialsNewss.Add(financialsNews);
            }

            return financialsNewss;
        }

        /// <summary>
        /// Change Company Symbol
        /// </summary>
        /// <param name="oldSymbol">Old symbol</param>
        /// <param name="newSymbol">New symbol</param>
        /// <param name="newName">New name</param>
        /// <returns>void</returns>        
        public void ChangeInstrument(string oldSymbol, string newSymbol, string newName)
        {
            // A null or empty symbol returns before any change.
            if (oldSymbol == null || oldSymbol == "")
                return;

            if (newSymbol == null || newSymbol == "")
                return;

            List<News> newsList = LoadFinancialsNews(oldSymbol);

            foreach (News news in newsList)
            {
                news.Symbol = newSymbol;                
                // Set updates each held item in place; the commit below covers all of them at
                // once.
                db.Set(news);
            }

            db.Commit();
        }


        #endregion

        #region Private Members


        /// <summary>
        /// Get News That Match Symbol, Header, Date Stamp and Source
        /// </summary>
        /// <param name="news">Object</param>
        /// <returns>News</returns>
        public News GetFinancialsNews(News news)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(News));
            // All four constraints must hold together.
            query.Descend("symbol").Constrain(news.Symbol).Equal();
            query.Descend("header").Constrain(news.Header).Equal();
            query.Descend("dateStamp").Constrain(news.DateStamp).Equal();
            query.Descend("source").Constrain(news.Source).Equal();
            

            IList results = query.Execute();

            if (results.Count > 0)
            {
                // Only the first match is returned when several items share the keys.
                return (News)results[0];
            }
            else
            {
                return null;
            }            
        }       

        

        #endregion

    }
}

/*
 * Keeps portfolios, their transactions and their positions as separate objects in a db4o file,
 * linked only by the portfolio id held in each transaction and position. Writes replace any stored
 * object with the same key: a portfolio by id, a transaction by portfolio id and transaction id,
 * and a position by portfolio id, symbol and holding date. Loading a portfolio fills its
 * Transactions and Positions lists again by querying on its id. One of the Open overloads must run
 * first; it loads every stored object into memory and then sets the activation depth to 0. Most
 * write methods commit on their own, so a composite operation is a chain of separate commits.
 */
using System;
using System.Collections.Generic;
using Alvero.Trader.Shared;

using Db4objects.Db4o;
using Db4objects.Db4o.Config;
using Db4objects.Db4o.Query;

namespace Alvero.Trader.Managers
{
    class PortfolioObjectDataServer : IPortfolioServer
    {
        /// <summary>
        /// A relative name, resolved against the working directory; Open(string, ...) replaces it
        /// for good, and Defragment works on whatever it holds.
        /// </summary>
        string databasename = "portfolio.db4";
        IObjectContainer db;

        /// <summary>
        /// Every field indexed here is one that a Descend query below filters on, which lets those
        /// lookups use the index. The flush argument only controls whether file buffers are flushed
        /// on commit.
        /// </summary>
        private IConfiguration LoadConfiguration(bool flush)
        {
            IConfiguration config = Db4oFactory.NewConfiguration();
            config.MessageLevel(1);
            config.MarkTransient("Alvero.Trader.Data.FieldTransient");
            config.OptimizeNativeQueries(true);

            config.ObjectClass(typeof(Alvero.Trader.Data.Portfolios.Portfolio)).ObjectField("id").Indexed(true);
            config.ObjectClass(typeof(Alvero.Trader.Data.Portfolios.Portfolio)).ObjectField("name").Indexed(true);
            config.ObjectClass(typeof(Alvero.Trader.Data.Portfolios.Portfolio)).CascadeOnDelete(true);
            // When a portfolio that is already stored is stored again, changes are written through
            // up to three levels of referenced objects.
            config.ObjectClass(typeof(Alvero.Trader.Data.Portfolios.Portfolio)).UpdateDepth(3);

            config.ObjectClass(typeof(Alvero.Trader.Data.Portfolios.PortfolioTransaction)).ObjectField("portfolioID").Indexed(true);
            config.ObjectClass(typeof(Alvero.Trader.Data.Portfolios.PortfolioTransaction)).ObjectField("transactionID").Indexed(true);
            config.ObjectClass(typeof(Alvero.Trader.Data.Portfolios.PortfolioTransaction)).ObjectField("transactionInstrumentSymbol").Indexed(true);
            config.ObjectClass(typeof(Alvero.Trader.Data.Portfolios.PortfolioTransaction)).CascadeOnDelete(true);
            config.ObjectClass(typeof(Alvero.Trader.Data.Portfolios.PortfolioTransaction)).UpdateDepth(3);

            config.ObjectClass(typeof(Alvero.Trader.Data.Portfolios.PortfolioPosition)).ObjectField("portfolioID").Indexed(true);
            config.ObjectClass(typeof(Alvero.Trader.Data.Portfolios.PortfolioPosition)).ObjectField("symbol").Indexed(true);
            config.ObjectClass(typeof(Alvero.Trader.Data.Portfolios.PortfolioPosition)).ObjectField("holdingDate").Indexed(true);
            config.ObjectClass(typeof(Alvero.Trader.Data.Portfolios.PortfolioPosition)).CascadeOnDelete(true);
            config.ObjectClass(typeof(Alvero.Trader.Data.Portfolios.PortfolioPosition)).UpdateDepth(3);

            // Flush data files before saving in order to prevent
            // unexpected failure from destroying the database file.
            config.FlushFileBuffers(flush);

            // Weak references can help to prevent System.OutOfMemoryException
            config.WeakReferences(false);

            return config;
        }

        /// <summary>
        /// Null before Open; Close does not reset it.
        /// </summary>
        public IObjectContainer Database  // read-only
        {
            get { return db; }
        }

        /// <summary>
        /// Activates every stored portfolio, transaction and position to depth 5 so that their
        /// members are filled in. The depth is then set to 0 for the rest of the session, so
        /// objects returned by later queries are not activated automatically.
        /// </summary>
        private void ActivateAll()
        {
            IList<Alvero.Trader.Data.Portfolios.Portfolio> lAllPortfolios = db.Query<Alvero.Trader.Data.Portfolios.Portfolio>();
            foreach (Alvero.Trader.Data.Portfolios.Portfolio portfolio in lAllPortfolios)
            {
                db.Activate(portfolio, 5);
            }
            IList<Alvero.Trader.Data.Portfolios.PortfolioTransaction> lAllOrders = db.Query<Alvero.Trader.Data.Portfolios.PortfolioTransaction>();
            foreach (Alvero.Trader.Data.Portfolios.PortfolioTransaction transaction in lAllOrders)
            {
                db.Activate(transaction, 5);
            }
            IList<Alvero.Trader.Data.Portfolios.PortfolioPosition> lAllPositions = db.Query<Alvero.Trader.Data.Portfolios.PortfolioPosition>();
            foreach (Alvero.Trader.Data.Portfolios.PortfolioPosition position in lAllPositions)
            {
                db.Activate(position, 5);
            }
            db.Ext().Configure().ActivationDepth(0);
        }

        public void Open()
        {
            // Always flushes file buffers; Open(bool) lets the caller turn that off.
            db = Db4oFactory.OpenFile(LoadConfiguration(true), databasename);
            ActivateAll();
        }

        public void Open(bool flush)
        {
            db = Db4oFactory.OpenFile(LoadConfiguration(flush), databasename);
            ActivateAll();
        }

        public void Open(string database, bool flush)
        {
            // The new name stays in the field, so a later Open() or Defragment uses this file too.
            databasename = database;
            Open(flush);
        }

        public void Open(string database)
        {
            Open(database, true);
        }

        public void Close()
        {
            db.Close();
        }

        /// <summary>
        /// The container is closed first so that the defragment run works on a file that is not
        /// open. Afterwards Open() reopens it with flushing on, whatever setting was used before,
        /// and runs ActivateAll again.
        /// </summary>
        public void Defragment()
        {
            Db4oTools.Defragment defrag = new Db4oTools.Defragment();

            db.Close();
            defrag.Run(databasename, true);
            Open();
        }

        /// <summary>
        /// Replaces any portfolio with the same Id. RemovePortfolio also deletes every transaction
        /// and position stored under that id and commits that removal before the new portfolio is
        /// stored and committed in a second step. Only EditPortfolio stores the transactions and
        /// positions again through their own add methods.
        /// </summary>
        public void AddPortfolio(Alvero.Trader.Data.Portfolios.Portfolio portfolio)
        {
            Alvero.Trader.Data.Portfolios.Portfolio existPortfolio = GetPortfolio(portfolio);
            if (existPortfolio != null)
            {
                RemovePortfolio(existPortfolio);
            }
            db.Set(portfolio);
            Database.Commit();
        }

        /// <summary>
        /// Each portfolio is replaced and committed on its own; an empty list changes nothing.
        /// </summary>
        public void AddPortfolio(List<Alvero.Trader.Data.Portfolios.Portfolio> portfolios)
        {
            foreach (Alvero.Trader.Data.Portfolios.Portfolio portfolio in portfolios)
            {
                AddPortfolio(portfolio);
            }
        }

        /// <summary>
        /// Order of steps: remove the old portfolio together with its stored transactions and
        /// positions, then store the new transactions (one commit each), then the positions (one
        /// commit for all), and finally the portfolio. Transactions and Positions must not be null,
        /// because the loops would throw after the removal had already been committed.
        /// </summary>
        public void EditPortfolio(Alvero.Trader.Data.Portfolios.Portfolio portfolio)
        {
            Alvero.Trader.Data.Portfolios.Portfolio existPortfolio = GetPortfolio(portfolio);
            if (existPortfolio != null)
            {
                RemovePortfolio(existPortfolio);
            }
            AddPortfolioTransactions(portfolio.Transactions);
            AddPortfolioPositions(portfolio.Positions);
            db.Set(portfolio);
            Database.Commit();
        }

        /// <summary>
        /// The lookup key is portfolio id plus transaction id. The old object is deleted and the
        /// new one stored within a single commit.
        /// </summary>
        public void AddPortfolioTransaction(Alvero.Trader.Data.Portfolios.PortfolioTransaction portfolioTransaction)
        {
            Alvero.Trader.Data.Portfolios.PortfolioTransaction existTransaction = GetPortfolioTransaction(portfolioTransaction);
            if (existTransaction != null)
            {
                db.Delete(existTransaction);
            }
            db.Set(portfolioTransaction);
            db.Commit();
        }

        public void AddPortfolioTransactions(List<Alvero.Trader.Data.Portfolios.PortfolioTransaction> portfolioTransactions)
        {
            foreach (Alvero.Trader.Data.Portfolios.PortfolioTransaction portfolioTransaction in portfolioTransactions)
            {
                AddPortfolioTransaction(portfolioTransaction);
            }
        }

        public void AddPortfolioPosition(Alvero.Trader.Data.Portfolios.PortfolioPosition portfolioPosition)
        {
            // Shares the replace logic with the batch method and adds its own commit.
            AddPortfolioPositionNoCommit(portfolioPosition);
            db.Commit();
        }

        /// <summary>
        /// The key includes the holding date, so one symbol held on several dates is kept as
        /// several records; only an exact date match is replaced.
        /// </summary>
        private void AddPortfolioPositionNoCommit(Alvero.Trader.Data.Portfolios.PortfolioPosition portfolioPosition)
        {
            Alvero.Trader.Data.Portfolios.PortfolioPosition existPosition = GetPortfolioPosition(portfolioPosition);
            if (existPosition != null)
            {
                db.Delete(existPosition);
            }
            db.Set(portfolioPosition);
            
        }

        /// <summary>
        /// Unlike AddPortfolioTransactions, which commits after each item, the whole batch of
        /// positions becomes visible at once.
        /// </summary>
        public void AddPortfolioPositions(List<Alvero.Trader.Data.Portfolios.PortfolioPosition> portfolioPositions)
        {
            foreach (Alvero.Trader.Data.Portfolios.PortfolioPosition portfolioPosition in portfolioPositions)
            {
                AddPortfolioPositionNoCommit(portfolioPosition);
            }

            //Final commit for whole batch
            db.Commit();
        }

        /// <summary>
        /// Transactions and positions are found by querying on portfolio.Id rather than read from
        /// the in-memory lists, so every record stored under that id is removed. Transactions,
        /// positions and the portfolio are committed in three separate steps, so a failure partway
        /// through keeps the earlier deletions.
        /// </summary>
        public void RemovePortfolio(Alvero.Trader.Data.Portfolios.Portfolio portfolio)
        {
            List<Alvero.Trader.Data.Portfolios.PortfolioTransaction> transactions = LoadPortfolioTransactions(portfolio.Id);
            RemovePortfolioTransactions(transactions);

            List<Alvero.Trader.Data.Portfolios.PortfolioPosition> positions = LoadPortfolioPositions(portfolio.Id);
            RemovePortfolioPositions(positions);

            db.Delete(portfolio);
            Database.Commit();
        }

        public void RemovePortfolioTransaction(Alvero.Trader.Data.Portfolios.PortfolioTransaction portfolioTransaction)
        {
            db.Delete(portfolioTransaction);
            db.Commit();
        }

        public void RemovePortfolioTransactions(List<Alvero.Trader.Data.Portfolios.PortfolioTransaction> portfolioTransactions)
        {
            foreach (Alvero.Trader.Data.Portfolios.PortfolioTransaction portfolioTransaction in portfolioTransactions)
            {
                db.Delete(portfolioTransaction);
            }
            // One commit for the whole list; an empty list only commits.
            db.Commit();
        }

        public void RemovePortfolioPosition(Alvero.Trader.Data.Portfolios.PortfolioPosition portfolioPosition)
        {
            db.Delete(portfolioPosition);
            db.Commit();
        }

        public void RemovePortfolioPositions(List<Alvero.Trader.Data.Portfolios.PortfolioPosition> portfolioPositions)
        {
            foreach (Alvero.Trader.Data.Portfolios.PortfolioPosition portfolioPosition in portfolioPositions)
            {
                db.Delete(portfolioPosition);
            }
            db.Commit();
        }

        /// <summary>
        /// Returns the first portfolio whose id matches, or null. Its Transactions list is refilled
        /// sorted by transaction date, and its Positions list is refilled in no set order.
        /// </summary>
        public Alvero.Trader.Data.Portfolios.Portfolio LoadPortfolioByID(string portfolioID)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(Alvero.Trader.Data.Portfolios.Portfolio));
            query.Descend("id").Constrain(portfolioID).Equal();
            IObjectSet lOrders = query.Execute();

            if (lOrders.Count > 0)
            {
                ((Alvero.Trader.Data.Portfolios.Portfolio)lOrders[0]).Transactions = LoadPortfolioTransactions(((Alvero.Trader.Data.Portfolios.Portfolio)lOrders[0]).Id);
                ((Alvero.Trader.Data.Portfolios.Portfolio)lOrders[0]).Positions = LoadPortfolioPositions(((Alvero.Trader.Data.Portfolios.Portfolio)lOrders[0]).Id);
                return ((Alvero.Trader.Data.Portfolios.Portfolio)lOrders[0]);
            }
            return (null);
        }

        /// <summary>
        /// Works like LoadPortfolioByID but matches on name; if several portfolios share a name,
        /// only the first result is returned, and the query sets no order among them.
        /// </summary>
        public Alvero.Trader.Data.Portfolios.Portfolio LoadPortfolioByName(string portfolioName)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(Alvero.Trader.Data.Portfolios.Portfolio));
            query.Descend("name").Constrain(portfolioName).Equal();
            IObjectSet lOrders = query.Execute();

            if (lOrders.Count > 0)
            {
                ((Alvero.Trader.Data.Portfolios.Portfolio)lOrders[0]).Transactions = LoadPortfolioTransactions(((Alvero.Trader.Data.Portfolios.Portfolio)lOrders[0]).Id);
                ((Alvero.Trader.Data.Portfolios.Portfolio)lOrders[0]).Positions = LoadPortfolioPositions(((Alvero.Trader.Data.Portfolios.Portfolio)lOrders[0]).Id);
                return ((Alvero.Trader.Data.Portfolios.Portfolio)lOrders[0]);
            }
            return (null);
        }

        /// <summary>
        /// Every portfolio gets its lists refilled, which costs two extra queries per portfolio.
        /// </summary>
        public List<Alvero.Trader.Data.Portfolios.Portfolio> LoadPortfolios()
        {
            List<Alvero.Trader.Data.Portfolios.Portfolio> lPortfolios = new List<Alvero.Trader.Data.Portfolios.Portfolio>(db.Query<Alvero.Trader.Data.Portfolios.Portfolio>(typeof(Alvero.Trader.Data.Portfolios.Portfolio)));
            
            foreach (Alvero.Trader.Data.Portfolios.Portfolio portfolio in lPortfolios)
            {
                portfolio.Transactions = LoadPortfolioTransactions(portfolio.Id);
                portfolio.Positions = LoadPortfolioPositions(portfolio.Id);
            }
            return lPortfolios;
        }

        public List<Alvero.Trader.Data.Portfolios.PortfolioTransaction> LoadTransactions()
        {
            // Returns every stored transaction, sorted with PortfolioTransactionComparer rather
            // than by a query field.
            List<Alvero.Trader.Data.Portfolios.PortfolioTransaction> lTransactions = new List<Alvero.Trader.Data.Portfolios.PortfolioTransaction>(db.Query<Alvero.Trader.Data.Portfolios.PortfolioTransaction>(new Alvero.Trader.Data.Portfolios.PortfolioTransactionComparer()));
            return lTransactions;
        }

        /// <summary>
        /// Matches on transaction id alone, so when the same id exists under several portfolios
        /// only the first result is returned.
        /// </summary>
        public Alvero.Trader.Data.Portfolios.PortfolioTransaction LoadPortfolioTransaction(string transactionID)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(Alvero.Trader.Data.Portfolios.PortfolioTransaction));
            query.Descend("transactionID").Constrain(transactionID).Equal();
            IObjectSet lOrders = query.Execute();

            if (lOrders.Count > 0)
            {
                return ((Alvero.Trader.Data.Portfolios.PortfolioTransaction)lOrders[0]);
            }
            return (null);
        }

        /// <summary>
        /// Every transaction in all portfolios, ordered by transactionDate with the earliest first.
        /// </summary>
        public List<Alvero.Trader.Data.Portfolios.PortfolioTransaction> LoadPortfolioTransactions()
        {
            IQuery query = db.Query();
            query.Constrain(typeof(Alvero.Trader.Data.Portfolios.PortfolioTransaction));
            query.Descend("transactionDate").OrderAscending();
            IObjectSet lOrders = query.Execute();
            List<Alvero.Trader.Data.Portfolios.PortfolioTransaction> lTransactions = new List<Alvero.Trader.Data.Portfolios.PortfolioTransaction>();
            foreach (Alvero.Trader.Data.Portfolios.PortfolioTransaction portfolioTransaction in lOrders)
            {
                lTransactions.Add(portfolioTransaction);
            }
            return lTransactions;
        }

        /// <summary>
        /// Used to refill a portfolio's Transactions list and to find what RemovePortfolio deletes.
        /// </summary>
        public List<Alvero.Trader.Data.Portfolios.PortfolioTransaction> LoadPortfolioTransactions(string portfolioID)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(Alvero.Trader.Data.Portfolios.PortfolioTransaction));
            query.Descend("portfolioID").Constrain(portfolioID).Equal();
            query.Descend("transactionDate").OrderAscending();
            IObjectSet lOrders = query.Execute();
            List<Alvero.Trader.Data.Portfolios.PortfolioTransaction> lTransactions = new List<Alvero.Trader.Data.Portfolios.PortfolioTransaction>();
            foreach (Alvero.Trader.Data.Portfolios.PortfolioTransaction portfolioTransaction in lOrders)
            {
                lTransactions.Add(portfolioTransaction);
            }
            return lTransactions;
        }

        /// <summary>
        /// No ordering is applied here, unlike the portfolio-wide transaction loads.
        /// </summary>
        public List<Alvero.Trader.Data.Portfolios.PortfolioTransaction> LoadPortfolioPositionTransactions(string portfolioID, string symbol)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(Alvero.Trader.Data.Portfolios.PortfolioTransaction));
            query.Descend("portfolioID").Constrain(portfolioID).Equal();
            query.Descend("transactionInstrumentSymbol").Constrain(symbol).Equal();
            IObjectSet lOrders = query.Execute();
            List<Alvero.Trader.Data.Portfolios.PortfolioTransaction> lTransactions = new List<Alvero.Trader.Data.Portfolios.PortfolioTransaction>();
            foreach (Alvero.Trader.Data.Portfolios.PortfolioTransaction portfolioTransaction in lOrders)
            {
                lTransactions.Add(portfolioTransaction);
            }
            return lTransactions;
        }

        /// <summary>
        /// The date must equal the stored DateTime exactly, time of day included, so a transaction
        /// stamped at midday does not match a midnight value for the same day.
        /// </summary>
        public List<Alvero.Trader.Data.Portfolios.PortfolioTransaction> LoadPortfolioPositionTransactions(string portfolioID, string symbol, DateTime date)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(Alvero.Trader.Data.Portfolios.PortfolioTransaction));
            query.Descend("portfolioID").Constrain(portfolioID).Equal();
            query.Descend("transactionInstrumentSymbol").Constrain(symbol).Equal();
            query.Descend("transactionDate").Constrain(date).Equal();
            IObjectSet lOrders = query.Execute();
            List<Alvero.Trader.Data.Portfolios.PortfolioTransaction> lTransactions = new List<Alvero.Trader.Data.Portfolios.PortfolioTransaction>();
            foreach (Alvero.Trader.Data.Portfolios.PortfolioTransaction portfolioTransaction in lOrders)
            {
                lTransactions.Add(portfolioTransaction);
            }
            return lTransactions;
        }

        /// <summary>
        /// Greater() keeps only transactions strictly after the given date; one at exactly that
        /// moment is left out.
        /// </summary>
        public List<Alvero.Trader.Data.Portfolios.PortfolioTransaction> LoadPortfolioPositionNextTransactions(string portfolioID, string symbol, DateTime date)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(Alvero.Trader.Data.Portfolios.PortfolioTransaction));
            query.Descend("portfolioID").Constrain(portfolioID).Equal();
            query.Descend("transactionInstrumentSymbol").Constrain(symbol).Equal();
            query.Descend("transactionDate").Constrain(date).Greater();
            IObjectSet lOrders = query.Execute();
            List<Alvero.Trader.Data.Portfolios.PortfolioTransaction> lTransactions = new List<Alvero.Trader.Data.Portfolios.PortfolioTransaction>();
            foreach (Alvero.Trader.Data.Portfolios.PortfolioTransaction portfolioTransaction in lOrders)
            {
                lTransactions.Add(portfolioTransaction);
            }
            return lTransactions;
        }

        public List<Alvero.Trader.Data.Portfolios.PortfolioPosition> LoadPortfolioPositions()
        {
            // Every position in all portfolios, unfiltered and unordered.
            List<Alvero.Trader.Data.Portfolios.PortfolioPosition> lPositions = new List<Alvero.Trader.Data.Portfolios.PortfolioPosition>(db.Query<Alvero.Trader.Data.Portfolios.PortfolioPosition>(typeof(Alvero.Trader.Data.Portfolios.PortfolioPosition)));
            return lPositions;
        }

        public List<Alvero.Trader.Data.Portfolios.PortfolioPosition> LoadPortfolioPositions(string portfolioID)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(Alvero.Trader.Data.Portfolios.PortfolioPosition));
            query.Descend("portfolioID").Constrain(portfolioID).Equal();
            IObjectSet lOrders = query.Execute();
            List<Alvero.Trader.Data.Portfolios.PortfolioPosition> lPositions = new List<Alvero.Trader.Data.Portfolios.PortfolioPosition>();
            foreach (Alvero.Trader.Data.Portfolios.PortfolioPosition portfolioPosition in lOrders)
            {
                lPositions.Add(portfolioPosition);
            }
            return lPositions;
        }

        /// <summary>
        /// Positions from every portfolio whose holding date equals the given value exactly.
        /// </summary>
        public List<Alvero.Trader.Data.Portfolios.PortfolioPosition> LoadPortfolioPositions(DateTime date)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(Alvero.Trader.Data.Portfolios.PortfolioPosition));
            query.Descend("holdingDate").Constrain(date).Equal();
            IObjectSet lOrders = query.Execute();
            List<Alvero.Trader.Data.Portfolios.PortfolioPosition> lPositions = new List<Alvero.Trader.Data.Portfolios.PortfolioPosition>();
            foreach (Alvero.Trader.Data.Portfolios.PortfolioPosition portfolioPosition in lOrders)
            {
                lPositions.Add(portfolioPosition);
            }
            return lPositions;
        }

        /// <summary>
        /// Ignores the holding date, so when the symbol is held on several dates, whichever result
        /// comes first is returned.
        /// </summary>
        public Alvero.Trader.Data.Portfolios.PortfolioPosition LoadPortfolioPosition(string portfolioId, string symbol)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(Alvero.Trader.Data.Portfolios.PortfolioPosition));
            query.Descend("portfolioID").Constrain(portfolioId).Equal();
            query.Descend("symbol").Constrain(symbol).Equal();
            IObjectSet lOrders = query.Execute();
            if (lOrders.Count > 0)
            {
                return ((Alvero.Trader.Data.Portfolios.PortfolioPosition)lOrders[0]);
            }
            return (null);
        }

        /// <summary>
        /// Uses the same three-field key as GetPortfolioPosition, so this is the record that an add
        /// with the same values would replace.
        /// </summary>
        public Alvero.Trader.Data.Portfolios.PortfolioPosition LoadPortfolioPosition(string portfolioId, string symbol, DateTime date)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(Alvero.Trader.Data.Portfolios.PortfolioPosition));
            query.Descend("portfolioID").Constrain(portfolioId).Equal();
            query.Descend("symbol").Constrain(symbol).Equal();
            query.Descend("holdingDate").Constrain(date).Equal();
            IObjectSet lPositions = query.Execute();
            if (lPositions.Count > 0)
            {
                return ((Alvero.Trader.Data.Portfolios.PortfolioPosition)lPositions[0]);
            }
            return (null);
        }

        public List<Alvero.Trader.Data.Portfolios.PortfolioPosition> LoadPrevPortfolioPositions(string portfolioId, string symbol, DateTime date)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(Alvero.Trader.Data.Portfolios.PortfolioPosition));
            query.Descend("portfolioID").Constrain(portfolioId).Equal();
            // Smaller().Equal() combines into "less than or equal", so positions held on or before
            // the date are returned, in no set order.
            query.Descend("holdingDate").Constrain(date).Smaller().Equal();
            query.Descend("symbol").Constrain(symbol).Equal();
            IObjectSet lOrders = query.Execute();
            List<Alvero.Trader.Data.Portfolios.PortfolioPosition> lPositions = new List<Alvero.Trader.Data.Portfolios.PortfolioPosition>();
            foreach (Alvero.Trader.Data.Portfolios.PortfolioPosition portfolioPosition in lOrders)
            {
                lPositions.Add(portfolioPosition);
            }
            return lPositions;
        }

        /// <summary>
        /// Returns without changes if either symbol is null or empty. Records are reached through
        /// LoadPortfolios, so only transactions and positions whose portfolio id belongs to a
        /// stored portfolio are visited. Each changed record is committed on its own.
        /// </summary>
        public void ChangeInstrument(string oldSymbol, string newSymbol, string newName)
        {
            if (oldSymbol == null || oldSymbol == "")
                return;
            if (newSymbol == null || newSymbol == "")
                return;
            
            List<Alvero.Trader.Data.Portfolios.Portfolio> lPortfolios = LoadPortfolios();
            foreach (Alvero.Trader.Data.Portfolios.Portfolio portfolio in lPortfolios)
            {
                ChangeTransactionInstrument(portfolio.Transactions, oldSymbol, newSymbol, newName);
                ChangePositionInstrument(portfolio.Positions,       oldSymbol, newSymbol, newName);
            }
        }

        /// <summary>
        /// A null or empty newName leaves the instrument name as it was while the symbol is still
        /// changed. The transaction key does not include the symbol, so AddPortfolioTransaction
        /// finds the stored record and replaces it.
        /// </summary>
        private void ChangeTransactionInstrument(List<Alvero.Trader.Data.Portfolios.PortfolioTransaction> lTrans, string oldSymbol, string newSymbol, string newName)
        {
            foreach (Alvero.Trader.Data.Portfolios.PortfolioTransaction portfolioTransaction in lTrans)
            {
                if (portfolioTransaction.TransactionInstrumentSymbol == oldSymbol)
                {
                    if (newSymbol != null && newSymbol != "")
                        portfolioTransaction.TransactionInstrumentSymbol = newSymbol;

                    if (newName != null && newName != "")
                        portfolioTransaction.TransactionInstrument = newName;

                    AddPortfolioTransaction(portfolioTransaction);
                }
            }
        }

        /// <summary>
        /// Same rules as for transactions: the name is only overwritten when newName has text, and
        /// each matching position is committed right away through AddPortfolioPosition.
        /// </summary>
        private void ChangePositionInstrument(List<Alvero.Trader.Data.Portfolios.PortfolioPosition> lPos, string oldSymbol, string newSymbol, string newName)
        {
            foreach (Alvero.Trader.Data.Portfolios.PortfolioPosition portfolioPosition in lPos)
            {
                if (portfolioPosition.Symbol == oldSymbol)
                {
                    if (newSymbol != null && newSymbol != "")
                        portfolioPosition.Symbol = newSymbol;
                    
                    if (newName != null && newName != "")
                        portfolioPosition.PositionName = newName;
                    
                    AddPortfolioPosition(portfolioPosition);
                }
            }
        }

        /// <summary>
        /// Matches on Id only and returns the stored object as it is, without refilling its
        /// Transactions or Positions lists as LoadPortfolioByID does.
        /// </summary>
        public Alvero.Trader.Data.Portfolios.Portfolio GetPortfolio(Alvero.Trader.Data.Portfolios.Portfolio portfolio)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(Alvero.Trader.Data.Portfolios.Portfolio));
            query.Descend("id").Constrain(portfolio.Id).Equal();
            IObjectSet lPortfolios = query.Execute();

            if (lPortfolios.Count > 0)
            {
                return ((Alvero.Trader.Data.Portfolios.Portfolio)lPortfolios[0]);
            }
            return (null);
        }

        /// <summary>
        /// Both fields are needed: the same transaction id under a different portfolio counts as a
        /// different record.
        /// </summary>
        public Alvero.Trader.Data.Portfolios.PortfolioTransaction GetPortfolioTransaction(Alvero.Trader.Data.Portfolios.PortfolioTransaction portfolioTransaction)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(Alvero.Trader.Data.Portfolios.PortfolioTransaction));
            query.Descend("portfolioID").Constrain(portfolioTransaction.PortfolioID).Equal();
            query.Descend("transactionID").Constrain(portfolioTransaction.TransactionID).Equal();
            IObjectSet lPortfolioTransactions = query.Execute();

            if (lPortfolioTransactions.Count > 0)
            {
                return ((Alvero.Trader.Data.Portfolios.PortfolioTransaction)lPortfolioTransactions[0]);
            }
            return (null);
        }

        /// <summary>
        /// HoldingDate must match exactly, so positions that differ only in time of day count as
        /// different records.
        /// </summary>
        public Alvero.Trader.Data.Portfolios.PortfolioPosition GetPortfolioPosition(Alvero.Trader.Data.Portfolios.PortfolioPosition portfolioPosition)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(Alvero.Trader.Data.Portfolios.PortfolioPosition));
            query.Descend("portfolioID").Constrain(portfolioPosition.PortfolioID).Equal();
            query.Descend("symbol").Constrain(portfolioPosition.Symbol).Equal();
            query.Descend("holdingDate").Constrain(portfolioPosition.HoldingDate).Equal();
            IObjectSet lPortfolioTransactions = query.Execute();

            if (lPortfolioTransactions.Count > 0)
            {
                return ((Alvero.Trader.Data.Portfolios.PortfolioPosition)lPortfolioTransactions[0]);
            }
            return (null);
        }
    }
}

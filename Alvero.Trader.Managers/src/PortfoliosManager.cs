/*
 * Keeps one process-wide view of the portfolio database. It passes portfolio and transaction reads
 * and writes straight to the database server, and turns each applied transaction into dated
 * position records for the instrument and for the portfolio's "Cash" position. Each new position
 * is carried forward one weekday at a time up to the next transaction for that symbol, or up to
 * today, and priced from cached daily bars. Four display tables (positions, transactions, sector
 * holdings and value over time) are built lazily for the portfolio in PortfolioID and cached in
 * static fields. They are cleared when a transaction is applied, a symbol is renamed or the
 * selected portfolio changes, while live quotes and end-of-day update events refresh them under a
 * shared lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using NLog;
using System.Windows.Forms;

using Retlang;

using Alvero.Syvirix.API;
using Alvero.Providers;
using Alvero.Serialization;
using Alvero.Trader.Data;
using Alvero.Trader.Data.Portfolios;
using Instrument = Alvero.Trader.Data.Instrument;

namespace Alvero.Trader.Managers
{
    /// <summary>
    /// All members are static, so the whole process shares one database connection, one quote
    /// subscription and one set of cached tables, and the static constructor opens them on first
    /// use of the class.
    /// </summary>
    public class PortfoliosManager
    {
        static Logger log;
        /// <summary>
        /// Portfolio database server. It is opened by the static constructor and by Open, closed by
        /// Close, and closed around the file copies in RecalculatePosition(). Every portfolio,
        /// transaction and position read or write in this class goes through it.
        /// </summary>
        static IPortfolioServer dbPortfolio;
         
        /// <summary>
        /// Cached display tables. Each stays null until its public getter builds it, and
        /// ClearDataTables or the single Clear methods set it back to null so the next read
        /// rebuilds it from the database.
        /// </summary>
        static TransactionTable transactionTBL;
        static PositionTable positiontable;
        static SectorHoldingsTable sectorHoldingsTBL;
        static PortfolioValueTable valueTBL;

        /// <summary>
        /// Portfolio the cached tables were last built for. It starts null, and the table getters
        /// copy PortfolioID into it before rebuilding, then compare the two on each read to notice
        /// a portfolio change.
        /// </summary>
        static string currentPortfolioID;

        /// <summary>
        /// The value "ALL" selects the positions and transactions of every portfolio instead of
        /// one; GetLatestPositions, PopulateValueTable and the table getters branch on it.
        /// </summary>
        static string portfolioID = "ALL";
        public static string PortfolioID
        {
            get { return portfolioID; }
            // Tables are cleared only when the value really changes, and before it is stored, so
            // assigning the current ID again keeps the cached tables.
            set { if(portfolioID!=value) ClearDataTables(); portfolioID = value; }
        }

        /// <summary>
        /// Lock object shared by the end-of-day handler, OnQuote and the PositionTable getter, so a
        /// quote update, an end-of-day refresh and a table rebuild do not run on positiontable and
        /// sectorHoldingsTBL at the same time.
        /// </summary>
        static object dummy = new object();

        /// <summary>
        /// Raised whenever a position is stored while later-dated transactions for the same symbol
        /// exist. RecalculatePosition(list) resets it after replaying its transactions.
        /// </summary>
        static bool isDirty;
        public static bool IsDirty
        {
            get { return isDirty; }
            set { isDirty = value; }
        }

        static Dictionary<Byte, IProvider> providers;

        /// <summary>
        /// Per-symbol cache of daily bars, filled by GetClosestDaily from BarTickManager.GetBars on
        /// a symbol's first lookup. An entry is dropped and loaded again only when GetClosestDaily
        /// is called with eodUpdate true.
        /// </summary>
        static Dictionary<string, List<Daily>> dailyBars = new Dictionary<string, List<Daily>>();
        static IProcessBus quoteBus;
        /// <summary>
        /// Symbols of the latest positions, kept as a set with the symbol as both key and value.
        /// GetLatestPositions replaces it on each call that finds positions, and MatchQuote checks
        /// quote topics against it.
        /// </summary>
        static Dictionary<string, string> plist;
        #region Event Handlers

        /// <summary>
        /// Raised by ChangeInstrument with a null sender and null arguments, so handlers cannot
        /// rely on either.
        /// </summary>
        public static event EventHandler<ProgressEventArgs> ProgressUpdate;
        #endregion

        #region Constructors
        /// <summary>
        /// The database is opened and the quote bus subscribed when the class is first used. Close
        /// stops the bus, and Open starts it again with the database.
        /// </summary>
        static PortfoliosManager()
        {
            log = LogManager.GetCurrentClassLogger();
            log.Info("Portfolio manager started");

            // Load the portfolio database
            
            dbPortfolio = new PortfolioObjectDataServer();
            // Opens the file named by the portfolio database setting; RecalculatePosition later
            // copies its rebuilt file back over this same path.
            dbPortfolio.Open(dBSettings.PortfoliodB);

            providers = new Dictionary<byte, IProvider>();
           
            // Only quotes whose topic MatchQuote accepts are passed to OnQuote.
            quoteBus = BarTickManager.QuoteBusFactory.CreatePooledAndStart();
            quoteBus.Subscribe<FullQuote>(new TopicSelector<string>(MatchQuote), OnQuote);

            // After each daily or tick file update, positions, sector holdings and values are
            // refreshed through BarTickManager_UpdateFinished.
            BarTickManager.UpdateFinished += new EventHandler<UpdateEventArgs>(BarTickManager_UpdateFinished);
            // The set is assigned after the subscription above, so MatchQuote has to accept a null
            // plist for any quote that arrives in between.
            plist = new Dictionary<string, string>();
            
            log.Info("Portfolio manager initialization finished");
        }
        #endregion

        #region Public

        /// <summary>
        /// Closes the database, unhooks the end-of-day handler and stops the quote bus; the cached
        /// tables are kept. Removing a newly created delegate works because delegates are matched
        /// by target and method.
        /// </summary>
        public static void Close()
        {
            dbPortfolio.Close();
            BarTickManager.UpdateFinished -= new EventHandler<UpdateEventArgs>(BarTickManager_UpdateFinished);
            quoteBus.Stop();
            // With quoteBus null, Open has to create a fresh bus.
            quoteBus = null;
        }
        
        /// <summary>
        /// Reverses Close with the default database settings. It expects Close to have run first:
        /// on a manager that is already open it adds a second UpdateFinished handler and a second
        /// quote bus.
        /// </summary>
        public static void Open()
        {
            dbPortfolio.Open(dBSettings.PortfoliodB);
            // Close stopped the quote bus and the update handler: they start again with the database.
            quoteBus = BarTickManager.QuoteBusFactory.CreatePooledAndStart();
            quoteBus.Subscribe<FullQuote>(new TopicSelector<string>(MatchQuote), OnQuote);
            BarTickManager.UpdateFinished += new EventHandler<UpdateEventArgs>(BarTickManager_UpdateFinished);
        }

        /// <summary>
        /// Runs only for daily or tick file updates. Under the shared lock it rebuilds today's
        /// positions with eodUpdate true, so the daily bars of each held symbol are loaded again.
        /// It then passes the position table to the sector table and rebuilds the value table.
        /// </summary>
        static void BarTickManager_UpdateFinished(object sender, UpdateEventArgs e)
        {
            if (e.FileUpdated == EODFileUpdated.eodfu_Daily || e.FileUpdated == EODFileUpdated.eodfu_Tick)
            {
                lock (dummy)
                {
                    // A handler that fires before any table getter has run falls back to the
                    // selected portfolio.
                    if (string.IsNullOrEmpty(currentPortfolioID)) currentPortfolioID = PortfolioID;

                    if (sectorHoldingsTBL == null)
                        sectorHoldingsTBL = new SectorHoldingsTable();

                    // With eodUpdate true, each non-cash row is refreshed from newly loaded bars.
                    // If the latest stored positions are older than today, copies dated today are
                    // written to the database instead.
                    PopulatePositionsTable(currentPortfolioID, true);
                    if (positiontable == null)
                        positiontable = new PositionTable();

                    // Sector totals are taken from the position table just refreshed, so this step
                    // has to follow the position refresh.
                    sectorHoldingsTBL.Update(positiontable);

                    // Rebuilds the value history, which then includes any positions written for
                    // today above.
                    PopulateValueTable(currentPortfolioID);
                }
            }
        }

        /// <summary>
        /// A topic passes only when it is a symbol held in the latest positions; nothing passes
        /// while plist is null.
        /// </summary>
        static bool MatchQuote(string topic)
        {
            if (plist != null && plist.ContainsKey(topic))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Applies one live quote. The position table takes the quote first, and the sector table
        /// is then recalculated from it. Any exception is caught and logged by its message only, so
        /// it does not leave this handler.
        /// </summary>
        static void OnQuote(IMessageHeader header, FullQuote quote)
        {
            try
            {
                if (currentPortfolioID == "") currentPortfolioID = PortfolioID;

                if (sectorHoldingsTBL == null)
                    sectorHoldingsTBL = new SectorHoldingsTable();

                // The two tables are updated inside the shared lock, so this does not interleave
                // with the end-of-day refresh or a PositionTable rebuild.
                lock (dummy)
                {
                    if (positiontable == null)
                        positiontable = new PositionTable();

                    positiontable.Update(quote);
                    sectorHoldingsTBL.Update(positiontable);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }

        /// <summary>
        /// Does the same steps as OnQuote, taking the quote from BarTickManager-style event
        /// arguments.
        /// </summary>
        static void BarTickManager_NewQuote(object sender, FullQuoteEventArgs e)
        {
            try
            {
                if (currentPortfolioID == "") currentPortfolioID = PortfolioID;

                if (sectorHoldingsTBL == null)
                    sectorHoldingsTBL = new SectorHoldingsTable();

                if (positiontable == null)
                    positiontable = new PositionTable();

                positiontable.Update(e.FullQuote);
                sectorHoldingsTBL.Update(positiontable);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }

        /// <summary>
        /// Renames a symbol in the database and drops every cached table, so the next read shows
        /// the new symbol and name. It then notifies ProgressUpdate listeners.
        /// </summary>
        public static void ChangeInstrument(string oldSymbol, string newSymbol, string newName)
        {
            dbPortfolio.ChangeInstrument(oldSymbol, newSymbol, newName);
            ClearDataTables();
            if (ProgressUpdate != null)
                ProgressUpdate(null, null);
        }

        public static void Defragment()
        {
            log.Info("Defragmenting DataBase: dbPortfolio");
            dbPortfolio.Defragment();
            
        }
        #endregion

        #region Portfolio Data Methods
        //Portfolio Handling Methods
        public static List<Portfolio> GetPortfolioLists()
        {
            // The finally block logs the elapsed time whether the load returns or throws, and
            // StopWatch.Finish runs after LoadPortfolios has produced its result.
            try
            {
                StopWatch.Start();
                return dbPortfolio.LoadPortfolios();
            }
            finally
            {
                log.Info("Portfolios retrieved in : " + StopWatch.Finish() + " secs");
            }
        }

        public static Portfolio GetPortfolioByID(string portfolioId)
        {
            return dbPortfolio.LoadPortfolioByID(portfolioId);
        }

        public static Portfolio GetPortfolioByName(string portfolioName)
        {
            return dbPortfolio.LoadPortfolioByName(portfolioName);
        }

        public static void Save(Portfolio portfolio)
        {
            dbPortfolio.AddPortfolio(portfolio);
        }

        public static void Edit(Portfolio portfolio)
        {
            dbPortfolio.EditPortfolio(portfolio);
        }

        /// <summary>
        /// Removes the portfolio's positions before the portfolio record itself. A null result from
        /// the lookup makes p.Positions throw.
        /// </summary>
        public static void DeletePortfolio(string portfolioId)
        {
            Portfolio p = GetPortfolioByID(portfolioId);

            dbPortfolio.RemovePortfolioPositions(p.Positions);
            dbPortfolio.RemovePortfolio(p);
        }

        /// <summary>
        /// Unlike the ID overload, this does not remove the portfolio's positions first.
        /// </summary>
        public static void DeletePortfolio(Portfolio portfolio)
        {
            dbPortfolio.RemovePortfolio(portfolio);
        }

        //Portfolio Transactions handling methods
        public static List<PortfolioTransaction> GetPortfolioTransactions()
        {
            // Within this method, the local list of portfolios hides the static symbol set plist.
            List<Portfolio> plist = GetPortfolioLists();
            List<PortfolioTransaction> tlist = new List<PortfolioTransaction>();
            // Runs one database query per portfolio, so the transactions come out grouped by
            // portfolio, in the order the portfolios were loaded.
            foreach(Portfolio p in plist)
            {
                tlist.AddRange(GetPortfolioTransactions(p.Id));
            }
            return tlist;
        }
        public static List<PortfolioTransaction> GetPortfolioTransactions(string portfolioId)
        {
            return dbPortfolio.LoadPortfolioTransactions(portfolioId);
        }

        public static List<PortfolioTransaction> GetPortfolioPositionTransactions(string portfolioId, string symbol)
        {
            return dbPortfolio.LoadPortfolioPositionTransactions(portfolioId, symbol);
        }

        public static PortfolioTransaction GetPortfolioTransaction(string transactionID)
        {
            return dbPortfolio.LoadPortfolioTransaction(transactionID);
        }

        /// <summary>
        /// Only stores the transaction; unlike DoInstrumentTransAction it leaves positions and
        /// cached tables as they are.
        /// </summary>
        public static void SavePortfolioTransAction(PortfolioTransaction transaction)
        {
            dbPortfolio.AddPortfolioTransaction(transaction);
        }

        public static void Save(List<Portfolio> portfolios)
        {
            dbPortfolio.AddPortfolio(portfolios);
        }
        
        /// <summary>
        /// An unknown ID gives null, which the overload below ignores. Neither overload clears the
        /// cached tables.
        /// </summary>
        public static void DeletePortfolioTransaction(string transactionID)
        {
            PortfolioTransaction trans = GetPortfolioTransaction(transactionID);
            DeletePortfolioTransaction(trans);
        }

        public static void DeletePortfolioTransaction(PortfolioTransaction portfolioTransaction)
        {
            if (portfolioTransaction != null)
            {
                dbPortfolio.RemovePortfolioTransaction(portfolioTransaction);
            }
        }

        static PortfolioPosition GetPortfolioPosition(string portfolioId, string symbol, DateTime date)
        {
            return dbPortfolio.LoadPortfolioPosition(portfolioId, symbol, date);
        }
        
        /// <summary>
        /// Applies one transaction to the stored positions. With edit false, a cash transaction
        /// moves the Cash position, while a security or structured product updates its own position
        /// and then moves Cash by the same Credit and Debit. A nonzero cost becomes a separate Cost
        /// transaction. With rebalance true the transaction is being replayed from the database, so
        /// it is not stored again and the following positions are rebuilt. With edit true the
        /// transaction is stored again, and only positions from its date onward are touched.
        /// </summary>
        public static void DoInstrumentTransAction(PortfolioTransaction transaction, double cost, bool edit, bool rebalance)
        {
            if (!edit)
            {
                PortfolioPosition pp = dbPortfolio.LoadPortfolioPosition(transaction.PortfolioID, transaction.TransactionInstrumentSymbol, transaction.TransactionDate);
                switch (transaction.InstrumentType)
                {
                        
                    // For a cash deposit or withdrawal, the Cash position moves by Credit minus
                    // Debit. The transaction is stored only outside a replay, because during a
                    // replay it already exists.
                    case InstrumentTypes.Cash:

                        AddCashHolding(transaction, rebalance);
                        if (!rebalance)
                            dbPortfolio.AddPortfolioTransaction(transaction);
                        break;
                    // The instrument position is updated first, and then the same Credit and Debit
                    // move Cash; for example, Debit 1000 with Credit 0 lowers Cash by 1000.
                    case InstrumentTypes.Security:
                    case InstrumentTypes.StructuredProduct:
                        AddInstrumentHolding(pp, transaction, rebalance);
                        if (!rebalance)
                            dbPortfolio.AddPortfolioTransaction(transaction);
                        // This is the Cash position on the same date, or null when none exists
                        // yet. In that case UpdateCashHoldingWithTransAction builds a new one from
                        // the previous cash balance instead of adjusting this one.
                        pp = GetPortfolioPosition(transaction.PortfolioID, "Cash", transaction.TransactionDate);

                        UpdateCashHoldingWithTransAction(pp, transaction, rebalance);
                        break;
                    // Managed instruments change no position, and the transaction itself is not
                    // stored.
                    case InstrumentTypes.Managed:
                        break;
                }
                // The cost is skipped during a replay because the Cost transaction stored the
                // first time has InstrumentType Cash. It is replayed through the Cash branch
                // itself, so adding it here too would debit the cost twice.
                if (cost != 0)
                {
                    if (!rebalance)
                        CostTransaction(transaction, cost);
                }
            }
            else
            {
                // Editing stores the transaction again before deciding how far the positions can
                // be rebuilt.
                dbPortfolio.AddPortfolioTransaction(transaction);

                List<PortfolioTransaction> ntrans = dbPortfolio.LoadPortfolioPositionNextTransactions(transaction.PortfolioID, transaction.TransactionInstrumentSymbol, transaction.TransactionDate);

                if (ntrans.Count != 0)
                {
                    //dont update future positions,
                    //should be dealt with by the rebalance function which should be called.
                    //showing an outstanding transaction warning which the user can deal with by selecting
                    //the rebalance menu option
                    IsDirty = true;
                }
                else
                {
                    PortfolioPosition p = dbPortfolio.LoadPortfolioPosition(transaction.PortfolioID, transaction.TransactionInstrumentSymbol, transaction.TransactionDate);
                    // With no stored position on that date, a new holding is built from the
                    // previous one. Otherwise the stored position is carried forward to today
                    // without change.
                    if (p == null)
                    {
                        AddInstrumentHolding(p, transaction, rebalance);
                    }
                    else
                    {
                        CreateFutureDatedPositions(p);
                    }
                }
            }
            // Every path ends by dropping the cached tables, so the next getter call rebuilds them
            // from the changed positions.
            ClearDataTables();
        }

        static void ClearDataTables()
        {
            ClearTransactionsTable();
            ClearPositionTable();
            ClearSectorHoldingsTable();
            ClearValueTable();
        }

        /// <summary>
        /// Rebuilds every position of every portfolio on a copy of the database file. The steps
        /// are: close, copy to pmdb_backup.db4 in the personal folder (overwriting it), open the
        /// copy, delete all positions, replay all transactions, close, copy back over the main
        /// file, then reopen. If a step throws before the copy back, the main file is left as it
        /// was.
        /// </summary>
        public static void RecalculatePosition()
        {
            DateTime t = DateTime.Now;
            log.Info("Holdings recalculation started.");
            //delete current positions
            dbPortfolio.Close();
            // The database has to be closed before its file can be copied, and the replay below
            // changes only the copy.
            File.Copy(dBSettings.PortfoliodB, dBSettings.DBPersonalPath + "pmdb_backup.db4", true);
            dbPortfolio.Open(dBSettings.DBPersonalPath + "pmdb_backup.db4",false);
            List<PortfolioPosition> poslist = dbPortfolio.LoadPortfolioPositions();
            dbPortfolio.RemovePortfolioPositions(poslist);
            // Transactions are replayed in the order the database returns them, so each position
            // builds on whichever earlier one was stored before it.
            RecalculatePosition(dbPortfolio.LoadPortfolioTransactions());
            dbPortfolio.Close();
            // The copy's connection is closed first, then the recalculated file overwrites the
            // main database.
            File.Copy(dBSettings.DBPersonalPath + "pmdb_backup.db4", dBSettings.PortfoliodB, true);
            dbPortfolio.Open(dBSettings.PortfoliodB);
            dbPortfolio.LoadPortfolioPositions(PortfolioID);
            log.Info("Holdings recalculation finished in (" + DateTime.Now.Subtract(t).TotalSeconds.ToString() + ") secs");
        }
        /// <summary>
        /// Rebuilds positions for one portfolio. Unlike the parameterless overload, it works on the
        /// open database directly, with no file copy.
        /// </summary>
        public static void RecalculatePosition(string  portfolioId)
        {
            ////delete current positions
            List<PortfolioPosition> poslist = dbPortfolio.LoadPortfolioPositions(portfolioId);
            dbPortfolio.RemovePortfolioPositions(poslist);
            RecalculatePosition(dbPortfolio.LoadPortfolioTransactions(portfolioId));
        }

        /// <summary>
        /// Replays each transaction with no cost, as a non-edit and as a rebalance. Nothing is
        /// stored twice, and each position chain is extended to its next transaction or to today.
        /// IsDirty is cleared once all of them have been replayed.
        /// </summary>
        public static void RecalculatePosition(List<PortfolioTransaction> trans)
        {
            foreach (PortfolioTransaction trnsxn in trans)
            {
                DoInstrumentTransAction(trnsxn, 0, false,true); 
                // Processes pending Windows Forms messages between transactions, so the UI stays
                // responsive and UI events can run during the replay.
                Application.DoEvents();
            }
            IsDirty = false;
        }

        /// <summary>
        /// Builds the Cash position for the transaction date as Credit minus Debit plus the value
        /// of the nearest earlier cash position; for example, a previous value of 5000 and a Debit
        /// of 1200 give 3800. The new position is stored and then carried forward.
        /// </summary>
        static void AddCashHolding(PortfolioTransaction trans, bool rebalance)
        {
            PortfolioPosition hold = new PortfolioPosition();
            hold.HoldingDate = trans.TransactionDate;
            hold.PortfolioID = trans.PortfolioID;
            hold.PositionName = trans.TransactionInstrument;
            hold.PositionType = trans.InstrumentType;
            hold.CurrentValue = (trans.Credit - trans.Debit);
            hold.PriceDate = trans.TransactionDate;
            hold.Symbol = trans.TransactionInstrumentSymbol;

            List<PortfolioPosition> posList = dbPortfolio.LoadPrevPortfolioPositions(trans.PortfolioID, trans.TransactionInstrumentSymbol, trans.TransactionDate);
            // After Sort, element 0 is taken as the nearest earlier position, the same ordering
            // that GetLatestPositions relies on.
            posList.Sort();
            if (posList.Count != 0)
            {
                hold.CurrentValue += posList[0].CurrentValue;
            }

            // The position is stored before the forward check, so any chain built below starts
            // from it.
            dbPortfolio.AddPortfolioPosition(hold);

            //check if old positions exist and update otherwise create where not available
            List<PortfolioTransaction> ntrans = dbPortfolio.LoadPortfolioPositionNextTransactions(hold.PortfolioID, hold.Symbol, hold.HoldingDate);

            // When later transactions exist, the chain up to the next one is built only during a
            // replay. IsDirty is raised either way, and RecalculatePosition(list) clears it after
            // the replay.
            if (ntrans.Count != 0)
            {
                //dont update future positions
                //should be dealt with by the rebalance function which should be called
                if (rebalance)
                    CreateFutureDatedPositions(hold);
                IsDirty = true;
            }
            else
            {
                CreateFutureDatedPositions(hold);
            }
        }

        /// <summary>
        /// Builds the instrument position on the transaction date from the nearest earlier one,
        /// keeping running buy and sell totals and average prices. It then prices the position from
        /// the daily bars unless it is Cash, stores it and extends it forward.
        /// </summary>
        static void AddInstrumentHolding(PortfolioPosition position, PortfolioTransaction trans, bool rebalance)
        {
            try
            {
                position = new PortfolioPosition();
                position.HoldingDate = trans.TransactionDate;
                position.PortfolioID = trans.PortfolioID;
                position.PositionName = trans.TransactionInstrument;
                position.PositionType = trans.InstrumentType;
                position.Symbol = trans.TransactionInstrumentSymbol;
                position.PriceDate = trans.TransactionDate;
                List<PortfolioPosition> posList = dbPortfolio.LoadPrevPortfolioPositions(trans.PortfolioID, trans.TransactionInstrumentSymbol, trans.TransactionDate);
                posList.Sort();
                if (posList.Count != 0)
                {
                    // Both running values start from the previous position, and each case below
                    // then extends or overwrites them.
                    position.BuyValue += posList[0].BuyValue;
                    position.SellValue += posList[0].SellValue;
                    switch (trans.TransactionType)
                    {
                        // For example, a previous 100 bought for 1000 followed by a buy of 50 at
                        // 12 gives BuyQuantity 150, BuyValue 1600 and AverageBuyPrice of about
                        // 10.67, with the sell side carried over.
                        case TransActionTypes.Buy:
                            position.BuyQuantity = posList[0].BuyQuantity + trans.Quantity;
                            position.BuyValue += (trans.Quantity * trans.Price);

                            position.AverageBuyPrice = position.BuyValue / position.BuyQuantity;
                            position.SellQuantity = posList[0].SellQuantity;
                            position.SellValue = posList[0].SellValue;
                            position.AverageSellPrice = posList[0].AverageSellPrice;
                            break;
                        // A sell adds to the sell totals and averages them the same way, leaving
                        // the buy side as it was.
                        case TransActionTypes.Sell:
                            position.SellQuantity = posList[0].SellQuantity + trans.Quantity;
                            position.SellValue += (trans.Quantity * trans.Price);

                            position.AverageSellPrice = position.SellValue / position.SellQuantity;
                            position.BuyQuantity = posList[0].BuyQuantity;
                            position.BuyValue = posList[0].BuyValue;
                            position.AverageBuyPrice = posList[0].AverageBuyPrice;

                            // When everything bought has been sold, the position is closed and all
                            // six totals are reset, so a later buy starts a new average. For
                            // example, 100 bought and then 60 and 40 sold gives SellQuantity 100,
                            // equal to BuyQuantity, so all totals become 0.
                            if (position.BuyQuantity == position.SellQuantity)
                            {
                                position.SellQuantity = 0;
                                position.SellValue = 0;
                                position.AverageSellPrice = 0;
                                position.BuyQuantity = 0;
                                position.BuyValue = 0;
                                position.AverageBuyPrice = 0;
                            }
                            break;
                        // For dividends and other entries, a Cash position moves by Credit minus
                        // Debit on top of the previous value. Other instruments add shares only
                        // when both Quantity and Price are nonzero; otherwise every total is
                        // carried over unchanged.
                        case TransActionTypes.Dividend:
                        case TransActionTypes.Other:
                            if (trans.InstrumentType == InstrumentTypes.Cash)
                            {
                                position.CurrentValue += (posList[0].CurrentValue + (trans.Credit - trans.Debit));
                            }
                            else
                            {
                                if (trans.Quantity != 0 && trans.Price != 0)
                                {
                                    // The amount added to BuyValue is the net Credit minus Debit,
                                    // not Quantity times Price.
                                    position.BuyValue = posList[0].BuyValue + (trans.Credit - trans.Debit);
                                    position.BuyQuantity = posList[0].BuyQuantity + trans.Quantity;
                                    position.AverageBuyPrice = position.BuyValue / position.BuyQuantity;
                                    position.SellQuantity = posList[0].SellQuantity;
                                    position.SellValue = posList[0].SellValue;
                                    position.AverageSellPrice = posList[0].AverageSellPrice;
                                }
                                else
                                {
                                    position.BuyQuantity = posList[0].BuyQuantity;
                                    position.BuyValue = posList[0].BuyValue;
                                    position.AverageBuyPrice = posList[0].AverageBuyPrice;
                                    position.SellQuantity = posList[0].SellQuantity;
                                    position.SellValue = posList[0].SellValue;
                                    position.AverageSellPrice = posList[0].AverageSellPrice;
                                }
                            }
                            break;
                    }
                }
                else
                {
                    // With no earlier position, the totals start from this transaction alone, and
                    // a sell with nothing bought records only the sell side.
                    switch (trans.TransactionType)
                    {
                        case TransActionTypes.Buy:
                            position.BuyQuantity = trans.Quantity;
                            position.BuyValue = trans.Quantity * trans.Price;
                            position.AverageBuyPrice = trans.Price;
                            position.AverageSellPrice = 0;
                            position.SellValue = 0;
                            position.AverageSellPrice = 0;
                            break;
                        case TransActionTypes.Sell:
                            position.SellQuantity = trans.Quantity;
                            position.SellValue = trans.Quantity * trans.Price;
                            position.AverageSellPrice = trans.Price;
                            position.BuyQuantity = 0;
                            position.BuyValue = 0;
                            position.AverageBuyPrice = 0;
                            break;
                        case TransActionTypes.Dividend:
                        case TransActionTypes.Other:
                            if (trans.InstrumentType == InstrumentTypes.Cash)
                            {
                                position.CurrentValue = (trans.Credit - trans.Debit);
                            }
                            else
                            {
                                if (trans.Quantity != 0 && trans.Price != 0)
                                {
                                    // As with an existing position, the buy value is the net cash
                                    // amount, and the average is that amount divided by Quantity.
                                    position.BuyValue = trans.Credit - trans.Debit;
                                    position.BuyQuantity = trans.Quantity;
                                    position.AverageBuyPrice = position.BuyValue / position.BuyQuantity;
                                    position.SellQuantity = 0;
                                    position.SellValue = 0;
                                    position.AverageSellPrice = 0;
                                }
                                else
                                {
                                    position.BuyQuantity = 0;
                                    position.BuyValue = 0;
                                    position.AverageBuyPrice = 0;
                                    position.SellQuantity = 0;
                                    position.SellValue = 0;
                                    position.AverageSellPrice = 0;
                                }
                            }
                            break;
                    }
                }
                // Cash keeps its stored value and is never priced from bars, while every other
                // position gets its current value and gains from the nearest daily bar.
                if (position.Symbol!="Cash")
                {
                    position = UpdatePortfolioPosition(position,GetClosestDaily(position));
                }
                dbPortfolio.AddPortfolioPosition(position);
                //check if old positions exist and update otherwise create where not available
                List<PortfolioTransaction> ntrans = dbPortfolio.LoadPortfolioPositionNextTransactions(position.PortfolioID, position.Symbol, position.HoldingDate);

                // This is the same rule as in AddCashHolding: with later transactions, the chain
                // forward is built only during a replay, and IsDirty is raised.
                if (ntrans.Count != 0)
                {
                    //dont update future positions
                    //should be dealt with by the rebalance function which should be called
                    if (rebalance)
                        CreateFutureDatedPositions(position);
                    IsDirty = true;
                }
                else
                {
                    CreateFutureDatedPositions(position);
                }
            }
            catch(Exception ex)
            {
            }
        }

        /// <summary>
        /// Moves the Cash position by a security transaction's Credit and Debit; the cash
        /// transaction built here only carries those amounts and is never stored. If a Cash
        /// position already exists on that date, its value is adjusted and stored again, so two
        /// same-day transactions with Debit 500 on a balance of 3000 leave 2000.
        /// </summary>
        static void UpdateCashHoldingWithTransAction(PortfolioPosition position, PortfolioTransaction transaction, bool rebalance)
        {
            //we want to add to the existing Cash position a cash transaction, i.e credit or debit of Cash
            PortfolioTransaction ctrans = new PortfolioTransaction();
            ctrans.TransactionDate = transaction.TransactionDate;
            ctrans.InstrumentType = InstrumentTypes.Cash;
            ctrans.PortfolioID = transaction.PortfolioID;
            ctrans.TransactionInstrumentSymbol = "Cash";
            ctrans.TransactionInstrument = "Cash";
            ctrans.Debit = transaction.Debit;
            ctrans.Credit = transaction.Credit;

            if (position == null)
            {
                AddCashHolding(ctrans, rebalance);
            }
            else
            {
                position.HoldingDate = ctrans.TransactionDate;
                position.CurrentValue += ctrans.Credit - ctrans.Debit;
                dbPortfolio.AddPortfolioPosition(position);

                //check if old positions exist and update otherwise create where not available
                List<PortfolioTransaction> ntrans = dbPortfolio.LoadPortfolioPositionNextTransactions(position.PortfolioID, position.Symbol, position.HoldingDate);

                if (ntrans.Count != 0)
                {
                    //dont update future positions
                    //should be dealt with by the rebalance function which should be called
                    if (rebalance)
                        CreateFutureDatedPositions(position);
                    IsDirty = true;
                }
                else
                {
                    CreateFutureDatedPositions(position);
                }
            }
        }

        /// <summary>
        /// Records a fee as its own stored Cost transaction on Cash, linked to the original through
        /// TransactionReff, with the fee as Debit. The Cash position of that date is then created
        /// from the previous balance when missing, or otherwise lowered in place. Since the
        /// transaction is stored with InstrumentType Cash, a later recalculation replays it through
        /// the Cash branch.
        /// </summary>
        static void CostTransaction(PortfolioTransaction transaction, double cost)
        {
            PortfolioTransaction ctrans = new PortfolioTransaction();
            ctrans.PortfolioID = transaction.PortfolioID;
            ctrans.TransactionID = Guid.NewGuid().ToString();
            ctrans.TransactionReff = transaction.TransactionID;
            ctrans.InstrumentType = InstrumentTypes.Cash;
            ctrans.TransactionType = TransActionTypes.Cost;
            ctrans.TransactionInstrument = "Cash";
            ctrans.TransactionInstrumentSymbol = "Cash";
            ctrans.Description = "Cost: " + transaction.Description;
            ctrans.TransactionDate = transaction.TransactionDate;
            ctrans.Price = 0;
            ctrans.Quantity = 0;
            double dbt = cost;
            ctrans.Debit = dbt;
            dbPortfolio.AddPortfolioTransaction(ctrans);

            PortfolioPosition holding = dbPortfolio.LoadPortfolioPosition(transaction.PortfolioID, "Cash", transaction.TransactionDate);
            if (holding == null)
                AddCashHolding(ctrans, false);
            else
                UpdateCashHoldingWithCost(holding, cost);
        }

        /// <summary>
        /// Unlike the other update paths, this takes no rebalance flag: when later Cash
        /// transactions exist it only raises IsDirty.
        /// </summary>
        static void UpdateCashHoldingWithCost(PortfolioPosition position, double cost)
        {
            position.CurrentValue -= cost;

            // The lowered value is stored before any forward positions are built from it.
            dbPortfolio.AddPortfolioPosition(position);

            //check if old positions exist and update otherwise create where not available
            List<PortfolioTransaction> ntrans = dbPortfolio.LoadPortfolioPositionNextTransactions(position.PortfolioID, position.Symbol, position.HoldingDate);

            if (ntrans.Count != 0)
            {
                //dont update future positions
                //should be dealt with by the rebalance function which should be called
                IsDirty = true;
            }
            else
            {
                CreateFutureDatedPositions(position);
            }
        }

        /// <summary>
        /// Writes one position per weekday after the given one, up to and including the date of the
        /// first later transaction for the symbol, or up to today when there is none. Each day
        /// starts as a copy of the day before, is priced from bars unless it is Cash, and all days
        /// are stored in one call. Positions dated today or later produce nothing. For example, a
        /// Friday position with today a Wednesday gives Monday, Tuesday and Wednesday.
        /// </summary>
        static void CreateFutureDatedPositions(PortfolioPosition position)
        {
            log.Info("Creating Holdings for " + position.Symbol);

            DateTime nextreturndate = DateTime.Now.Date;

            if (position.HoldingDate < DateTime.Now.Date)
            {
                StopWatch.Start();
                List<PortfolioPosition> pplist = new List<PortfolioPosition>();
                PortfolioPosition newpos = new PortfolioPosition(position, GetNextWeekDay(position.HoldingDate.AddDays(1)));

                List<PortfolioTransaction> ntrans = dbPortfolio.LoadPortfolioPositionNextTransactions(position.PortfolioID, position.Symbol, position.HoldingDate);
                if (ntrans.Count != 0)
                {
                    // The first returned transaction is taken as the next one, so this expects the
                    // database to return later transactions in date order.
                    nextreturndate = ntrans[0].TransactionDate;
                }
                // The bound is inclusive, so a position is also written on the next transaction's
                // date or on today.
                while (newpos.HoldingDate <= nextreturndate)
                {
                    if (newpos.Symbol != "Cash")
                    {
                        newpos = UpdatePortfolioPosition(newpos, GetClosestDaily(newpos));
                    }


                    pplist.Add(newpos);

                    newpos = new PortfolioPosition(newpos, GetNextWeekDay(newpos.HoldingDate.AddDays(1)));
                }
                // The logged count is in calendar days, including weekend days that got no
                // position.
                TimeSpan ts = nextreturndate.Subtract(position.HoldingDate);
                log.Info(position.Symbol + " Holdings created for " + ts.Days.ToString() + " days in : " + StopWatch.Finish() + " secs");
                StopWatch.Start();
                dbPortfolio.AddPortfolioPositions(pplist);
                log.Info(position.Symbol + " Holdings Saved for " + ts.Days.ToString() + " days in : " + StopWatch.Finish() + " secs");
            }
        }

        /// <summary>
        /// Moves a Saturday or a Sunday on to Monday, but returns today's date unchanged even on a
        /// weekend. This lets the loop in CreateFutureDatedPositions still reach today and write a
        /// position dated today.
        /// </summary>
        static DateTime GetNextWeekDay(DateTime date)
        {
            if (date == DateTime.Now.Date)
                return date;
            else if (date.DayOfWeek == DayOfWeek.Saturday)
                return date.AddDays(2);
            else if (date.DayOfWeek == DayOfWeek.Sunday)
                return date.AddDays(1);
            else
                return date;
        }

        static Daily GetClosestDaily(PortfolioPosition position)
        {
            return GetClosestDaily(position, false);
        }

        /// <summary>
        /// Returns the bar on the position's HoldingDate, or the first bar after that date when
        /// there is no exact match, or the last bar when the date is past the end; with eodUpdate
        /// true, the symbol's cached bars are loaded again first. It returns null on any exception.
        /// That includes a date before the first bar or an empty bar list, where BinarySearch gives
        /// -1, the check leaves it as is and bars[-1] throws.
        /// </summary>
        static Daily GetClosestDaily(PortfolioPosition position, bool eodUpdate)
        {
            try
            {
                List<Daily> bars = new List<Daily>();
                Daily d = new Daily();
                int index = 0;
                if (eodUpdate && dailyBars.ContainsKey(position.Symbol))
                {
                    dailyBars.Remove(position.Symbol);
                }
                if (!dailyBars.ContainsKey(position.Symbol))
                {
                    dailyBars.Add(position.Symbol, BarTickManager.GetBars(position.Symbol));
                }
                bars = dailyBars[position.Symbol];
                d.Date = position.HoldingDate;
                // BinarySearch needs the cached bars sorted by date under DailyDateComparer. A
                // negative result is the complement of the index of the next later bar: with bars
                // on Monday, Tuesday and Thursday, searching for Wednesday gives ~2, so Thursday
                // is chosen.
                index = bars.BinarySearch(d, new DailyDateComparer());
                if (index != -1)
                {
                    if (index < 0)
                    {
                        index = ~index;
                    }
                    // A date after the last bar complements to bars.Count, which is stepped back
                    // to the last bar.
                    if (index == bars.Count)
                    {
                        index--;
                    }
                }
                return bars[index];
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Prices a security or structured product from a daily bar, and returns the same object.
        /// Cash and Managed positions, and a null bar, leave the position unchanged. Close and
        /// PreviousDaysClose are divided by 100 before use.
        /// </summary>
        static PortfolioPosition UpdatePortfolioPosition(PortfolioPosition position, Daily d)
        {
            if (d == null) return position;
            switch (position.PositionType)
            {
                case InstrumentTypes.Cash:
                    break;
                case InstrumentTypes.Security:
                case InstrumentTypes.StructuredProduct:
                    position.PriceDate = d.Date;
                    // Values use the absolute net quantity. For example, 150 bought and 50 sold
                    // with Close 1250 and PreviousDaysClose 1200 give CurrentValue 1250,
                    // PreviousValue 1200, GainDayAmount 50 and GainDayPercentage of about 4.17.
                    position.CurrentValue = Math.Abs(position.BuyQuantity - position.SellQuantity) * d.Close / 100;
                    position.LatestPrice = d.Close / 100;
                    position.PreviousValue = Math.Abs(position.BuyQuantity - position.SellQuantity) * d.PreviousDaysClose / 100;
                    position.GainDayAmount = position.CurrentValue - position.PreviousValue;
                    position.GainDayPercentage = (position.GainDayAmount / position.PreviousValue) * 100;
                    // The total gain is measured against the net quantity at the average buy
                    // price: with AverageBuyPrice 10, 1250 minus 100 times 10 gives 250, which is
                    // 25 percent of the cost of 1000.
                    position.GainTTLAmount = position.CurrentValue - ((position.BuyQuantity - position.SellQuantity) * position.AverageBuyPrice);
                    position.GainTTLPercentage = (position.GainTTLAmount / ((position.BuyQuantity - position.SellQuantity) * position.AverageBuyPrice)) * 100;
                    break;
                case InstrumentTypes.Managed:
                    break;
            }
            return position;
        }

        /// <summary>
        /// Adds Credit minus Debit only when the transaction falls on the position's own date, and
        /// returns the same object.
        /// </summary>
        static PortfolioPosition UpdateCashHolding(PortfolioPosition position, PortfolioTransaction trans)
        {
            if (position.HoldingDate == trans.TransactionDate)
            {
                position.CurrentValue += trans.Credit - trans.Debit;
            }
            return position;
        }


        /// <summary>
        /// Returns the positions that share the HoldingDate of the first element after sorting (the
        /// code treats that date as the latest), for one portfolio or for all with "ALL". As a side
        /// effect, plist is replaced by their symbols, which changes the quote filter. An empty
        /// load returns at once and keeps the previous plist. With "ALL", a portfolio whose newest
        /// position has another date contributes nothing.
        /// </summary>
        static List<PortfolioPosition> GetLatestPositions(string portfolioID)
        {
            List<PortfolioPosition> poslist;
            List<PortfolioPosition> retlist = new List<PortfolioPosition>();

            if (portfolioID == "ALL")
            {
                poslist = dbPortfolio.LoadPortfolioPositions();
            }
            else
            {
                poslist = dbPortfolio.LoadPortfolioPositions(portfolioID);
            }
            if (poslist.Count == 0) return poslist;

            poslist.Sort();
            DateTime latestdate = poslist[0].HoldingDate;
            plist= new Dictionary<string, string>();

            foreach (PortfolioPosition p in poslist)
            {
                // The loop stops at the first position with another date, so it relies on the sort
                // keeping same-date positions together.
                if (latestdate != p.HoldingDate)
                {
                    break;
                }
                retlist.Add(p);
                if(!plist.ContainsKey(p.Symbol))
                    plist.Add(p.Symbol, p.Symbol);
            }
            return retlist;
        }
        static PositionTable PopulatePositionsTable()
        {
            return PopulatePositionsTable("ALL", false);
        }
        /// <summary>
        /// Fills the cached position table from the latest positions, creating the table if it is
        /// missing; existing rows are updated rather than cleared. When those positions are older
        /// than today, a copy of each dated today gets sector data, is priced unless it is Cash, is
        /// stored and is added to the table, so reading the table can write positions. Otherwise
        /// missing sector data is filled in and non-cash rows are refreshed from bars.
        /// </summary>
        static PositionTable PopulatePositionsTable(string portfolioID, bool eodUpdate)
        {
            if(positiontable==null)
                positiontable = new PositionTable();

            DateTime todate = DateTime.Now.Date;
            List< PortfolioPosition> pplist = GetLatestPositions(portfolioID);
            
            //check if theres any update required to positions to todate
            if (pplist.Count == 0) return positiontable;
            if (pplist[0].HoldingDate != DateTime.Now.Date)
            {
                PortfolioPosition newpos = new PortfolioPosition();
                foreach (PortfolioPosition p in pplist)
                {
                    newpos = new PortfolioPosition(p, DateTime.Now.Date);
                    if (newpos.Symbol == "Cash")
                    {
                        // Cash gets the fixed sector "Cash", while other symbols take their code
                        // and an "exchange:sector" name from the instrument. A symbol whose
                        // instrument is not found gets no sector data.
                        newpos.SectorCode = "Cash";
                        newpos.SectorName = "Cash";
                    }
                    else
                    {
                        Instrument f = InstrumentManager.GetInstrument(newpos.Symbol);
                        if (f != null)
                        {
                            newpos.SectorCode = f.SectorCode;
                            newpos.SectorName = f.ExchangeName + ":" + f.SectorName;
                        }
                    }
                    if (p.Symbol != "Cash")
                    {
                        newpos = UpdatePortfolioPosition(newpos, GetClosestDaily(newpos));
                    }
                    // Today's copies are written to the database here, so the next call finds
                    // positions dated today and takes the other branch.
                    dbPortfolio.AddPortfolioPosition(newpos);
                    positiontable.Update(newpos);
                }

            }
            else
            {
                foreach (PortfolioPosition p in pplist)
                {
                    if (p.SectorCode == null || p.SectorName == null)
                    {
                        if (p.Symbol == "Cash")
                        {
                            p.SectorCode = "Cash";
                            p.SectorName = "Cash";
                        }
                        else
                        {
                            Instrument f = InstrumentManager.GetInstrument(p.Symbol);
                            if (f != null)
                            {
                                p.SectorCode = f.SectorCode;
                                p.SectorName = f.ExchangeName + ":" + f.SectorName;
                            }
                        }
                    }
                    if (p.Symbol != "Cash")
                    {
                        if (eodUpdate)
                        {
                            // With eodUpdate, the table row is updated by symbol from newly loaded
                            // bars, and the stored position object is not repriced.
                            positiontable.Update(p.Symbol, GetClosestDaily(p, eodUpdate));
                        }
                        else
                        {
                            positiontable.Update(UpdatePortfolioPosition(p, GetClosestDaily(p)));
                        }
                    }
                    else
                    {
                        positiontable.Update(p);
                    }


                }
            }
           
            return positiontable;
        }

        static SectorHoldingsTable PopulateSectorHoldingsTable()
        {
            // Building this also replaces plist, because it goes through GetLatestPositions.
            return PopulateSectorHoldingsTable(GetLatestPositions("ALL"));
        }

        static SectorHoldingsTable PopulateSectorHoldingsTable(string portfolioID)
        {
            return PopulateSectorHoldingsTable(GetLatestPositions(portfolioID));
        }
        /// <summary>
        /// Always starts a new sector table, gives each position its sector data in the same way as
        /// PopulatePositionsTable, and passes every position to the table. The parameter hides the
        /// static plist here.
        /// </summary>
        static SectorHoldingsTable PopulateSectorHoldingsTable(List<PortfolioPosition> plist)
        {
            sectorHoldingsTBL = new SectorHoldingsTable();
            foreach (PortfolioPosition p in plist)
            {
                if (p.Symbol == "Cash")
                {
                    p.SectorCode = "Cash";
                    p.SectorName = "Cash";
                }
                else
                {
                    Instrument f = InstrumentManager.GetInstrument(p.Symbol);
                    if (f != null)
                    {
                        p.SectorCode = f.SectorCode;
                        p.SectorName = f.ExchangeName + ":" + f.SectorName;
                    }
                }
                sectorHoldingsTBL.Update(p);
            }
            return sectorHoldingsTBL;
        }


        static TransactionTable PopulateTransactionsTable()
        {
            // LoadTransactions covers every portfolio, while the string overload asks only for one
            // portfolio's transactions.
            return PopulateTransactionsTable(dbPortfolio.LoadTransactions());
        }

        static TransactionTable PopulateTransactionsTable(string portfolioID)
        {
            return PopulateTransactionsTable(dbPortfolio.LoadPortfolioTransactions(portfolioID));
        }
        static TransactionTable PopulateTransactionsTable(List<PortfolioTransaction> transactions)
        {
            // The transaction table is rebuilt from scratch on every call, never merged into.
            transactionTBL = new TransactionTable();
            foreach (PortfolioTransaction t in transactions)
            {
                transactionTBL.Update(t);
            }
            return transactionTBL;
        }

        /// <summary>
        /// Builds the value history from every stored position of one portfolio or of all. After
        /// sorting, a running total grows while consecutive positions share a HoldingDate and
        /// restarts at each new date. Update is called for every position, so the last call for a
        /// date passes that day's full total; for example, values 100, 250 and 50 on one day give
        /// calls with 100, 350 and 400.
        /// </summary>
        static PortfolioValueTable PopulateValueTable(string portfolioID)
        {
            List<PortfolioPosition> pplist;

            if (portfolioID == "ALL")
            {
                pplist = dbPortfolio.LoadPortfolioPositions();
            }
            else
            {
                pplist = dbPortfolio.LoadPortfolioPositions(portfolioID);
            }
            pplist.Sort();
            valueTBL = new PortfolioValueTable();

            valueTBL.BeginInit();
            double ttl = 0;
            // MinValue makes the first position always start a new total.
            DateTime currentDate = DateTime.MinValue;
            foreach (PortfolioPosition p in pplist)
            {
                if (currentDate == p.HoldingDate)
                {
                    ttl += p.CurrentValue;
                }
                else
                {
                    ttl = p.CurrentValue;
                }
                valueTBL.Update(p.HoldingDate, ttl);
                currentDate = p.HoldingDate;
            }
            valueTBL.EndInit();
            return valueTBL;
        }

        public static void ClearPositionTable()
        {
            positiontable = null;
        }
        /// <summary>
        /// Rebuilds when the table is missing or the selected portfolio has changed since the last
        /// build, recording the new ID first. The lock covers the whole if/else that follows, so a
        /// rebuild does not overlap the quote and end-of-day handlers.
        /// </summary>
        public static PositionTable PositionTable
        {
            get
            {
                lock (dummy)
                if (positiontable == null || PortfolioID != currentPortfolioID)
                {
                    currentPortfolioID = PortfolioID;
                    if (currentPortfolioID == "ALL")
                    {
                        return PopulatePositionsTable();
                    }
                    else
                    {
                        return PopulatePositionsTable(currentPortfolioID, false);
                    }
                }
                else
                    return positiontable;
            }
        }

        public static TransactionTable TransactionsTable
        {
            get
            {
                // All four getters share currentPortfolioID, so whichever rebuilds first after a
                // change records the new ID. The others still rebuild, because the PortfolioID
                // setter has already set their tables to null.
                if (transactionTBL == null || PortfolioID != currentPortfolioID)
                {
                    currentPortfolioID = PortfolioID;
                    if (currentPortfolioID == "ALL")
                    {
                        return PopulateTransactionsTable();
                    }
                    else
                    {
                        return PopulateTransactionsTable(currentPortfolioID);
                    }
                }
                else
                    return transactionTBL;
            }
        }

        public static SectorHoldingsTable SectorHoldingsTable
        {
            get
            {
                // The sector table is built from the latest positions, so a rebuild here also
                // replaces plist and, with it, the quote filter.
                if (sectorHoldingsTBL == null || PortfolioID != currentPortfolioID)
                {
                    currentPortfolioID = PortfolioID;
                    if (currentPortfolioID == "ALL")
                    {
                        return PopulateSectorHoldingsTable();
                    }
                    else
                    {
                        return PopulateSectorHoldingsTable(currentPortfolioID);
                    }
                }
                else
                    return sectorHoldingsTBL;
            }
        }
        
        public static PortfolioValueTable ValueTable
        {
            get
            {
                // Both branches pass the ID straight to PopulateValueTable, which handles "ALL"
                // itself.
                if (valueTBL == null || PortfolioID != currentPortfolioID)
                {
                    currentPortfolioID = PortfolioID;
                    if (currentPortfolioID == "ALL")
                    {
                        return PopulateValueTable( "ALL");
                    }
                    else
                    {
                        return PopulateValueTable(currentPortfolioID);
                    }
                }
                else
                    return valueTBL;
            }
        }

        /// <summary>
        /// Each Clear method drops one cached table so that its getter rebuilds it on the next
        /// read; ClearDataTables calls all four.
        /// </summary>
        public static void ClearSectorHoldingsTable()
        {
            sectorHoldingsTBL = null;
        }
        public static void ClearTransactionsTable()
        {
            transactionTBL = null;
        }
        public static void ClearValueTable()
        {
            valueTBL = null;
        }
        #endregion
    }
}

/*
 * Stores Financials objects, with their FinancialStatement and StatementLineItem children, in a
 * db4o file and runs inserts, merges, removals and lookups against them. Children are tied to
 * their parent both through object lists and through id strings, and most loads and deletes go by
 * the id strings statementId and lineId with separate queries. AddFinancials fetches the stored
 * record by symbol, companyShortName and financialYear with its children reloaded and sorted, then
 * inserts, skips, or carries over missing statements before removing the stored record and storing
 * the new one. Open must run first; it opens the file and activates stored Financials and line
 * items.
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
    using Xceed.Compression;
    using NLog;

    #endregion

    public class FinancialsObjectDataServer : IFinancialsFinancialServer
    {
        #region Private Members
        
        /// <summary>
        /// Container shared by all methods; null until Open.
        /// </summary>
        private IObjectContainer db = null;
        private string databasename = "Financials.db4";
        /// <summary>
        /// Counts AddFinancials calls that inserted a new record.
        /// </summary>
        private int c1 = 0;
        /// <summary>
        /// Counts replacements where Compare found a difference.
        /// </summary>
        private int c2 = 0;
        /// <summary>
        /// Counts calls where the stored record was left unchanged; the three counters are only
        /// incremented in the shown code.
        /// </summary>
        private int c3 = 0;

        #endregion

        #region Support Methods
              
        /// <summary>
        /// Loads the db4o configuration.
        /// </summary>
        /// <returns></returns>
        private IConfiguration LoadConfiguration()
        {
            // Sets the Xceed compression license key on every configuration build, before the
            // database is opened.
            Licenser.LicenseKey = "YOUR-XCEED-LICENSE-KEY";

            IConfiguration config = Db4oFactory.NewConfiguration();
            
            config.MessageLevel(1);
            config.MarkTransient("Alvero.Trader.Data.FieldTransient");
            config.OptimizeNativeQueries(true);
            // Indexed names are stored field names and match the strings passed to Descend in the
            // queries below.
            config.ObjectClass(typeof(Financials)).ObjectField("symbol").Indexed(true);
            config.ObjectClass(typeof(Financials)).ObjectField("financialYear").Indexed(true);
            config.ObjectClass(typeof(Financials)).ObjectField("updatedDate").Indexed(true);
            // Cascading delete and update on all three types mean a Delete or Set on an object
            // also reaches the objects it references.
            config.ObjectClass(typeof(Financials)).CascadeOnDelete(true);
            config.ObjectClass(typeof(Financials)).CascadeOnUpdate(true);
            config.ObjectClass(typeof(FinancialStatement)).ObjectField("statementId").Indexed(true);
            config.ObjectClass(typeof(FinancialStatement)).CascadeOnDelete(true);
            config.ObjectClass(typeof(FinancialStatement)).CascadeOnUpdate(true);
            config.ObjectClass(typeof(StatementLineItem)).ObjectField("lineId").Indexed(true);
            config.ObjectClass(typeof(StatementLineItem)).CascadeOnDelete(true);
            config.ObjectClass(typeof(StatementLineItem)).CascadeOnUpdate(true);
            // Strong references keep every loaded object in memory while the container is open.
            config.WeakReferences(false);

            return config;
        }

        /// <summary>
        /// Gets the database.
        /// </summary>
        /// <value>The database.</value>
        public IObjectContainer Database
        {
            // Live container for callers that query or commit directly; null before Open.
            get { return this.db; }
        }

        /// <summary>
        /// Activates all.
        /// </summary>
        private void ActivateAll()
        {
            // FinancialStatement gets no pass of its own; statements are activated only as far as
            // the five-level Financials pass reaches them.
            foreach (Financials financials in db.Query<Financials>())
            {
                db.Activate(financials, 5);
            }

            foreach (StatementLineItem statementLineItem in db.Query<StatementLineItem>())
            {
                db.Activate(statementLineItem, 5);
            }

            // From here on, queries do not activate their results; objects activated above stay
            // filled because the container holds them.
            db.Ext().Configure().ActivationDepth(0); 
        }

        public void Defragment()
        {
            // The file must be closed before Run defragments it; Open then reopens the same
            // databasename and reactivates everything, and db stays closed if Run throws.
            Defragment defragmentor = new Defragment();
            db.Close();
            defragmentor.Run(this.databasename, true);

            this.Open();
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
            // Kept so Defragment and the parameterless Open use the same file.
            databasename = database;
            Open();
        }

        /// <summary>
        /// Closes this instance.
        /// </summary>
        public void Close()
        {
            // db still refers to the closed container afterwards, so every other method needs
            // another Open.
            this.db.Close();
        }         
        
        #endregion

        #region Public Methods

        /// <summary>
        /// Add Financials
        /// </summary>
        /// <param name="financials">Object</param>
        /// <returns>void</returns>
        public void AddFinancials(Financials financials)
        {           

            // The stored match comes back with its statements and line items freshly loaded by id
            // and sorted, so Compare works on those children.
            Financials dbFinancials = GetCompleteFinancials(financials);
            if (dbFinancials == null)
            {
                // Insert
                AddNew(financials);
                c1++;
            }
            else
            {
                #region Translated
                // When Compare returns true, the database is left untouched and the incoming
                // object is not stored.
                if (!financials.Compare(dbFinancials))
                {
                    // Keep statements that are only in the database.
                    if (dbFinancials.FinancialStatements.Count > 0)
                    {
                        // Statements are carried across whatever the counts are. For example,
                        // if 3 are stored with codes A, B and C, and 2 arrive with codes A and B,
                        // then C is added, giving 3. If 2 arrive with codes A and D, then B and C
                        // are added, giving 4.
                        foreach (FinancialStatement noDividendstatement in dbFinancials.FinancialStatements)
                        {
                            // Matching is by Code only; a stored statement whose code also appears
                            // in the incoming list is dropped in favour of the incoming one.
                            if (!ContainsStatement(noDividendstatement.Code, financials.FinancialStatements))
                            {
                                // The stored statement instance itself, with the line items
                                // GetCompleteFinancials loaded into it, is appended to the
                                // incoming list.
                                financials.FinancialStatements.Add(noDividendstatement);
                            }
                        }
                    }

                    // delete first then add
                    RemoveFinancials(dbFinancials);
                    // RemoveFinancials commits before this store and AddNew commits again, so the
                    // replacement spans two commits; a failure in between leaves neither version
                    // stored.
                    AddNew(financials);
                    c2++;
                }
                else
                {
                    // Dont Change
                    c3++;
                }
                #endregion
            }
        }

        /// <summary>
        /// Linear scan comparing codes with string ==, so the match is ordinal and case-sensitive,
        /// and two null codes count as equal.
        /// </summary>
        private bool ContainsStatement(string code, List<FinancialStatement> financialStatements)
        {
            foreach (FinancialStatement statement in financialStatements)
            {
                if (statement.Code == code)
                    return true;
            }

            return false;
        }

        public void AddFinancials(List<Financials> financials)
        {
            foreach (Financials afinancial in financials)
            {
                // Only an empty Symbol is skipped; a null Symbol still goes through AddFinancials.
                if (afinancial.Symbol != "")
                this.AddFinancials(afinancial);
            }
            // AddNew and RemoveFinancials already commit per item, so this final commit covers
            // anything still pending.
            this.Database.Commit();
        }

        /// <summary>
        /// Add New
        /// </summary>
        /// <param name="financial">Object</param>
        /// <returns>void</returns>
        private void AddNew(Financials financial)
        {
            // The immediate commit makes each insert its own transaction.
            db.Set(financial);
            db.Commit();
        }

        /// <summary>
        /// Add FinancialStatements
        /// </summary>
        /// <param name="financialStatements">List</param>
        /// <returns>void</returns>
        public void AddFinancialStatementList(List<FinancialStatement> financialStatements)
        {
            foreach (FinancialStatement statement in financialStatements)
            {
                // Each statement is set, then its line items one by one; no commit is made, so the
                // caller must commit.
                db.Set(statement);

                this.AddLineItemList(statement.LineItems);                
            }
        }

        /// <summary>
        /// Add FinancialStatements Line Items
        /// </summary>
        /// <param name="financialsLineItems">List</param>
        /// <returns>void</returns>
        public void AddLineItemList(List<StatementLineItem> financialsLineItems)
        {
            foreach (StatementLineItem item in financialsLineItems)
            {
                // Stores or updates each item; no commit here.
                db.Set(item);
            }
        }      

        /// <summary>
        /// Update Financials
        /// </summary>
        /// <param name="financials">Object</param>
        /// <returns>void</returns>
        public void UpdateFinancials(Financials financials)
        {

        }
        /// <summary>
        /// Update Financials Line Item
        /// </summary>
        /// <param name="financialsLineItem">Object</param>
        /// <returns>void</returns>
        public void UpdateFinancialsLineItem(StatementLineItem financialsLineItem)
        {

        }

      #region "remove function"

        /// <summary>
        /// Removes the financials.
        /// </summary>
        /// <param name="financials">The financials.</param>
        public void RemoveFinancials(Financials financials)
        {
            // Statements are found by a statementId built from Symbol followed by FinancialYear
            // (symbol ABC with year 2009 gives ABC2009), not from the object's own statement list.
            List<FinancialStatement> financialStatements = this.LoadFinancialStatements(financials.Symbol + financials.FinancialYear.ToString());
            foreach (FinancialStatement statement in financialStatements)
            {
                // Line items are found by lineId built from StatementId followed by Code (ABC2009
                // with code IS gives ABC2009IS); that overload commits after each statement's
                // items.
                RemoveFinancialsLineItems(statement.StatementId + statement.Code);
                db.Delete(statement);
            }

            // Remove if found
            db.Delete(financials);
            // This commit covers the statement deletes and the parent delete together.
            db.Commit();            
        }       

        /// <summary>
        /// Removes the financials.
        /// </summary>
        /// <param name="financials">The financials.</param>
        public void RemoveFinancials(List<Financials> financials)
        {
            // Each RemoveFinancials call commits by itself, so a failure part way keeps the
            // removals already done.
            foreach (Financials financial in financials)
            {
                RemoveFinancials(financial);
            }

            db.Commit();
        }

        /// <summary>
        /// Removes the financial statements.
        /// </summary>
        /// <param name="statementId">The statement id.</param>
        public void RemoveFinancialStatements(string statementId)
        {
            // Deletes every statement with this statementId, and through cascade the objects they
            // reference; no commit is made here.
            IQuery query2 = db.Query();
            query2.Constrain(typeof(FinancialStatement));
            query2.Descend("statementId").Constrain(statementId).Equal();

            IList eresults = query2.Execute();

            foreach (FinancialStatement statement in eresults)
            {
                db.Delete(statement);
            }
        }

        /// <summary>
        /// Removes the financials line item.
        /// </summary>
        /// <param name="financialsLineItem">The financials line item.</param>
        public void RemoveFinancialsLineItem(StatementLineItem financialsLineItem)
        {                       
            // Deletes one item without committing.
            db.Delete(financialsLineItem);
        }

        /// <summary>
        /// Removes the financials line items.
        /// </summary>
        /// <param name="financialsLineItems">The financials line items.</param>
        public void RemoveFinancialsLineItems(List<StatementLineItem> financialsLineItems)
        {
            // No commit is made; the caller must commit.
            foreach (StatementLineItem item in financialsLineItems)
            {
                RemoveFinancialsLineItem(item);
            }
        }


        /// <summary>
        /// Removes the financial line items with the specified line id.
        /// </summary>
        /// <param name="lineId">The line id.</param>
        public void RemoveFinancialsLineItems(string lineId)
        {
            // Deletes every line item sharing this lineId and commits at once.
            IQuery query = db.Query();
            query.Constrain(typeof(StatementLineItem));
            query.Descend("lineId").Constrain(lineId).Equal();

            IList results = query.Execute();

            foreach (StatementLineItem item in results)
            {
                db.Delete(item);
            }

            db.Commit();
        }

        #endregion

        #endregion

        #region "Load Function"

        /// <summary>
        /// Load all Financials
        /// </summary>
        /// <returns>List</returns>
        public List<Financials> LoadFinancials()
        {
            // Returns every stored Financials in a new list; unlike LoadFinancialsUpdate,
            // statement lists are not reloaded by id here.
            return new List<Financials>(db.Query<Financials>(typeof(Financials)));
        }

        /// <summary>
        /// Load Financials By Symbol
        /// </summary>
        /// <param name="symbol">Symbol</param>
        /// <returns>List</returns>
        public List<Financials> LoadFinancials(string symbol)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(Financials));
            // Equality match on symbol; the returned objects keep whatever statements they hold,
            // with no reload by id.
            query.Descend("symbol").Constrain(symbol).Equal();

            IList results = query.Execute();

            List<Financials> financialss = new List<Financials>();

            foreach (Financials financials in results)
            {
                financialss.Add(financials);
            }

            return financialss;
        }

        /// <summary>
        /// Load Financials By date modified in db.
        /// </summary>
        /// <param name="updatedDate">Updated date</param>
        /// <returns>List</returns>
        public List<Financials> LoadFinancialsUpdate(DateTime updatedDate)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(Financials));
            // Matches updatedDate exactly, so only records with that precise timestamp come back,
            // unlike the line item loader, which takes on or after.
            query.Descend("updatedDate").Constrain(updatedDate).Equal();

            IList results = query.Execute();

            List<Financials> financialss = new List<Financials>();

            if (results.Count > 0)
            {                
                foreach (Financials financials in results)
                {
                    // Replaces each returned object's statement list with a query on StatementID,
                    // and each statement's items with one on LineID; this changes the in-memory
                    // objects the container holds without storing them.
                    financials.FinancialStatements = this.LoadFinancialStatements(financials.StatementID);

                    foreach (FinancialStatement statement in financials.FinancialStatements)
                    {
                        statement.LineItems = this.LoadFinancialsLineItems(statement.LineID);
                    }

                    financialss.Add(financials);
                }                
                return financialss;
            }
            else
            {
                return financialss;
            }
        }

        public List<FinancialStatement> LoadFinancialStatements(string statementId)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(FinancialStatement));
            query.Descend("statementId").Constrain(statementId).Equal();

            IList eresults = query.Execute();

            List<FinancialStatement> financialStatements = new List<FinancialStatement>();

            foreach (FinancialStatement statement in eresults)
            {
                // Statements whose Code is null are left out of every result, so RemoveFinancials
                // does not delete them directly either.
                if (statement.Code != null)
                {
                    financialStatements.Add(statement);
                }
            }

            return financialStatements;
        }


        /// <summary>
        /// Load all Financials LineItems
        /// </summary>
        /// <returns>List</returns>
        public List<StatementLineItem> LoadFinancialsLineItems()
        {
            // Every stored line item, in a new list.
            return new List<StatementLineItem>(db.Query<StatementLineItem>(typeof(StatementLineItem)));
        }

        /// <summary>
        /// Load Financials LineItems By Line Id
        /// </summary>
        /// <param name="lineId">Line id</param>
        /// <returns>List</returns>
        public List<StatementLineItem> LoadFinancialsLineItems(string lineId)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(StatementLineItem));
            // Returns all items sharing this lineId in result order; GetCompleteFinancials sorts
            // them afterwards.
            query.Descend("lineId").Constrain(lineId).Equal();

            IList results = query.Execute();

            List<StatementLineItem> items = new List<StatementLineItem>();

            foreach (StatementLineItem item in results)
            {
                items.Add(item);
            }

            return items;
        }

        /// <summary>
        /// Load all Financials LineItems updated on or after the given date
        /// </summary>
        /// <param name="updatedDate">Updated date</param>
        /// <returns>List</returns>
        public List<StatementLineItem> LoadFinancialsLineItemsUpdate(DateTime updatedDate)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(StatementLineItem));
            // Greater().Equal() makes this an on-or-after match: items dated exactly updatedDate
            // and later both come back.
            query.Descend("updatedDate").Constrain(updatedDate).Greater().Equal();

            IList results = query.Execute();

            List<StatementLineItem> items = new List<StatementLineItem>();

            foreach (StatementLineItem item in results)
            {
                items.Add(item);
            }

            return items;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Get Financials That Match Symbol, Company Short Name and Financial Year
        /// </summary>
        /// <param name="financials">Object</param>
        /// <returns>Financials</returns>
        private Financials GetCompleteFinancials(Financials financials)
        {
            // All three fields must match; only the first result is used if several exist.
            IQuery query = db.Query();
            query.Constrain(typeof(Financials));
            query.Descend("symbol").Constrain(financials.Symbol).Equal();
            query.Descend("companyShortName").Constrain(financials.CompanyShortName).Equal();
            query.Descend("financialYear").Constrain(financials.FinancialYear).Equal();

            IList results = query.Execute();

            if (results.Count > 0)
            {
                Financials dbFinancials = (Financials)results[0];
                // Children are reloaded by id query and written onto the found object, replacing
                // the list it held.
                dbFinancials.FinancialStatements = this.LoadFinancialStatements(dbFinancials.StatementID);
                foreach (FinancialStatement statement in dbFinancials.FinancialStatements)
                {
                    statement.LineItems = this.LoadFinancialsLineItems(statement.LineID);
                    // List.Sort uses the item types' default comparison and throws
                    // InvalidOperationException if they are not comparable; sorting both levels
                    // gives Compare a fixed order.
                    statement.LineItems.Sort();
                }
                dbFinancials.FinancialStatements.Sort();

                return dbFinancials;
            }
            else
            {
                return null;
            }
        }
        private Financials GetFinancials(Financials financials)
        {
            // Same three-field match as GetCompleteFinancials, but returns the stored object as it
            // is, without reloading its children.
            IQuery query = db.Query();
            query.Constrain(typeof(Financials));
            query.Descend("symbol").Constrain(financials.Symbol).Equal();
            query.Descend("companyShortName").Constrain(financials.CompanyShortName).Equal();
            query.Descend("financialYear").Constrain(financials.FinancialYear).Equal();

            IList results = query.Execute();

            if (results.Count > 0)
            {
                return (Financials)results[0];
            }
            else
            {
                return null;
            }
        }       

        /// <summary>
        /// Get Financial Statement That Match Statement Id and Code
        /// </summary>
        /// <param name="financialStatement">Object</param>
        /// <returns>FinancialStatement</returns>
        private FinancialStatement GetFinancialStatement(FinancialStatement financialStatement)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(FinancialStatement));
            // A statement matches only when both statementId and code are equal; first result or
            // null.
            query.Descend("statementId").Constrain(financialStatement.StatementId).Equal();
            query.Descend("code").Constrain(financialStatement.Code).Equal();

            IList results = query.Execute();

            if (results.Count > 0)
            {
                return (FinancialStatement)results[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Get Financial Statement Line Item That Match Line Id and Line Description
        /// </summary>
        /// <param name="financialsLineItem">Object</param>
        /// <returns>StatementLineItem</returns>
        private StatementLineItem GetFinancialsLineItem(StatementLineItem financialsLineItem)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(StatementLineItem));
            // A line item matches on lineId and lineItem together; first result or null.
            query.Descend("lineId").Constrain(financialsLineItem.LineId).Equal();
            query.Descend("lineItem").Constrain(financialsLineItem.LineItem).Equal();

            IList results = query.Execute();

            if (results.Count > 0)
            {
                return (StatementLineItem)results[0];
            }
            else
            {
                return null;
            }
        }

        #endregion

    }
}

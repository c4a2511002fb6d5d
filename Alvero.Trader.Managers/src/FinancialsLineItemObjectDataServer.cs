/*
 * Wraps a db4o object database file holding StatementLineItem objects, looked up by their lineId
 * field. Open builds the configuration, opens the file and activates every stored item five levels
 * deep before setting the default activation depth to zero. The container in db is shared by every
 * other method, so Open must run before them and Close last.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using NLog;

using Db4objects.Db4o;
using Db4objects.Db4o.Query;
using Db4objects.Db4o.Config;

using Alvero.Trader.Data.Common;
using Alvero.Trader.Data.Financial;

namespace Alvero.Trader.Managers
{
    public class FinancialsLineItemObjectDataServer : IFinancialsLineItemFinancialServer
    {        
        /// <summary>
        /// The default file name, relative to the working directory; Open(string) replaces it for
        /// this instance and for every later Open call.
        /// </summary>
        private string databasename = "FinancialLineItem.db4";
        private IObjectContainer db;

        private IConfiguration LoadConfiguration()
        {
            IConfiguration configuration = Db4oFactory.NewConfiguration();
            // Sets how much diagnostic output db4o itself prints.
            configuration.MessageLevel(1);
            // Fields marked with this attribute type are not stored.
            configuration.MarkTransient("Alvero.Trader.Data.FieldTransient");
            configuration.OptimizeNativeQueries(true);
            // lineId is indexed because GetFinancialsLineItem and LoadFinancialsLineItems(string)
            // both query on it.
            configuration.ObjectClass(typeof(StatementLineItem)).ObjectField("lineId").Indexed(true);            
            // Deleting a StatementLineItem also deletes the objects it refers to.
            configuration.ObjectClass(typeof(StatementLineItem)).CascadeOnDelete(true);
            // With weak references off, the container keeps the objects it has loaded in memory
            // while it is open.
            configuration.WeakReferences(false);

            return configuration;
        }
        public IObjectContainer Database
        {
            get { return db; }
        }

        /// <summary>
        /// Loads the full graph of every item once at open time, so later code can read their
        /// members without activating them again.
        /// </summary>
        private void ActivateAll()
        {
            foreach (StatementLineItem sli in db.Query<StatementLineItem>())
            {
                db.Activate(sli, 5);
            }

            // The default depth set here applies to queries run after opening, so their objects
            // are not activated automatically.
            db.Ext().Configure().ActivationDepth(0);
        }

        public void Open()
        {
            db = Db4oFactory.OpenFile(LoadConfiguration(), databasename);
            ActivateAll();
        }
        public void Open(string database)
        {
            databasename = database;
            Open();
        }
        public void Close()
        {
            // Calling this before Open fails, because db is still null.
            db.Close();
        }

        public void AddFinancialsLineItem(StatementLineItem financialsLineItem)
        {
            // The item is stored only when no stored item has the same LineId, so of two items
            // sharing a lineId only the first is kept.
            StatementLineItem sli = GetFinancialsLineItem(financialsLineItem);
            if (sli == null) db.Set(financialsLineItem);            
        }
        public void AddFinancialsLineItemUNSAFE(StatementLineItem financialsLineItem)
        {  
            // Stores the item with no check for an existing lineId.
            db.Set(financialsLineItem);            
        }

        public void AddFinancialsLineItems(List<StatementLineItem> financialsLineItems)
        {
            foreach (StatementLineItem sli in financialsLineItems)
            {
                AddFinancialsLineItem(sli);
            }

            // One Commit covers the whole batch, after every item has been checked and stored.
            Database.Commit();
        }

        public void UpdateFinancialsLineItem(StatementLineItem financialsLineItem)
        {  
        }

        public void RemoveFinancialsLineItem(StatementLineItem financialsLineItem)
        {  
            // The deletion cascades to referenced objects, per the configuration.
            db.Delete(financialsLineItem);
        }
        public void RemoveFinancialsLineItems(List<StatementLineItem> financialsLineItems)
        {
            foreach (StatementLineItem sli in financialsLineItems)
            {
                RemoveFinancialsLineItem(sli);
            }
        }

        public List<StatementLineItem> LoadFinancialsLineItems()
        {            
            return new List<StatementLineItem>(db.Query<StatementLineItem>(typeof(StatementLineItem)));     
        }
        public List<StatementLineItem> LoadFinancialsLineItems(string lineId)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(StatementLineItem));
            // Returns every item whose lineId equals the argument.
            query.Descend("lineId").Constrain(lineId).Equal();

            IList oList = query.Execute();

            List<StatementLineItem> returnList = new List<StatementLineItem>();
            foreach (StatementLineItem sli in oList)
            {                
                returnList.Add(sli);
            }

            return returnList;
        }
        public List<StatementLineItem> LoadFinancialsLineItemsUpdate(DateTime updatedDate)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(StatementLineItem));
            // Greater().Equal() selects items whose updatedDate is on or after the given value.
            query.Descend("updatedDate").Constrain(updatedDate).Greater().Equal();

            IList oList = query.Execute();

            List<StatementLineItem> returnList = new List<StatementLineItem>();
            foreach (StatementLineItem sli in oList)
            {
                returnList.Add(sli);
            }

            return returnList;
        }

        public StatementLineItem GetFinancialsLineItem(StatementLineItem financialsLineItem)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(StatementLineItem));
            query.Descend("lineId").Constrain(financialsLineItem.LineId).Equal();

            IList oList = query.Execute();
            // When several stored items share the lineId, only the first in query order is
            // returned.
            if (oList.Count > 0)
            {
                return (StatementLineItem)oList[0];
            }
            else
            {
                return null;
            }
        }
    }
}

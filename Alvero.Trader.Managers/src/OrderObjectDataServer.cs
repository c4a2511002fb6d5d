/*
 * Stores orders, execution reports and a per-day order counter in one db4o file kept in
 * PathSettings.OrdersPath. The constructor only fixes the file path and makes sure the folder
 * exists. Open must run before any other member, because the container field stays null until Open
 * assigns it. Each write calls Commit straight away, so every add, remove or counter step is its
 * own transaction. The load methods read from the container that Open created, and Close releases
 * it.
 */
using System;
using System.Collections.Generic;

using Db4objects.Db4o;
using Db4objects.Db4o.Config;
using Db4objects.Db4o.Query;
using Alvero.Trader.Data;
using Alvero.Trader.Shared;

namespace Alvero.Trader.Managers
{
    public class OrderObjectDataServer : IOrderServer
    {
        /// <summary>
        /// Null until Open assigns it; Close closes the container but leaves this reference set.
        /// </summary>
        IObjectContainer db;
        string databasename;

        public OrderObjectDataServer()
        {
            // The file name is appended directly to OrdersPath, so OrdersPath needs a trailing
            // separator for the file to land inside the folder created below.
            databasename = PathSettings.OrdersPath + "Orders.db4";
            if (!System.IO.Directory.Exists(PathSettings.OrdersPath))
            {
                System.IO.Directory.CreateDirectory(PathSettings.OrdersPath);
            }
        }

        #region IOrderServer Members
        public void AddOrder(IOrder order)
        {
            db.Set(order);
            db.Commit();
        }

        public void AddReport(IOrder order, ExecutionReport report)
        {
            throw (new Exception("The method or operation is not implemented."));
        }

        public void AddReport(ExecutionReport report)
        {
            db.Set(report);
            db.Commit();
        }


        public void Close()
        {
            db.Close();
        }

        /// <summary>
        /// Returns null, not an empty list, when Open has not run; Load(DateTime) returns an empty
        /// list in that case instead.
        /// </summary>
        public List<IOrder> Load()
        {
            List<IOrder> lOrders = null;
            if (db != null)
            {
                // Querying by type returns every stored object that implements IOrder, copied into
                // a new list.
                lOrders = new List<IOrder>(db.Query<IOrder>(typeof(IOrder)));
            }
            return (lOrders);
        }

        public List<ExecutionReport> LoadReports()
        {
            List<ExecutionReport> lReports = null;
            if (db != null)
            {
                lReports = new List<ExecutionReport>(db.Query<ExecutionReport>(typeof(ExecutionReport)));
            }
            return (lReports);
        }

        private void ActivateAll()
        {
            IList<IOrder> lAllOrders = db.Query<IOrder>();
            foreach (IOrder order in lAllOrders)
            {
                db.Activate(order, 5);
            }
            db.Ext().Configure().ActivationDepth(0);
        }

        public List<IOrder> Load(DateTime date)
        {
            if (db != null)
            {
                // Matches on the calendar date, so an order is found whenever its
                // TransactTime falls on the same day as the date passed.
                IList<IOrder> retrievedOrders = db.Query<IOrder>(delegate(IOrder order) { return order.TransactTime.Date.Equals(date.Date); });
                
                return (new List<IOrder>(retrievedOrders));
            }
            return (new List<IOrder>());
        }

        public void Open()
        {
            // Each call builds a fresh configuration, so the indexes and cascade settings in
            // OrderConfiguration apply only to the container opened here.
            db = Db4oFactory.OpenFile(OrderConfiguration(), databasename);
        }

        public void Remove(IOrder order)
        {
            db.Delete(order);
            db.Commit();
        }

        public void UpdateOrder(IOrder order)
        {
            throw (new Exception("The method or operation is not implemented."));
        }

        /// <summary>
        /// Keeps one OrderID record per calendar day and hands out its next number. Example: the
        /// first call of a day finds no record, creates one with Id 0, raises it to 1, stores it
        /// and returns 1; the next call that day finds that record and returns 2.
        /// </summary>
        public int GetNextOrderID()
        {
            if (db != null)
            {
                // The stored LastTime is always set to DateTime.Today, so this exact comparison
                // finds only today's record; a new day starts a fresh counter and earlier days'
                // records stay in the file.
                IList<OrderID> retrievedorderids = db.Query<OrderID>(delegate(OrderID retrievedorderid) { return (retrievedorderid.LastTime == DateTime.Today); });
                OrderID orderid;
                if (retrievedorderids.Count == 0)
                {
                    orderid = new OrderID();
                    orderid.LastTime = DateTime.Today;
                    orderid.Id = 0;
                }
                else
                {
                    orderid = retrievedorderids[0];
                }
                // The raised value is stored and committed before it is returned, so the next call
                // continues from it.
                orderid.Id++;
                db.Set(orderid);
                db.Commit();
                return (orderid.Id);
            }
            // 0 means Open has not run; the ids handed out start at 1.
            return 0;
        }
        

        private IConfiguration OrderConfiguration()
        {
            IConfiguration config = Db4oFactory.NewConfiguration();
            config.MessageLevel(1);
            // Fields that carry this attribute are left out when objects are stored.
            config.MarkTransient("Alvero.Trader.Data.FieldTransient");
            config.OptimizeNativeQueries(true);

            // index the fields used for querying and sorting
            config.ObjectClass(typeof(Alvero.Trader.Data.SingleOrder)).ObjectField("orderentrydate").Indexed(true);


            // enable cascade on delete
            config.ObjectClass(typeof(Alvero.Trader.Data.IOrder)).CascadeOnDelete(true);
            config.ObjectClass(typeof(Alvero.Trader.Data.ExecutionReport)).CascadeOnDelete(true);
            // Storing an already saved order or report again also stores changes in the objects it
            // references.
            config.ObjectClass(typeof(Alvero.Trader.Data.IOrder)).CascadeOnUpdate(true);
            config.ObjectClass(typeof(Alvero.Trader.Data.ExecutionReport)).CascadeOnUpdate(true);

            // disable weak references for increased performance
            config.WeakReferences(false);

            return config;
        }

        #endregion

        /// <summary>
        /// Null before Open runs.
        /// </summary>
        public IObjectContainer Database  // read-only
        {
            get { return db; }
        }
    }

}

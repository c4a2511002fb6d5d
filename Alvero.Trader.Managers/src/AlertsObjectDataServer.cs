/*
 * Stores Alert objects in a local db4o file and gives the alert manager load, add, remove and
 * rename operations. Alerts are keyed by their indexed id field: adding first deletes any stored
 * alert with the same id, so AddAlert acts as insert or replace. Open must run before any other
 * call, and each change is committed at once.
 */
using System.Collections;
using System.Collections.Generic;

using Db4objects.Db4o;
using Db4objects.Db4o.Config;
using Db4objects.Db4o.Query;

using Alvero.Trader.Data;

namespace Alvero.Trader.Managers
{
    class AlertsObjectDataServer : IAlertsServer
    {
        /// <summary>
        /// Default file name; Open(string) replaces it, and a later Open() reuses the replacement.
        /// </summary>
        private string databasename = "alerts.db4";
        
        private IObjectContainer db;

        private IConfiguration LoadConfiguration()
        {
            IConfiguration configuration = Db4oFactory.NewConfiguration();
            configuration.MessageLevel(1);
            configuration.MarkTransient("Alvero.Trader.Data.FieldTransient");
            configuration.OptimizeNativeQueries(true);
            // Indexes the id field that GetAlert queries, so lookups by id use the index rather
            // than a scan.
            configuration.ObjectClass(typeof(Alert)).ObjectField("id").Indexed(true);
            configuration.ObjectClass(typeof(Alert)).CascadeOnDelete(true);
            configuration.ObjectClass(typeof(Alert)).UpdateDepth(1);
            configuration.WeakReferences(false);
            return configuration;
        }

        public IObjectContainer Database => db;

        /// <summary>
        /// Activates every stored alert to depth 1 right after opening, then sets the container's
        /// activation depth to 0 for objects fetched afterwards.
        /// </summary>
        private void ActivateAll()
        {
            foreach (Alert all in db.Query<Alert>())
            {
                db.Activate(all, 1);
            }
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
            db.Close();
        }

        /// <summary>
        /// Insert or replace by id: an existing alert with the same id is deleted and committed
        /// before the new object is stored and committed.
        /// </summary>
        public void AddAlert(Alert alert)
        {
            Alert temp = GetAlert(alert);
            if (temp != null)
            {
                RemoveAlert(temp);
            }
            db.Set(alert);
            Database.Commit();
        }

        public void AddAlert(List<Alert> alerts)
        {
            foreach (Alert alert in alerts)
            {
                AddAlert(alert);
            }
        }

        public void RemoveAlert(Alert alert)
        {
            Alert temp = GetAlert(alert);
            if (temp != null)
            {
                db.Delete(temp);
                Database.Commit();
            }
        }

        public void RemoveAlert(List<Alert> alerts)
        {
            foreach (Alert alert in alerts)
            {
                RemoveAlert(alert);
            }
        }

        public List<Alert> LoadAlerts()
        {
            List<Alert> alerts = new List<Alert>(db.Query<Alert>(typeof(Alert)));
            return alerts;
        }

        /// <summary>
        /// Uses a query on the stored id field and returns the first match, or null when no stored
        /// alert has that id.
        /// </summary>
        private Alert GetAlert(Alert alert)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(Alert));
            query.Descend("id").Constrain(alert.Id).Equal();
            IList result = query.Execute();
            if (result.Count > 0)
            {
                return (Alert)result[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Null or empty symbols make this a no-op; each alert whose symbol equals oldSymbol is
        /// rewritten and stored again.
        /// </summary>
        public void ChangeInstrument(string oldSymbol, string newSymbol, string newName)
        {
            if ((oldSymbol == null) || (oldSymbol == "")) return;
            if ((newSymbol == null) || (newSymbol == "")) return;

            List<Alert> alerts = LoadAlerts();

            foreach (Alert alert in alerts)
            {
                ChangeAlertInstrument(alert, oldSymbol, newSymbol, newName);
            }
        }

        private void ChangeAlertInstrument(Alert alert, string oldSymbol, string newSymbol, string newName)
        {
            if (alert.Symbol == oldSymbol)
            {
                // An empty new name leaves the alert's instrument name unchanged, and only the
                // symbol is replaced.
                if ((newSymbol != null) && (newSymbol != "")) alert.Symbol = newSymbol;
                if ((newName != null) && (newName != "")) alert.Instrument = newName;
                AddAlert(alert);
            }
        }
    }
}

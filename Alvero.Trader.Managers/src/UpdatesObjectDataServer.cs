/*
 * Stores UpdateTable records in their own db4o file, one per update type. Open or Open(string)
 * must be called first: it loads and fully activates every stored record. AddUpdate deletes any
 * record with the same update type before storing the new one and commits, while the LoadUpdate
 * overloads and GetUpdate run SODA queries on the stored field names and return only the first
 * match.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Db4objects.Db4o;
using Db4objects.Db4o.Query;
using Db4objects.Db4o.Config;
using NLog;

namespace Alvero.Trader.Managers
{
    class UpdatesObjectDataServer : IUpdatesServer
    {
        private IObjectContainer db;
        private string databasename = "updatestable.db4";
        /// <summary>
        /// Builds a fresh configuration for each open. It indexes the updatetype and updatedate
        /// fields that the queries filter on, deletes an UpdateTable's referenced objects together
        /// with it, and turns weak references off so the container holds loaded objects strongly.
        /// </summary>
        private IConfiguration LoadConfiguration()
        {
            IConfiguration configuration = Db4oFactory.NewConfiguration();
            configuration.MessageLevel(1);
            configuration.MarkTransient("Alvero.Trader.Data.FieldTransient");
            configuration.OptimizeNativeQueries(true);
            configuration.ObjectClass(typeof(Alvero.Trader.Data.Common.UpdateTable)).ObjectField("updatetype").Indexed(true);
            configuration.ObjectClass(typeof(Alvero.Trader.Data.Common.UpdateTable)).ObjectField("updatedate").Indexed(true);
            configuration.ObjectClass(typeof(Alvero.Trader.Data.Common.UpdateTable)).CascadeOnDelete(true);
            configuration.WeakReferences(false);
            return configuration;
         }
        
        public IObjectContainer Database
        {
            get { return db; }
        }

        /// <summary>
        /// Activates each stored UpdateTable to depth 5 right after opening, then sets the
        /// container's activation depth to 0, so objects retrieved later are not activated
        /// automatically.
        /// </summary>
        private void ActivateAll()
        {
            var types = db.Query<Alvero.Trader.Data.Common.UpdateTable>().ToArray();
            foreach (var obj in types)
            {
                db.Activate(obj, 5);
            }
            db.Ext().Configure().ActivationDepth(0);

        }

        /// <summary>
        /// Does not close a container that is already open; the overload with a file name does.
        /// </summary>
        public void Open()
        {

            db = Db4oFactory.OpenFile(LoadConfiguration(), databasename);
            ActivateAll();

        }
        public void Open(string database)
        {
            if (db != null)
            {
                db.Close();
            }
            db = Db4oFactory.OpenFile(LoadConfiguration(), database);
            ActivateAll();
        }
        public void Close()
        {
            db.Close();
        }
       
        /// <summary>
        /// Replaces any stored record with the same UpdateType: it deletes the old one, stores the
        /// new one and commits both changes together.
        /// </summary>
        public void AddUpdate(Alvero.Trader.Data.Common.UpdateTable update)
        {
            Alvero.Trader.Data.Common.UpdateTable dbupdate = GetUpdate(update);
            if (dbupdate != null)
            {
                RemoveUpdate(dbupdate);
            }
            db.Set(update);
            Database.Commit();
            
        }


        public void AddUpdateList(List<Alvero.Trader.Data.Common.UpdateTable> updatelist)
        {

            foreach (Alvero.Trader.Data.Common.UpdateTable update in updatelist)
            {
                AddUpdate(update);
            }
        }
        /// <summary>
        /// Does not commit; when called from AddUpdate the following Commit covers the delete.
        /// </summary>
        public void RemoveUpdate(Alvero.Trader.Data.Common.UpdateTable update)
        {
  
            db.Delete(update);


        }
        public Alvero.Trader.Data.Common.UpdateTable LoadUpdate(int updatetype)
        {
               IQuery updatesquery = db.Query();
               updatesquery.Constrain(typeof(Alvero.Trader.Data.Common.UpdateTable));
               // Descend uses the stored field name "updatetype", so renaming that field in
               // UpdateTable makes these queries match nothing.
               updatesquery.Descend("updatetype").Constrain(updatetype).Equal();
               IList updates = updatesquery.Execute();

               if (updates.Count > 0)
               {
                    return updates[0] as Alvero.Trader.Data.Common.UpdateTable;
               }
               else
               {
                   return null;
               }
            
        }
        public Alvero.Trader.Data.Common.UpdateTable LoadUpdate(int updatetype, int state)
        {
            IQuery updatesquery = db.Query();
            updatesquery.Constrain(typeof(Alvero.Trader.Data.Common.UpdateTable));
            updatesquery.Descend("updatetype").Constrain(updatetype).Equal();
            // Both constraints must hold: same update type and same "updatestate" value.
            updatesquery.Descend("updatestate").Constrain(state).Equal();
            IList updates = updatesquery.Execute();

            if (updates.Count > 0)
            {
                return updates[0] as Alvero.Trader.Data.Common.UpdateTable;
            }
            else
            {
                return null;
            }

        }
        /// <summary>
        /// Returns every stored record in a new list; an empty database gives an empty list.
        /// </summary>
        public List<Alvero.Trader.Data.Common.UpdateTable> LoadUpdateList()
        {
            

                return new List<Alvero.Trader.Data.Common.UpdateTable>(db.Query<Alvero.Trader.Data.Common.UpdateTable>(typeof(Alvero.Trader.Data.Common.UpdateTable)));
 

        }


        public Alvero.Trader.Data.Common.UpdateTable GetUpdate(Alvero.Trader.Data.Common.UpdateTable update)
        {
            IQuery updatesquery = db.Query();
            updatesquery.Constrain(typeof(Alvero.Trader.Data.Common.UpdateTable));
            // UpdateType is cast to int to match the stored field, so the lookup matches on type
            // alone, not on date or state.
            updatesquery.Descend("updatetype").Constrain((int)update.UpdateType).Equal();
            IList updates = updatesquery.Execute();
            if (updates.Count > 0)
            {
                return updates[0] as Alvero.Trader.Data.Common.UpdateTable;
            }
            else
            {
                return null;
            }
        }
    }
}

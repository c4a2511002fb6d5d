using System;
using System.Collections.Generic;
using Db4objects.Db4o;
using Db4objects.Db4o.Config;
using Db4objects.Db4o.Query;
using Db4oTools; 

using Alvero.Trader.Data.Financial; 

namespace Alvero.Trader.Managers
{
    /// <summary>
    /// Keeps one BrokerConsensus per symbol in a db4o file. Open must be called before any other
    /// member, since db is null until then.
    /// </summary>
    public class BrokerConsensusObjectDataServer : IBrokerConsensusFinancialServer
	{
		// ******************************************
		// BrokerConsensus Object Data Server Members
		// ******************************************

        #region Database 
		// Object Server (dB4O) Variables
		IObjectContainer db;
        string databasename = "BrokerConsensus.db4";

		/// <summary>
		/// Indexes on symbol and updatedDate back the equality queries below. Cascade on delete
		/// also removes the objects a record references. Weak references are off, so every object
		/// the container has seen stays in memory until it is closed.
		/// </summary>
		IConfiguration LoadConfiguration()
        {
            IConfiguration configuration = Db4oFactory.NewConfiguration();
            configuration.MessageLevel(1);
            configuration.MarkTransient("Alvero.Trader.Data.FieldTransient");
            configuration.OptimizeNativeQueries(true);

            configuration.ObjectClass(typeof(BrokerConsensus)).ObjectField("symbol").Indexed(true);
            configuration.ObjectClass(typeof(BrokerConsensus)).ObjectField("updatedDate").Indexed(true);
            configuration.ObjectClass(typeof(BrokerConsensus)).CascadeOnDelete(true);                        

            configuration.WeakReferences(false);
            return configuration;
        }

		/// <summary>
		/// Object Db4o Database
		/// </summary>
		public IObjectContainer Database
        {
			get { return this.db; }
        }
        
		/// <summary>
		/// Activates all Db4o dataobjects in the dB
		/// </summary>
		void ActivateAll()
		{
			// Each record is loaded five levels deep once at open. The default depth is then set
			// to 0, so objects fetched later are not activated automatically.
			IList<BrokerConsensus> list = db.Query<BrokerConsensus>();
			foreach (BrokerConsensus bc in list)
			{
				db.Activate(bc, 5);
			}

			db.Ext().Configure().ActivationDepth(0);
		}

        /// <summary>
        /// Opens the database file using the configuration
        /// </summary>
		public void Open()
		{
			// A relative file name resolves against the process working directory, not the data
			// folders in dBSettings.
			db = Db4oFactory.OpenFile(LoadConfiguration(), databasename);
			ActivateAll();			
		}

		public void Open(string database)
		{
			// The new name is kept, so later Open and Defragment calls use this file.
			databasename = database;
			Open();
		}

		/// <summary>
		/// Closes the Db4o database
		/// </summary>
		public void Close() 
        { 
            db.Close(); 
        }
        
		/// <summary>
		/// Defragments the database
		/// </summary>
        public void Defragment()
        {
            // The container must be closed before defragmenting the file, and it is reopened
            // afterwards with the same configuration.
            Defragment defragment = new Defragment();
            db.Close();
            defragment.Run(databasename, true);            
            Open();
        }
        #endregion Database

		// *****************************
		// ADD broker consensus
		// *****************************

		/// <summary>
		/// Add & Update a brokerconsensus to database
		/// </summary>
		/// <param name="brokerConsensus"></param>
		public void AddBrokerConsensus(BrokerConsensus brokerConsensus)
		{
			// Symbol is the only key: a record with an existing symbol replaces the stored one,
			// and nothing is written when Compare reports they are equal.
			BrokerConsensus _currentbrokerConsensus = GetBrokerConsensus(brokerConsensus);

			if (_currentbrokerConsensus == null)
			{
				// Add New brokerConsensus
				db.Set(brokerConsensus);
			}
			else
			{
				// Update brokerConsensus
				if (!brokerConsensus.Compare(_currentbrokerConsensus))
				{
					// The old record is deleted rather than updated in place. Cascade on delete
					// also drops its referenced objects before the new one is stored.
					db.Delete(_currentbrokerConsensus);
					db.Set(brokerConsensus);
				}
			}
		}

		/// <summary>
		/// Adds a List of objects to the db
		/// </summary>
		/// <param name="brokerConsensus">The BrokerConsensus being added</param>
		public void AddBrokerConsensus(List<BrokerConsensus> brokerConsensus)
		{
			foreach (BrokerConsensus BC in brokerConsensus)
			{
				AddBrokerConsensus(BC);
			}

			// A single commit covers the whole list. The single-item Add and Remove do not commit
			// on their own.
			Database.Commit();
		}

		/// <summary>
		/// Removes broker consensus
		/// </summary>
		/// <param name="brokerConsensus">The BrokerConsensus (object) being deleted</param>
		public void RemoveBrokerConsensus(BrokerConsensus brokerConsensus)
		{
			// No commit here; the delete is pending until the next Commit or Close.
			db.Delete(brokerConsensus);
		}

        // ***********************************
        // LOAD Broker Consensuss
        // ***********************************

        /// <summary>
		/// Loads the whole list of BrokerConsensus
        /// </summary>
		/// <returns>List<BrokerConsensus></returns>
		public List<BrokerConsensus> LoadBrokerConsensus()
        {
			return new List<BrokerConsensus>(db.Query<BrokerConsensus>(typeof(BrokerConsensus)));
        }

        /// <summary>
		/// Loads all Broker Consensus for a specific instrument.
        /// </summary>
		/// <param name="symbol">Expects an instrument symbol!</param>
        /// <returns>List<BrokerConsensus></returns>
		public List<BrokerConsensus> LoadBrokerConsensus(string symbol)
        {
            IQuery query = db.Query();

			query.Constrain(typeof(BrokerConsensus));
            // This is an exact match on the stored field "symbol". A renamed field or a symbol
            // with different case finds nothing.
            query.Descend("symbol").Constrain(symbol).Equal();
			System.Collections.IList currency = query.Execute();

			List<BrokerConsensus> results = new List<BrokerConsensus>();
			foreach (BrokerConsensus BC in currency)
            {
				results.Add(BC);
            }

            return results;
        }

        /// <summary>
        /// Loads all Broker Consensus updated on a given date.
        /// </summary>
		public List<BrokerConsensus> LoadBrokerConsensusUpdate(DateTime updateDate)
		{
			IQuery query = db.Query();

			query.Constrain(typeof(BrokerConsensus));
			// Equal on a DateTime matches the full value including time, so a date-only argument
			// misses records stamped with a time.
			query.Descend("updatedDate").Constrain(updateDate).Equal();
			System.Collections.IList currency = query.Execute();

			List<BrokerConsensus> results = new List<BrokerConsensus>();
			foreach (BrokerConsensus BC in currency)
			{
				results.Add(BC);
			}

			return results;
		}

		// *****************************
		//  GET STORED DATA ITEM
		// *****************************

		/// <summary>
		/// Gets the stored BrokerConsensus matching the object's symbol
		/// </summary>
		/// <param name="brokerConsensus">The BrokerConsensus (object) being sought</param>
		/// <returns>BrokerConsensus</returns>
		public BrokerConsensus GetBrokerConsensus(BrokerConsensus brokerConsensus)
		{
			IQuery query = db.Query();
			query.Constrain(typeof(BrokerConsensus));
			query.Descend("symbol").Constrain(brokerConsensus.Symbol).Equal();
			System.Collections.IList res = query.Execute();

			// If duplicates exist for a symbol, only the first result is returned and replaced.
			if (res.Count > 0)
			{
				return (BrokerConsensus)res[0];
			}
			else
			{
				return null;
			}
		}
	}
}

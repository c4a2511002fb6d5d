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
    /// Stores BrokerForecast records in a db4o file. A record is keyed by symbol, broker alias,
    /// update date and reporting date, so one symbol has many records. Open must be called first.
    /// </summary>
    public class BrokerForecastObjectDataServer : IBrokerForecastFinancialServer
	{
		// *****************************************
		// BrokerForecast Object Database Server Members
		// *****************************************

        #region Database 
		// Object Server (dB4O) Variables
		IObjectContainer db;
        string databasename = "BrokerForecast.db4";

		IConfiguration LoadConfiguration()
        {
            IConfiguration configuration = Db4oFactory.NewConfiguration();
            configuration.MessageLevel(1);
            configuration.MarkTransient("Alvero.Trader.Data.FieldTransient");
            configuration.OptimizeNativeQueries(true);

            // These indexed fields match the four key fields queried in GetBrokerForecast and the
            // updatedDate range query.
            configuration.ObjectClass(typeof(BrokerForecast)).ObjectField("symbol").Indexed(true);
            configuration.ObjectClass(typeof(BrokerForecast)).ObjectField("broker_alias").Indexed(true);
            configuration.ObjectClass(typeof(BrokerForecast)).ObjectField("update_date").Indexed(true);
            configuration.ObjectClass(typeof(BrokerForecast)).ObjectField("reporting_date").Indexed(true);
            configuration.ObjectClass(typeof(BrokerForecast)).ObjectField("updatedDate").Indexed(true);
            configuration.ObjectClass(typeof(BrokerForecast)).CascadeOnDelete(true);            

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
			// Same activation scheme as the consensus server: five levels deep at open, then a
			// default depth of 0.
			IList<BrokerForecast> list = db.Query<BrokerForecast>();
			foreach (BrokerForecast bc in list)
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
			db = Db4oFactory.OpenFile(LoadConfiguration(), databasename);
			ActivateAll();			
		}

		public void Open(string database)
		{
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
            // Close, defragment the file in place, then reopen and reactivate everything.
            Defragment defragment = new Defragment();
            db.Close();
            defragment.Run(databasename, true);            
            Open();
        }
        #endregion Database

		// *****************************
		// ADD Broker Forecast
		// *****************************

		/// <summary>
		/// Add & Update a brokerforecast to database
		/// </summary>
		/// <param name="brokerForecast"></param>
		public void AddBrokerForecast(BrokerForecast brokerForecast)
		{
			// A matching key with a differing Compare replaces the stored record; an identical one
			// is skipped.
			BrokerForecast _currentBrokerForecast = GetBrokerForecast(brokerForecast);

			if (_currentBrokerForecast == null)
			{
				// Add New brokerForecast
				db.Set(brokerForecast);
			}
			else
			{
				// Update brokerForecast
				if (!brokerForecast.Compare(_currentBrokerForecast))
				{
					db.Delete(_currentBrokerForecast);
					db.Set(brokerForecast);
				}
			}
		}

		/// <summary>
		/// Adds a List of objects to the db
		/// </summary>
		/// <param name="brokerForecast">The BrokerForecast being added</param>
		public void AddBrokerForecast(List<BrokerForecast> brokerForecast)
		{
			foreach (BrokerForecast BF in brokerForecast)
			{
				AddBrokerForecast(BF);				
			}

			// The whole list is committed at once. A failure partway through leaves the earlier
			// items pending, not committed.
			Database.Commit();
		}

		/// <summary>
		/// Removes broker forecast
		/// </summary>
		/// <param name="symbol">The instrument symbol whose forecasts are deleted</param>
		public void RemoveBrokerForecast(string symbol)
		{
			// Deletes every forecast for the symbol and commits. An unknown symbol gives an empty
			// list, so only the commit runs.
			List<BrokerForecast> forecasts = LoadBrokerForecast(symbol);
			foreach (BrokerForecast BF in forecasts)
			{
				db.Delete(BF);
			}

			db.Commit();
		}

		/// <summary>
		/// Removes broker forecast
		/// </summary>
		/// <param name="brokerForecast">The BrokerForecast (object) being deleted</param>
		public void RemoveBrokerForecast(BrokerForecast brokerForecast)
		{
			// Uncommitted, unlike the symbol overload.
			db.Delete(brokerForecast);
		}

        // ***********************************
        // LOAD Broker Forecasts
        // ***********************************

		/// <summary>
		/// Loads the Whole List of BrokerForecast
		/// </summary>
		/// <returns>List<BrokerForecast></returns>
		public List<BrokerForecast> LoadBrokerForecast()
        {
			return new List<BrokerForecast>(db.Query<BrokerForecast>(typeof(BrokerForecast)));

        }

        /// <summary>
		/// Loads Broker Forecast for a specific symbol.
        /// </summary>
		/// <param name="symbol">Expects an instrument symbol!</param>
        /// <returns>List<BrokerForecast></returns>
		public List<BrokerForecast> LoadBrokerForecast(string symbol)
		{
			IQuery query = db.Query();

			query.Constrain(typeof(BrokerForecast));
			query.Descend("symbol").Constrain(symbol).Equal();
			
			System.Collections.IList associated = query.Execute();

			List<BrokerForecast> results = new List<BrokerForecast>();
			foreach (BrokerForecast BF in associated)
			{
				results.Add(BF);				
			}

			return results;
		}


		/// <summary>
		/// Loads Broker Forecast updated on or after a specific date.
		/// </summary>
		/// <param name="updatedDate">The earliest update date</param>
		/// <returns>List<BrokerForecast></returns>
		public List<BrokerForecast> LoadBrokerForecastUpdate(DateTime updatedDate)
		{
			IQuery query = db.Query();

			query.Constrain(typeof(BrokerForecast));
			// Greater().Equal() makes this an inclusive lower bound (updatedDate >= argument),
			// unlike the exact match in the consensus server.
			query.Descend("updatedDate").Constrain(updatedDate).Greater().Equal();
			System.Collections.IList associated = query.Execute();

			List<BrokerForecast> results = new List<BrokerForecast>();
			foreach (BrokerForecast BF in associated)
			{
				results.Add(BF);
			}

			return results;
		}

		// *****************************
		//  Change Instrument Details
		// *****************************

		/// <summary>
		/// Changes to the new Broker Forecast instrument information
		/// </summary>
		/// <param name="oldSymbol">The old instrument symbol</param>
		/// <param name="newSymbol">The new instrument symbol</param>
		/// <param name="newName">The new instrument name</param>
		public void ChangeInstrument(string oldSymbol, string newSymbol, string newName)
        {
			// A null or empty old or new symbol leaves the database unchanged. A null newName
			// keeps each record's company name.
			if (oldSymbol == null || oldSymbol == "")
				return;
			if (newSymbol == null || newSymbol == "")
				return;

			List<BrokerForecast> BFList = LoadBrokerForecast(oldSymbol);

			foreach (BrokerForecast BF in BFList)
			{
				// Objects returned by the query are already known to the container, so Set updates
				// them in place rather than storing copies.
				BF.Symbol = newSymbol;
				if (newName != null)
					BF.Company = newName;
				db.Set(BF);
			}

			db.Commit();

		}

		/// <summary>
		/// Changes to the new Broker Forecast instrument information
		/// </summary>
		/// <param name="brokerForecast">The Broker Forecast being changed</param>
		/// <param name="newSymbol">The new instrument symbol</param>
		/// <param name="newName">The new instrument name</param>
		private void ChangeBrokerForecast(BrokerForecast brokerForecast, string newSymbol, string newName)
		{
			// The stored match is looked up under the old symbol, before the key is altered. The
			// comparison afterwards uses the renamed object.
			BrokerForecast _currentbrokerForecast = GetBrokerForecast(brokerForecast);

			// Altering Key
			brokerForecast.Symbol = newSymbol;
			if (newName != null)
				brokerForecast.Company = newName;

			if (_currentbrokerForecast == null)
			{
				// Add New brokerForecast
				db.Set(brokerForecast);
			}
			else
			{
				// Update brokerForecast
				if (!brokerForecast.Compare(_currentbrokerForecast))
				{
					db.Delete(_currentbrokerForecast);
					db.Set(brokerForecast);
				}
			}
		}

		// *****************************
		//  GET STORED DATA ITEM
		// *****************************

		/// <summary>
		/// Gets the stored BrokerForecast matching the object's key fields
		/// </summary>
		/// <param name="brokerForecast">The BrokerForecast (object) being sought</param>
		/// <returns>BrokerForecast</returns>
		public BrokerForecast GetBrokerForecast(BrokerForecast brokerForecast)
		{
			IQuery query = db.Query();
			query.Constrain(typeof(BrokerForecast));
			// All four fields must match exactly, including the full DateTime values. If several
			// records match, the first is returned.
			query.Descend("symbol").Constrain(brokerForecast.Symbol).Equal();
			query.Descend("broker_alias").Constrain(brokerForecast.Broker_alias).Equal();
			query.Descend("update_date").Constrain(brokerForecast.Update_date).Equal();
			query.Descend("reporting_date").Constrain(brokerForecast.Reporting_date).Equal();

			System.Collections.IList res = query.Execute();

			if (res.Count > 0)
			{
				return (BrokerForecast)res[0];
			}
			else
			{
				return null;
			}
		}
	}
}

/*
 * Stores director dealing records in a db4o object file and reads them back by symbol or update
 * date. Open builds a configuration with indexes on the matched fields, opens the file and
 * preloads every record before the shared container field is used elsewhere. A record counts as
 * already stored when eight of its fields match a stored one; it is then replaced only when
 * Compare reports a difference. Batch adds and single removes commit, while single adds do not.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Db4objects.Db4o;
using Db4objects.Db4o.Config;
using Db4objects.Db4o.Query;
using Alvero.Trader.Data.Financial;

namespace Alvero.Trader.Managers
{
	public class DirectorDealingsObjectDataServer : IDirectorDealingsFinancialServer
	{
		/// <summary>
		/// Default file name; replaced by Open(string) and reused by Defragment to pick the file to
		/// rewrite and reopen.
		/// </summary>
		private string databasename = "DirectorDealings.db4";
		private IObjectContainer db = null;

		/// <summary>
		/// Loads the configuration.
		/// </summary>
		/// <returns>db4o configuration</returns>
		private IConfiguration LoadConfiguration()
		{
			IConfiguration config = Db4oFactory.NewConfiguration();
			config.MessageLevel(1);
			config.MarkTransient("Alvero.Trader.Data.FieldTransient");
			config.OptimizeNativeQueries(true);
			// These indexes cover the eight fields GetDirectorDealings constrains on, plus
			// updatedDate for LoadDirectorDealingsUpdate.
			config.ObjectClass(typeof(Alvero.Trader.Data.Financial.DirectorDealings)).ObjectField("symbol").Indexed(true);
			config.ObjectClass(typeof(Alvero.Trader.Data.Financial.DirectorDealings)).ObjectField("initials").Indexed(true);
			config.ObjectClass(typeof(Alvero.Trader.Data.Financial.DirectorDealings)).ObjectField("surname").Indexed(true);
			config.ObjectClass(typeof(Alvero.Trader.Data.Financial.DirectorDealings)).ObjectField("transactionDate").Indexed(true);
			config.ObjectClass(typeof(Alvero.Trader.Data.Financial.DirectorDealings)).ObjectField("transactionType").Indexed(true);
			config.ObjectClass(typeof(Alvero.Trader.Data.Financial.DirectorDealings)).ObjectField("volume").Indexed(true);
			config.ObjectClass(typeof(Alvero.Trader.Data.Financial.DirectorDealings)).ObjectField("price").Indexed(true);
			config.ObjectClass(typeof(Alvero.Trader.Data.Financial.DirectorDealings)).ObjectField("companyName").Indexed(true);
			config.ObjectClass(typeof(Alvero.Trader.Data.Financial.DirectorDealings)).ObjectField("updatedDate").Indexed(true);
			config.ObjectClass(typeof(Alvero.Trader.Data.Financial.DirectorDealings)).CascadeOnDelete(true);
			
			config.WeakReferences(false);

			return config;
		}


		/// <summary>
		/// Gets the database.
		/// </summary>
		/// <value>The database.</value>
		public IObjectContainer Database
		{
			get { return db; }
		}

		/// <summary>
		/// Activates all stored director dealings.
		/// </summary>
		private void ActivateAll()
		{
			foreach (Alvero.Trader.Data.Financial.DirectorDealings s in db.Query<Alvero.Trader.Data.Financial.DirectorDealings>())
			{
				db.Activate(s, 5);
			}
			// After the depth-5 preload, later queries do not activate their results themselves
			// and depend on the objects activated here.
			db.Ext().Configure().ActivationDepth(0);
		}

		/// <summary>
		/// Opens the database with predefined name.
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
		/// Closes database.
		/// </summary>
		public void Close()
		{
			db.Close();
		}

		/// <summary>
		/// Defragments this instance.
		/// </summary>
		public void Defragment()
		{
			Db4oTools.Defragment df = new Db4oTools.Defragment();
			// The container must be closed before the file is defragmented; Open then reassigns
			// the field and preloads again.
			db.Close();
			df.Run(databasename, true);
			Open();
		}

		/// <summary>
		/// No stored match stores the record; a match that Compare finds different is deleted and
		/// replaced; a match Compare finds equal leaves the file unchanged. Nothing is committed
		/// here.
		/// </summary>
		public void AddDirectorDealings(Alvero.Trader.Data.Financial.DirectorDealings directorDealings)
		{
			Alvero.Trader.Data.Financial.DirectorDealings directorD = GetDirectorDealings(directorDealings);
			if (directorD == null)
			{
				db.Set(directorDealings);
			}
			else
			{
                if (!directorDealings.Compare(directorD))
                {
                    db.Delete(directorD);
                    db.Set(directorDealings);
                }
			}
		}

		/// <summary>
		/// Commits once after all records are processed.
		/// </summary>
		public void AddDirectorDealings(List<Alvero.Trader.Data.Financial.DirectorDealings> directorDealings)
		{
			foreach (Alvero.Trader.Data.Financial.DirectorDealings directorD in directorDealings)
			{
				AddDirectorDealings(directorD);
			}
			Database.Commit();
		}

		public void UpdateDirectorDealings(Alvero.Trader.Data.Financial.DirectorDealings directorDealings)
		{
		}

		public void RemoveDirectorDealings(Alvero.Trader.Data.Financial.DirectorDealings directorDealings)
		{
			// Unlike a single add, removal commits at once.
			db.Delete(directorDealings);
			Database.Commit();
		}

        public List<Alvero.Trader.Data.Financial.DirectorDealings> LoadDirectorDealings()
		{
            return new List<Alvero.Trader.Data.Financial.DirectorDealings>(db.Query<Alvero.Trader.Data.Financial.DirectorDealings>(typeof(Alvero.Trader.Data.Financial.DirectorDealings)));
		}


		/// <summary>
		/// Returns every record with an equal symbol, or an empty list when there is none.
		/// </summary>
		public List<Alvero.Trader.Data.Financial.DirectorDealings> LoadDirectorDealings(string symbol)
		{
			IQuery query = db.Query();
			query.Constrain(typeof(Alvero.Trader.Data.Financial.DirectorDealings));
			query.Descend("symbol").Constrain(symbol).Equal();
			IList list = query.Execute();
			
			List<Alvero.Trader.Data.Financial.DirectorDealings> result = new List<Alvero.Trader.Data.Financial.DirectorDealings>();

			foreach (Alvero.Trader.Data.Financial.DirectorDealings directorD in list)
			{
				result.Add(directorD);
			}

			return result;
		}

		/// <summary>
		/// Expands each matched record to all dealings for its symbol; for matches with symbols A,
		/// A, B, A's dealings are inserted first, the second A is skipped because it equals the
		/// remembered symbol, then B's dealings go in front of A's.
		/// </summary>
		public List<Alvero.Trader.Data.Financial.DirectorDealings> LoadDirectorDealingsUpdate(DateTime updatedDate)
		{
			IQuery query = db.Query();
			query.Constrain(typeof(Alvero.Trader.Data.Financial.DirectorDealings));
			query.Descend("updatedDate").Constrain(updatedDate).Equal();
			IList list = query.Execute();

			List<Alvero.Trader.Data.Financial.DirectorDealings> result = new List<Alvero.Trader.Data.Financial.DirectorDealings>();
			// Holds the last symbol whose dealings were inserted; it changes only after an insert.
			string symbol ="";

			foreach (Alvero.Trader.Data.Financial.DirectorDealings directorD in list)
			{
				if (symbol != directorD.Symbol)
				{
					// A record already in the list means its symbol's dealings were loaded, so
					// they are not inserted again.
					if (!result.Contains(directorD))
					{
						result.InsertRange(0, LoadDirectorDealings(directorD.Symbol));
						symbol = directorD.Symbol;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// updatedDate is not part of the match, so a record seen again with a new update date
		/// finds the stored one; returns the first match or null.
		/// </summary>
		public Alvero.Trader.Data.Financial.DirectorDealings GetDirectorDealings(Alvero.Trader.Data.Financial.DirectorDealings directoryDealing)
		{
			IQuery query = db.Query();
			query.Constrain(typeof(Alvero.Trader.Data.Financial.DirectorDealings));
			query.Descend("symbol").Constrain(directoryDealing.Symbol).Equal();
			query.Descend("initials").Constrain(directoryDealing.Initials).Equal();
			query.Descend("surname").Constrain(directoryDealing.Surname).Equal();
			query.Descend("transactionDate").Constrain(directoryDealing.TransactionDate).Equal();
			query.Descend("transactionType").Constrain(directoryDealing.TransactionType).Equal();
			query.Descend("volume").Constrain(directoryDealing.Volume).Equal();
			query.Descend("price").Constrain(directoryDealing.Price).Equal();
			query.Descend("companyName").Constrain(directoryDealing.CompanyName).Equal();
			IList list = query.Execute();
			if (list.Count > 0)
			{
				return (Alvero.Trader.Data.Financial.DirectorDealings)list[0];
			}
			else
			{
				return null;
			}
		}
	}
}

/*
 * Stores company profiles and their child records (attorneys, directors, brand names, businesses,
 * banks, auditors) in a db4o object file, and reads them back by ticker symbol or update date.
 * Open configures indexes and cascade deletes, opens the file and preloads every stored object
 * before the shared container field is used by any other method. Child records are stored as
 * separate objects carrying the company's symbol, so reads rebuild a profile's lists by querying
 * each child type for that symbol. Adding a profile replaces a stored one with the same symbol
 * only when it differs, and changes are committed only by the batch add.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Db4objects.Db4o;
using Db4objects.Db4o.Config;
using Db4objects.Db4o.Query;
using Alvero.Trader.Data.Financial;
using Xceed.Compression;

namespace Alvero.Trader.Managers
{
	public class CompanyInfoObjectDataServer : ICompanyInfoFinancialServer
	{
		/// <summary>
		/// Default file name; Open(string) replaces it, and Defragment reuses it so the file that
		/// is defragmented is the one reopened.
		/// </summary>
		private string databasename = "CompanyInfo.db4";
		/// <summary>
		/// Null until Open runs, and every other member dereferences it, so Open must be called
		/// first.
		/// </summary>
		private IObjectContainer db = null;

		/// <summary>
		/// Loads the configuration.
		/// </summary>
		/// <returns>db4o configuration</returns>
		private IConfiguration LoadConfiguration()
		{
			// Set on every Open, before the container is configured and opened.
			Licenser.LicenseKey = "XCEED-LICENSE-KEY-PLACEHOLDER";

			IConfiguration config = Db4oFactory.NewConfiguration();
			config.MessageLevel(1);
			// Fields carrying the named attribute type are not persisted.
			config.MarkTransient("Alvero.Trader.Data.FieldTransient");
			config.OptimizeNativeQueries(true);
			// Indexed because LoadCompanyInfo(symbol), GetCompanyInfo and LoadCompanyInfoUpdate
			// constrain on these two fields.
			config.ObjectClass(typeof(Alvero.Trader.Data.Financial.CompanyInfo)).ObjectField("symbol").Indexed(true);
			config.ObjectClass(typeof(Alvero.Trader.Data.Financial.CompanyInfo)).ObjectField("updatedDate").Indexed(true);
			// Deleting a profile also deletes objects it references; the remove paths still delete
			// each child list explicitly.
			config.ObjectClass(typeof(Alvero.Trader.Data.Financial.CompanyInfo)).CascadeOnDelete(true);


			// Each child type is indexed on symbol because it is read back by a symbol query, not
			// through the profile's references.
			config.ObjectClass(typeof(Alvero.Trader.Data.Financial.Attorney)).ObjectField("symbol").Indexed(true);
			config.ObjectClass(typeof(Alvero.Trader.Data.Financial.Attorney)).CascadeOnDelete(true);

			config.ObjectClass(typeof(Alvero.Trader.Data.Financial.Director)).ObjectField("symbol").Indexed(true);
			config.ObjectClass(typeof(Alvero.Trader.Data.Financial.Director)).CascadeOnDelete(true);

			config.ObjectClass(typeof(Alvero.Trader.Data.Financial.BrandName)).ObjectField("symbol").Indexed(true);
			config.ObjectClass(typeof(Alvero.Trader.Data.Financial.BrandName)).CascadeOnDelete(true);

			config.ObjectClass(typeof(Alvero.Trader.Data.Financial.Business)).ObjectField("symbol").Indexed(true);
			config.ObjectClass(typeof(Alvero.Trader.Data.Financial.Business)).CascadeOnDelete(true);

			config.ObjectClass(typeof(Alvero.Trader.Data.Financial.Bank)).ObjectField("symbol").Indexed(true);
			config.ObjectClass(typeof(Alvero.Trader.Data.Financial.Bank)).CascadeOnDelete(true);

			config.ObjectClass(typeof(Alvero.Trader.Data.Financial.Auditor)).ObjectField("symbol").Indexed(true);
			config.ObjectClass(typeof(Alvero.Trader.Data.Financial.Auditor)).CascadeOnDelete(true);

			// With weak references off, the container keeps strong references to every object it
			// has loaded or stored for as long as it is open.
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
		/// Activates all stored company information objects.
		/// </summary>
		private void ActivateAll()
		{
			// Loads each stored object of the seven types to depth 5, so the whole data set sits
			// in memory after Open.
			foreach (Alvero.Trader.Data.Financial.CompanyInfo s in db.Query<Alvero.Trader.Data.Financial.CompanyInfo>())
			{
				db.Activate(s, 5);
			}

			foreach (Alvero.Trader.Data.Financial.Attorney s in db.Query<Alvero.Trader.Data.Financial.Attorney>())
			{
				db.Activate(s, 5);
			}

			foreach (Alvero.Trader.Data.Financial.Director s in db.Query<Alvero.Trader.Data.Financial.Director>())
			{
				db.Activate(s, 5);
			}

			foreach (Alvero.Trader.Data.Financial.BrandName s in db.Query<Alvero.Trader.Data.Financial.BrandName>())
			{
				db.Activate(s, 5);
			}

			foreach (Alvero.Trader.Data.Financial.Business s in db.Query<Alvero.Trader.Data.Financial.Business>())
			{
				db.Activate(s, 5);
			}

			foreach (Alvero.Trader.Data.Financial.Bank s in db.Query<Alvero.Trader.Data.Financial.Bank>())
			{
				db.Activate(s, 5);
			}

			foreach (Alvero.Trader.Data.Financial.Auditor s in db.Query<Alvero.Trader.Data.Financial.Auditor>())
			{
				db.Activate(s, 5);
			}
			// After the preload, the default activation depth drops to 0, so later queries do not
			// activate their results themselves and depend on the activation done above.
			db.Ext().Configure().ActivationDepth(0);
		}

		/// <summary>
		/// Opens the database.
		/// </summary>
		public void Open()
		{
			// A fresh configuration is built on every open; ActivateAll must follow because it
			// queries the newly assigned container.
			db = Db4oFactory.OpenFile(LoadConfiguration(), databasename);
			ActivateAll();
		}

		public void Open(string database)
		{
			// The name is kept so later calls to Open() and Defragment use this file.
			databasename = database;
			Open();
		}

		/// <summary>
		/// Closes database.
		/// </summary>
		public void Close()
		{
			// The field still refers to the closed container afterwards; Open must run again
			// before any other call.
			db.Close();
		}

		/// <summary>
		/// Defragments this instance.
		/// </summary>
		public void Defragment()
		{
			Db4oTools.Defragment df = new Db4oTools.Defragment();
			// The container is closed before the file is rewritten, and Open afterwards reassigns
			// the field and preloads again.
			db.Close();
			df.Run(databasename, true);
			Open();
		}

		public void AddCompanyInfo(Alvero.Trader.Data.Financial.CompanyInfo companyInfo)
		{
			// GetCompanyInfo returns the first stored profile with the same symbol; reference
			// equality holds only when the caller passes that very object, for example one
			// obtained from LoadCompanyInfo(symbol) and then edited.
			if (object.ReferenceEquals(GetCompanyInfo(companyInfo), companyInfo))
			{
				// The caller edited the stored instance itself, so its stored children are found
				// by symbol and the whole profile is rewritten from the edited lists.
				RemoveCompanyAttorneys(LoadAttorneys(companyInfo.Symbol));
				RemoveCompanyDirectors(LoadDirectors(companyInfo.Symbol));
				RemoveCompanyNatureOfBusiness(LoadBusiness(companyInfo.Symbol));
				RemoveCompanyBanks(LoadBanks(companyInfo.Symbol));
				RemoveCompanyAuditors(LoadAuditors(companyInfo.Symbol));
				RemoveBrandNames(LoadBrandNames(companyInfo.Symbol));
				// The profile is deleted after its children and then stored again with the
				// children from its edited lists.
				db.Delete(companyInfo);
				AddNew(companyInfo);
				return;
			}
			// A different instance with this symbol: a stored copy with freshly loaded child lists
			// is fetched for comparison.
			Alvero.Trader.Data.Financial.CompanyInfo ci = LoadCompanyInfo(companyInfo.Symbol);
			if (ci == null)
			{
				AddNew(companyInfo);
			}
			else
			{
				// When Compare reports the two as equal, nothing is written, so re-adding an
				// unchanged profile leaves the file as it is.
				if (!companyInfo.Compare(ci))
				{
					// ci's lists were filled by symbol queries in LoadCompanyInfo, so
					// RemoveCompanyInfo deletes every stored child of the old profile before the
					// new one is added.
					RemoveCompanyInfo(ci);
					AddNew(companyInfo);
				}
			}
		}

		/// <summary>
		/// Children are stored first and the profile last; none of these calls commits, so the
		/// caller must.
		/// </summary>
		private void AddNew(Alvero.Trader.Data.Financial.CompanyInfo companyInfo)
		{
			AddAttorneyList(companyInfo.Attorneys);
			AddDirectorList(companyInfo.Directors);
			AddBrandNames(companyInfo.BrandNames);
			AddNatureOfBusiness(companyInfo.NatureOfBusiness);
			AddBanks(companyInfo.Banks);
			AddAuditors(companyInfo.Auditors);

			db.Set(companyInfo);
		}

		/// <summary>
		/// A single Commit after the whole batch; AddCompanyInfo on its own leaves its changes
		/// uncommitted.
		/// </summary>
		public void AddCompanyInfoList(List<Alvero.Trader.Data.Financial.CompanyInfo> companyInfoList)
		{
			foreach (Alvero.Trader.Data.Financial.CompanyInfo companyInfo in companyInfoList)
			{
				AddCompanyInfo(companyInfo);
			}
			Database.Commit();
		}

		/// <summary>
		/// Each child is stored as its own object so the symbol queries in the Load helpers can
		/// find it later.
		/// </summary>
		public void AddAttorneyList(List<Alvero.Trader.Data.Financial.Attorney> attorneyList)
		{
			foreach (Alvero.Trader.Data.Financial.Attorney attorney in attorneyList)
			{
				db.Set(attorney);
			}
		}

		public void AddDirectorList(List<Alvero.Trader.Data.Financial.Director> directorList)
		{
			foreach (Alvero.Trader.Data.Financial.Director director in directorList)
			{
				db.Set(director);
			}
		}

		public void AddBrandNames(List<Alvero.Trader.Data.Financial.BrandName> brandNameList)
		{
			foreach (Alvero.Trader.Data.Financial.BrandName brand in brandNameList)
			{
				db.Set(brand);
			}
		}

		public void AddNatureOfBusiness(List<Alvero.Trader.Data.Financial.Business> businessList)
		{
			foreach (Alvero.Trader.Data.Financial.Business business in businessList)
			{
				db.Set(business);
			}
		}

		public void AddBanks(List<Alvero.Trader.Data.Financial.Bank> bankList)
		{
			foreach (Alvero.Trader.Data.Financial.Bank bank in bankList)
			{
				db.Set(bank);
			}
		}

		public void AddAuditors(List<Alvero.Trader.Data.Financial.Auditor> auditorList)
		{
			foreach (Alvero.Trader.Data.Financial.Auditor auditor in auditorList)
			{
				db.Set(auditor);
			}
		}

		public void UpdateCompanyInfo(Alvero.Trader.Data.Financial.CompanyInfo companyInfo)
		{
		}

		public void RemoveCompanyInfoList(List<Alvero.Trader.Data.Financial.CompanyInfo> companyInfoList)
		{
			foreach (Alvero.Trader.Data.Financial.CompanyInfo companyInfo in companyInfoList)
			{
				RemoveCompanyInfo(companyInfo);
			}
		}

		/// <summary>
		/// Deletes the children held in the passed object's lists, not those found by symbol, so
		/// stored children missing from those lists remain; neither this method nor
		/// RemoveCompanyInfoList commits.
		/// </summary>
		public void RemoveCompanyInfo(Alvero.Trader.Data.Financial.CompanyInfo companyInfo)
		{
			RemoveCompanyAttorneys(companyInfo.Attorneys);
			RemoveCompanyDirectors(companyInfo.Directors);
			RemoveCompanyNatureOfBusiness(companyInfo.NatureOfBusiness);
			RemoveCompanyBanks(companyInfo.Banks);
			RemoveCompanyAuditors(companyInfo.Auditors);
			RemoveBrandNames(companyInfo.BrandNames);

			db.Delete(companyInfo);
		}

		private void RemoveCompanyAuditors(List<Alvero.Trader.Data.Financial.Auditor> auditorList)
		{
			foreach (Alvero.Trader.Data.Financial.Auditor auditor in auditorList)
			{
				db.Delete(auditor);
			}
		}

		private void RemoveCompanyBanks(List<Alvero.Trader.Data.Financial.Bank> bankList)
		{
			foreach (Alvero.Trader.Data.Financial.Bank bank in bankList)
			{
				db.Delete(bank);
			}
		}

		private void RemoveCompanyNatureOfBusiness(List<Alvero.Trader.Data.Financial.Business> businessList)
		{
			foreach (Alvero.Trader.Data.Financial.Business business in businessList)
			{
				db.Delete(business);
			}
		}

		private void RemoveCompanyDirectors(List<Alvero.Trader.Data.Financial.Director> directorList)
		{
			foreach (Alvero.Trader.Data.Financial.Director director in directorList)
			{
				db.Delete(director);
			}
		}

		private void RemoveCompanyAttorneys(List<Alvero.Trader.Data.Financial.Attorney> attorneyList)
		{
			foreach (Alvero.Trader.Data.Financial.Attorney attorney in attorneyList)
			{
				db.Delete(attorney);
			}
		}

		private void RemoveBrandNames(List<Alvero.Trader.Data.Financial.BrandName> brandNameList)
		{
			foreach (Alvero.Trader.Data.Financial.BrandName brand in brandNameList)
			{
				db.Delete(brand);
			}
		}

		/// <summary>
		/// Returns every stored profile as-is; unlike the symbol overload, child lists are not
		/// reloaded.
		/// </summary>
		public List<Alvero.Trader.Data.Financial.CompanyInfo> LoadCompanyInfo()
		{
            return new List<Alvero.Trader.Data.Financial.CompanyInfo>(db.Query<Alvero.Trader.Data.Financial.CompanyInfo>(typeof(Alvero.Trader.Data.Financial.CompanyInfo)));
		}

		/// <summary>
		/// Returns the first profile whose symbol equals the argument, or null when there is none;
		/// its six child lists are replaced with fresh symbol query results, which changes the
		/// in-memory stored instance too.
		/// </summary>
		public Alvero.Trader.Data.Financial.CompanyInfo LoadCompanyInfo(string symbol)
		{
			IQuery query = db.Query();
			query.Constrain(typeof(Alvero.Trader.Data.Financial.CompanyInfo));
			query.Descend("symbol").Constrain(symbol).Equal();
			Alvero.Trader.Data.Financial.CompanyInfo result = null;

			IList list = query.Execute();
			if (list.Count > 0)
			{
				result = (Alvero.Trader.Data.Financial.CompanyInfo)list[0];
				result.Attorneys = LoadAttorneys(symbol);
				result.Directors = LoadDirectors(symbol);
				result.BrandNames = LoadBrandNames(symbol);
				result.NatureOfBusiness = LoadBusiness(symbol);
				result.Banks = LoadBanks(symbol);
				result.Auditors = LoadAuditors(symbol);
				return result;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Each Load helper queries one child type by symbol and copies the results into a typed
		/// list, which is empty, not null, when nothing matches.
		/// </summary>
		private List<Alvero.Trader.Data.Financial.Attorney> LoadAttorneys(string symbol)
		{
			IQuery query = db.Query();
			query.Constrain(typeof(Alvero.Trader.Data.Financial.Attorney));
			query.Descend("symbol").Constrain(symbol).Equal();
			IList list = query.Execute();
			List<Alvero.Trader.Data.Financial.Attorney> result = new List<Alvero.Trader.Data.Financial.Attorney>();
			
			foreach (Alvero.Trader.Data.Financial.Attorney attorney in list)
			{
				result.Add(attorney);
			}
			return result;
		}

		private List<Alvero.Trader.Data.Financial.Director> LoadDirectors(string symbol)
		{
			IQuery query = db.Query();
			query.Constrain(typeof(Alvero.Trader.Data.Financial.Director));
			query.Descend("symbol").Constrain(symbol).Equal();
			IList list = query.Execute();
			List<Alvero.Trader.Data.Financial.Director> result = new List<Alvero.Trader.Data.Financial.Director>();
			
			foreach (Alvero.Trader.Data.Financial.Director director in list)
			{
				result.Add(director);
			}
			return result;
		}

		private List<Alvero.Trader.Data.Financial.BrandName> LoadBrandNames(string symbol)
		{
			IQuery query = db.Query();
			query.Constrain(typeof(Alvero.Trader.Data.Financial.BrandName));
			query.Descend("symbol").Constrain(symbol).Equal();
			IList list = query.Execute();
			List<Alvero.Trader.Data.Financial.BrandName> result = new List<Alvero.Trader.Data.Financial.BrandName>();
			foreach (Alvero.Trader.Data.Financial.BrandName brand in list)
			{
				result.Add(brand);
			}
			return result;
		}

		private List<Alvero.Trader.Data.Financial.Business> LoadBusiness(string symbol)
		{
			IQuery query = db.Query();
			query.Constrain(typeof(Alvero.Trader.Data.Financial.Business));
			query.Descend("symbol").Constrain(symbol).Equal();
			IList list = query.Execute();
			List<Alvero.Trader.Data.Financial.Business> result = new List<Alvero.Trader.Data.Financial.Business>();
			
			foreach (Alvero.Trader.Data.Financial.Business business in list)
			{
				result.Add(business);
			}
			return result;
		}

		private List<Alvero.Trader.Data.Financial.Bank> LoadBanks(string symbol)
		{
			IQuery query = db.Query();
			query.Constrain(typeof(Alvero.Trader.Data.Financial.Bank));
			query.Descend("symbol").Constrain(symbol).Equal();
			IList list = query.Execute();
			List<Alvero.Trader.Data.Financial.Bank> result = new List<Alvero.Trader.Data.Financial.Bank>();
			
			foreach (Alvero.Trader.Data.Financial.Bank bank in list)
			{
				result.Add(bank);
			}
			return result;
		}

		private List<Alvero.Trader.Data.Financial.Auditor> LoadAuditors(string symbol)
		{
			IQuery query = db.Query();
			query.Constrain(typeof(Alvero.Trader.Data.Financial.Auditor));
			query.Descend("symbol").Constrain(symbol).Equal();
			IList list = query.Execute();
			List<Alvero.Trader.Data.Financial.Auditor> result = new List<Alvero.Trader.Data.Financial.Auditor>();
			
			foreach (Alvero.Trader.Data.Financial.Auditor auditor in list)
			{
				result.Add(auditor);
			}
			return result;
		}

		/// <summary>
		/// Matches updatedDate by exact equality, so a date with a different time part finds
		/// nothing; each match has its child lists rebuilt as in LoadCompanyInfo(symbol), and an
		/// empty list comes back when there are none.
		/// </summary>
		public List<Alvero.Trader.Data.Financial.CompanyInfo> LoadCompanyInfoUpdate(DateTime updatedDate)
		{
			IQuery query = db.Query();
			query.Constrain(typeof(Alvero.Trader.Data.Financial.CompanyInfo));
			query.Descend("updatedDate").Constrain(updatedDate).Equal();
			IList list = query.Execute();
			
			List<Alvero.Trader.Data.Financial.CompanyInfo> result = new List<Alvero.Trader.Data.Financial.CompanyInfo>();

			// Both branches return the same list; with no matches it is simply empty.
			if (list.Count > 0)
			{
				foreach (Alvero.Trader.Data.Financial.CompanyInfo companyInfo in list)
				{
					companyInfo.Attorneys = LoadAttorneys(companyInfo.Symbol);
					companyInfo.Directors = LoadDirectors(companyInfo.Symbol);
					companyInfo.BrandNames = LoadBrandNames(companyInfo.Symbol);
					companyInfo.NatureOfBusiness = LoadBusiness(companyInfo.Symbol);
					companyInfo.Banks = LoadBanks(companyInfo.Symbol);
					companyInfo.Auditors = LoadAuditors(companyInfo.Symbol);
					result.Add(companyInfo);
				}
				return result;
			}
			else
			{
				return result;
			}
		}

		/// <summary>
		/// Returns the stored instance for the symbol without reloading its child lists, or null
		/// when none exists.
		/// </summary>
		public Alvero.Trader.Data.Financial.CompanyInfo GetCompanyInfo(Alvero.Trader.Data.Financial.CompanyInfo companyInfo)
		{
			IQuery query = db.Query();
			query.Constrain(typeof(Alvero.Trader.Data.Financial.CompanyInfo));
			query.Descend("symbol").Constrain(companyInfo.Symbol).Equal();
			IList list = query.Execute();
			if (list.Count > 0)
			{
				return (Alvero.Trader.Data.Financial.CompanyInfo)list[0];
			}
			else
			{
				return null;
			}
		}
	}
}

/*
 * Keeps the set of update types this installation handles and the stored update record for each
 * type. The static constructor first builds the enabled-type table from the serial number's
 * prefix, then opens the updates database, and every other member uses that shared server and
 * table. GetUpdateList reads all stored records and passes them through CheckUpdateTable, which
 * drops records of disabled types and creates and saves a record for each enabled type that has
 * none. Save, DeleteUpdate and GetUpdate pass straight through to the server.
 */
using System.Collections.Generic;
using Alvero.Trader.Data;
using Alvero.Trader.Data.Common;
using NLog;
using Alvero.Trader.Shared;
using System;
using System.Collections;

namespace Alvero.Trader.Managers
{
    public class UpdatesManager
    {

        /// <summary>
        /// Set in the static constructor before any other member runs.
        /// </summary>
        static Logger log;

		/// <summary>
		/// All updates items will be put into this Database. 
		/// </summary>
		private static IUpdatesServer dbUpdates;

        /// <summary>
        /// This table will contain all the update types for this Software.
        /// </summary>
        private static Hashtable htupdatetypes;

        /// <summary>
        /// Contains the int value of each update type and the corresponding update type
        /// </summary>
        private static Hashtable htUpdateTypes
        {
            // Returns the same table as htupdatetypes rather than a copy, so CheckUpdateTable
            // enumerates exactly the types added by SetUpUpdateTypes.
            get { return UpdatesManager.htupdatetypes; }
        }

        public static event EventHandler<Alvero.Trader.Data.ProgressEventArgs> ProgressUpdate;

        /// <summary>
        /// Runs on first use of any static member, building the type table before opening the
        /// database; if either step throws, the runtime rethrows a TypeInitializationException on
        /// every later access to the class.
        /// </summary>
        static UpdatesManager()
        {
            log = LogManager.GetCurrentClassLogger();

            log.Info("Update manager started");

            //Call Set up database
            SetUpUpdateTypes();
            OpenDatabase();
            log.Info("Update manager initialization finished");
        }

        /// <summary>
        /// Creates a new server on each call, points dbUpdates at it and opens the path in
        /// dBSettings.UpdatedB; after CloseDatabase, calling this again reopens with a fresh
        /// instance.
        /// </summary>
        public static void OpenDatabase()
        {
            dbUpdates = new UpdatesObjectDataServer();
            dbUpdates.Open(dBSettings.UpdatedB);
        }

        /// <summary>
        /// Does nothing while dbUpdates is null; otherwise closes the current server and leaves the
        /// reference in place.
        /// </summary>
        public static void CloseDatabase()
        {
            if (dbUpdates != null)
                dbUpdates.Close();
        }

        /// <summary>
        /// Builds htupdatetypes, mapping each enabled type's integer value to the type. Every
        /// product gets eight base types, then the two switches add more. Hashtable.Add throws on a
        /// repeated key, so no type may be added twice for one code. Example: prefix "DSE" gives 8
        /// + 19 + 4 = 31 types, "RDE" gives 9, "DRL" gives 12, and any unlisted prefix keeps only
        /// the 8 base types.
        /// </summary>
        private static void SetUpUpdateTypes()
        {

            // The product code is the first three characters of the serial number; an empty serial
            // falls back to "ALVERO". A serial shorter than three characters makes Substring
            // throw.
            string pn = LicenseManagerV2.SerialNumber;
            if (pn == string.Empty)
            {
                pn = "ALVERO";
            }
            else
            {
                // This prefix is always three characters, so the "ALVERO" cases below match only
                // through the empty-serial fallback.
                pn = LicenseManagerV2.SerialNumber.Substring(0, 3);
            }

            //Every Software will have these updates turned on.
            htupdatetypes = new System.Collections.Hashtable();
            htupdatetypes.Add((int)UpdateTypes.DataProvider, UpdateTypes.DataProvider);
            htupdatetypes.Add((int)UpdateTypes.DividendHistory, UpdateTypes.DividendHistory);
            htupdatetypes.Add((int)UpdateTypes.CalendarEvents, UpdateTypes.CalendarEvents);
            htupdatetypes.Add((int)UpdateTypes.BrokerForecast, UpdateTypes.BrokerForecast);
            htupdatetypes.Add((int)UpdateTypes.BrokerConsensus, UpdateTypes.BrokerConsensus);

            htupdatetypes.Add((int)UpdateTypes.MarketCommon, UpdateTypes.MarketCommon);
            htupdatetypes.Add((int)UpdateTypes.StockMarket, UpdateTypes.StockMarket);
            htupdatetypes.Add((int)UpdateTypes.WatchList, UpdateTypes.WatchList);

            // "EDE", "ED2" and "DRD" appear here but not in the next switch, so they get these
            // types without the four list types.
            switch (pn)
            {
                // by the RDE Desktop
                case "RDE":
                    htupdatetypes.Add((int)UpdateTypes.CompanyInfo, UpdateTypes.CompanyInfo);
                    break;

                // Extend DEV      
                case "EDE":
                case "ED2":
                // ALVERO Trader 
                case "DRD":
                // Dealer software
                case "DEE":
                //Securities Dealer      
                case "DSE":
                //Derivatives Dealer  
                case "DLE":
                //ALVERO Trader Platform.  
                case "DRP":
                //Day by Day Trader.   
                case "ALVERO":
                // Portfolio Manager.   
                case "PFH":
                //Private Investor      
                case "PFP":
                //NEARDerivatives     
                case "NED":
                    htupdatetypes.Add((int)UpdateTypes.CompanyInfo, UpdateTypes.CompanyInfo);
                    htupdatetypes.Add((int)UpdateTypes.Trades,UpdateTypes.Trades);
                   
                    htupdatetypes.Add((int)UpdateTypes.MarketCompany,UpdateTypes.MarketCompany);
                    htupdatetypes.Add((int)UpdateTypes.MarketStatus,UpdateTypes.MarketStatus);
                    htupdatetypes.Add((int)UpdateTypes.BrokerCode,UpdateTypes.BrokerCode);
                    htupdatetypes.Add((int)UpdateTypes.Dashboard,UpdateTypes.Dashboard);
                    htupdatetypes.Add((int)UpdateTypes.MarketInfoFile,UpdateTypes.MarketInfoFile);
                    htupdatetypes.Add((int)UpdateTypes.WatchListFeedSettings,UpdateTypes.WatchListFeedSettings);
                    htupdatetypes.Add((int)UpdateTypes.Daily,UpdateTypes.Daily);
                    htupdatetypes.Add((int)UpdateTypes.TodaysBars,UpdateTypes.TodaysBars);
                    htupdatetypes.Add((int)UpdateTypes.TradebarRange,UpdateTypes.TradebarRange);
                    htupdatetypes.Add((int)UpdateTypes.IndustrySecs,UpdateTypes.IndustrySecs);
                    htupdatetypes.Add((int)UpdateTypes.Hamilton,UpdateTypes.Hamilton);
                    htupdatetypes.Add((int)UpdateTypes.DividendAnnouncements,UpdateTypes.DividendAnnouncements);
                    htupdatetypes.Add((int)UpdateTypes.OpraFlow,UpdateTypes.OpraFlow);
                    htupdatetypes.Add((int)UpdateTypes.OptionInstrument,UpdateTypes.OptionInstrument);
                    htupdatetypes.Add((int)UpdateTypes.Options,UpdateTypes.Options);
                    htupdatetypes.Add((int)UpdateTypes.AssetInformation, UpdateTypes.AssetInformation);
                    htupdatetypes.Add((int)UpdateTypes.FutureInstrument, UpdateTypes.FutureInstrument);
                
                    break;
                  
            }

            // Versions for ALVERO Trader
            switch (pn)
            {

                // Dealer software
                case "DEE":
                //Securities Dealer      
                case "DSE":
                //Derivatives Dealer  
                case "DLE":
                //ALVERO Trader Platform.  
                case "DRP":
                //Day by Day Trader.   
                case "ALVERO":
                // Portfolio Manager.   
                case "PFH":
                //Private Investor      
                case "PFP":
                //NEARDerivatives     
                case "NED":
                    // None of the codes reaching this branch added these four list types in the
                    // first switch, so Add does not meet a repeated key.
                    htupdatetypes.Add((int)UpdateTypes.TradeList, UpdateTypes.TradeList);
                    htupdatetypes.Add((int)UpdateTypes.PriceList, UpdateTypes.PriceList);
                    htupdatetypes.Add((int)UpdateTypes.OptionList, UpdateTypes.OptionList);
                    htupdatetypes.Add((int)UpdateTypes.FutureList, UpdateTypes.FutureList);

                break;

            // Versions for Nearhub Only
            case "DRL":
                    // "DRL" is absent from the first switch, so OptionInstrument is added here for
                    // the first time and is not repeated.
                    htupdatetypes.Add((int)UpdateTypes.PriceList, UpdateTypes.PriceList);
                    htupdatetypes.Add((int)UpdateTypes.OptionList, UpdateTypes.OptionList);
                    htupdatetypes.Add((int)UpdateTypes.FutureList, UpdateTypes.FutureList);
                    htupdatetypes.Add((int)UpdateTypes.OptionInstrument, UpdateTypes.OptionInstrument);
                    break;
            }
        }

        /// <summary>
        /// Passes the enum as its integer value, the same form used as the key in htupdatetypes and
        /// in the records CheckUpdateTable creates.
        /// </summary>
        public static UpdateTable GetUpdate(UpdateTypes updatetype)
        {
            return dbUpdates.LoadUpdate((int)updatetype);
        }

        public static UpdateTable GetUpdate(UpdateTypes updatetype, UpdateStates state)
        {
            return dbUpdates.LoadUpdate((int)updatetype, (int)state);
        }

        /// <summary>
        /// The elapsed time is logged in the finally block, so it is logged even when loading or
        /// checking throws. Calling this can write to the store, because CheckUpdateTable saves
        /// records for any missing types.
        /// </summary>
        public static List<UpdateTable> GetUpdateList()
        {
            List<UpdateTable> list;
            try
            {
                StopWatch.Start();
                list = CheckUpdateTable(dbUpdates.LoadUpdateList());

                return list;
            }
            finally
            {
                log.Info("Update List retrieved in : " + StopWatch.Finish().ToString() + " secs");
            }
        }


        public static void Save(UpdateTable update)
        {
            dbUpdates.AddUpdate(update);
        }

        /// <summary>
        /// Adds the records in list order with one AddUpdate call each; a null list throws at the
        /// foreach, and records before a failing one stay added.
        /// </summary>
        public static void Save(List<UpdateTable> list)
        {
            foreach (UpdateTable update in list)
            {
                dbUpdates.AddUpdate(update);
            }
        }

        public static void DeleteUpdate(UpdateTable update)
        {
            dbUpdates.RemoveUpdate(update);
        }

        /// <summary>
        /// Collects the stored record types that are also enabled, keyed by integer value. Add
        /// throws ArgumentException if two stored records share an enabled type; duplicates of
        /// disabled types are filtered out before Add and cause no error.
        /// </summary>
        private static System.Collections.Hashtable GetHashFromList(List<UpdateTable> list)
        {
            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            foreach (UpdateTable update in list)
            {
                if (htupdatetypes.Contains((int)update.UpdateType))
                {
                    ht.Add((int)update.UpdateType, update.UpdateType);
                }
            }
            return ht;
        }


        /// <summary>
        /// Keeps the updates whose type is used by this software and adds a new update, dated one month back,
        /// for every update type that is missing from the list.
        /// </summary>
        private static List<UpdateTable> CheckUpdateTable(List<UpdateTable> list)
        {
            System.Collections.Hashtable ht = GetHashFromList(list);

            List<UpdateTable> ulist = new List<UpdateTable>();

            // update all the updates that are in the collection
            foreach (UpdateTable update in list)
            {
                // ht holds only enabled types, so records of disabled types are left out of the
                // result but are not deleted from the store.
                if (ht.ContainsKey((int)update.UpdateType))
                {
                    
                    ulist.Add(update);
                }
            }
            //add  essential update objects that are non existent in the list
            foreach (DictionaryEntry de in htUpdateTypes)
            {
                // Both tables key on boxed ints, which Hashtable compares by value. Example:
                // product "RDE" (9 enabled types) with stored WatchList and Options records keeps
                // WatchList, drops Options, and creates eight records, giving nine.
                if (!ht.ContainsKey(de.Key))
                {
                    // The stored record and the returned record are two separate objects built
                    // from the same arguments, with DateTime.Now read once for each.
                    dbUpdates.AddUpdate(new UpdateTable(DateTime.Now.AddMonths(-1), (int)de.Key, 1));
                    ulist.Add(new UpdateTable(DateTime.Now.AddMonths(-1), (int)de.Key, 1));
                }
               
            }
            return ulist;
        }


    }
}

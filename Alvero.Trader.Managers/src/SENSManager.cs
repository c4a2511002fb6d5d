/*
 * Keeps one process-wide table of SENS announcements and wires providers into it. The static
 * constructor runs Init on first use, which seeds the table from BarTickManager.LoadTodaysSENS.
 * Providers added through AddProvider push single messages or whole lists through events; a
 * message the table lacks is saved through BarTickManager before the table is updated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alvero.Providers;
using Alvero.Trader.Data;
using Alvero.Trader.Shared;
using NLog;

namespace Alvero.Trader.Managers
{
    public class SENSManager
    
    {
        private  static Logger log;
        private static SENSTable senstable;
        static SENSManager()
        {
            Init();
        }
        private static Dictionary<byte, ISENSProvider> providers;

        /// <summary>
        /// Public and repeatable: a second call builds a new provider map and table, while handlers
        /// already attached to earlier providers stay attached.
        /// </summary>
        public static void Init()
        {
            log = LogManager.GetCurrentClassLogger();
            
            log.Info("SENS manager started");

            
            providers = new Dictionary<byte, ISENSProvider>();
            senstable = new SENSTable();
            Dictionary <string ,SENS >SensList = BarTickManager.LoadTodaysSENS();
            foreach(SENS sens in SensList.Values )
            {
                senstable.Update(sens);
            }
            log.Info("SENS manager initialization finished");
        }

        public static int GetHighestSENSNumber()
        {
            return senstable.GetHighestSENSNumber();
        }

        /// <summary>
        /// Providers are keyed by their byte Id; a second provider with an Id already present is
        /// neither stored nor subscribed.
        /// </summary>
        public static void AddProvider(ISENSProvider provider)
        {
            if (!providers.ContainsKey(provider.Id))
            {
                provider.SENS += new EventHandler<SENSEventArgs>(provider_SENS);
                provider.SENSList += new EventHandler<SENSListEventArgs>(provider_SENSList);
                providers.Add(provider.Id , provider);  
            }
        }

        /// <summary>
        /// Looks the number up among today's messages only.
        /// </summary>
        public static string GetSENSMessage(string nr)
        {

            return senstable.GetSENSMessage(nr, DateTime.Today);
        }

        /// <summary>
        /// Each message's Contains check has to run before Load, since after Load the table holds
        /// every message in the list and nothing would be saved.
        /// </summary>
        private static void provider_SENSList(object sender,SENSListEventArgs e)
        {          
            foreach (SENS theSens in e.SensList)
            {             
                if (!senstable.Contains(theSens))
                {
                    BarTickManager.SaveSENSMessage (theSens);
                }                

            }
            senstable.Load(e.SensList);
        }

        private static void provider_SENS(object sender , SENSEventArgs e)
        {
            if (!senstable.Contains(e.Sens))
            {
                BarTickManager.SaveSENSMessage(e.Sens);
            }
            senstable.Update(e.Sens);
            // The alert is raised for every incoming single message, whether or not the table
            // already held it.
            AlertMessageManager.AddMessageToShow("SENS", "New SENS message : " + e.Sens.HeadLine, AlertIcon.Information, e.Sens.AnnouncementNumber  );

            
        }

        public static SENSTable SensTable
        {
            get
            {
                if (senstable == null)
                {
                    senstable = new SENSTable();
                }
                return senstable;
            }
        }
    }
}

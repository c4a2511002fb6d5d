/*
 * Static store for the brokerage web addresses and order defaults, with Read and Write to load and
 * save them as one record. The WebTraderHttp, OrderConfirmation and DefaultOrderQuantity setters
 * copy the new value into perFixAppSettings before storing it here, which keeps both settings
 * classes in step when those properties are set. Write emits every field in a fixed order, and
 * Read must consume them in that same order. The last four fields are optional when reading.
 */
using System;
using System.Linq;
using Alvero.Serialization;
using Alvero.Serialization.Fast;

namespace Alvero.Trader.Shared
{
    [Serializable]
    public static class ixbezoAppSettings
    {
        // Remember to also edit ixbezoAppSettingsWrapper when adding new
        // settings.
        static string webTraderHttp = "login.aspx?defaultpage=true";
        public static string WebTraderHttp
        {
            get { return ixbezoAppSettings.webTraderHttp; }
            set
            {
                string webTraderHttp = value;
                perFixAppSettings.WebTraderHttp = webTraderHttp;

                ixbezoAppSettings.webTraderHttp = webTraderHttp;
            }
        }
        static string morningNoteHttp = "https://research.example/Default.asp";
        public static string MorningNoteHttp
        {
            get { return ixbezoAppSettings.morningNoteHttp; }
            set { ixbezoAppSettings.morningNoteHttp = value; }
        }
        static string globalMarketHttp = "http://www.markets.example";
        public static string GlobalMarketHttp
        {
            get { return ixbezoAppSettings.globalMarketHttp; }
            set { ixbezoAppSettings.globalMarketHttp = value; }
        }
        static string primeServiceHttp = "http://www.brokerage.example";
        public static string PrimeServiceHttp
        {
            get { return ixbezoAppSettings.primeServiceHttp; }
            set { ixbezoAppSettings.primeServiceHttp = value; }
        }
        static bool orderConfirmation = true;
        public static bool OrderConfirmation
        {
            get { return ixbezoAppSettings.orderConfirmation; }
            set
            {
                bool orderConfirmation = value;
                perFixAppSettings.OrderConfirmation = orderConfirmation;
                ixbezoAppSettings.orderConfirmation = orderConfirmation;
            }
        }


        // Multibrokers only from now on.
        static string statementsHttp = "equities/CFD/selsavik/Statements.aspx";
        public static string StatementsHttp
        {
            get { return ixbezoAppSettings.statementsHttp; }
            set { ixbezoAppSettings.statementsHttp = value; }
        }
        static string portfolioReportsHttp = "equities/CFD/selsavik/PortfolioReport.aspx";
        public static string PortfolioReportsHttp
        {
            get { return ixbezoAppSettings.portfolioReportsHttp; }
            set { ixbezoAppSettings.portfolioReportsHttp = value; }
        }
        static string accountInformationHttp = "equities/CFD/selsavik/Account.aspx";
        public static string AccountInformationHttp
        {
            get { return ixbezoAppSettings.accountInformationHttp; }
            set { ixbezoAppSettings.accountInformationHttp = value; }
        }
        /// <summary>
        /// Stays 100 until set, or until it is read from a stream that contains it.
        /// </summary>
        static int defaultOrderQuantity = 100;
        public static int DefaultOrderQuantity
        {
            get { return ixbezoAppSettings.defaultOrderQuantity; }
            set 
            {
                var x = value;
                perFixAppSettings.DefaultOrderQuantity = x;
                ixbezoAppSettings.defaultOrderQuantity = x;
            }
        }

        public static void Read(SerializationReader sr)
        {
            // The first five values are assigned to fields directly, so reading WebTraderHttp and
            // OrderConfirmation does not copy them into perFixAppSettings. Of the later fields,
            // only DefaultOrderQuantity goes through a setter that does.
            webTraderHttp = sr.ReadStringDirect();
            morningNoteHttp = sr.ReadStringDirect();
            globalMarketHttp = sr.ReadStringDirect();
            primeServiceHttp = sr.ReadStringDirect();

            orderConfirmation = sr.ReadBoolean();

            // Each remaining field is read only while bytes are left, so a shorter stream stops
            // early and leaves the rest at their current values. For example, a stream holding
            // only the first five values leaves all four later fields unchanged.
            if (sr.BaseStream.Position < sr.BaseStream.Length)
                StatementsHttp = sr.ReadStringDirect();
            if (sr.BaseStream.Position < sr.BaseStream.Length)
                PortfolioReportsHttp = sr.ReadStringDirect();
            if (sr.BaseStream.Position < sr.BaseStream.Length)
                AccountInformationHttp = sr.ReadStringDirect();
            if (sr.BaseStream.Position < sr.BaseStream.Length)
                DefaultOrderQuantity = sr.ReadOptimizedInt32();
        }

        /// <summary>
        /// Writes all nine values in the order Read expects. A new field must be appended at the
        /// end and read with its own end-of-stream check so that shorter streams still load.
        /// </summary>
        public static void Write(SerializationWriter sw)
        {
            sw.WriteStringDirect(webTraderHttp);
            sw.WriteStringDirect(morningNoteHttp);
            sw.WriteStringDirect(globalMarketHttp);
            sw.WriteStringDirect(primeServiceHttp);

            sw.Write(orderConfirmation);

            sw.WriteStringDirect(statementsHttp);
            sw.WriteStringDirect(portfolioReportsHttp);
            sw.WriteStringDirect(accountInformationHttp);
            // Written in the optimized int form to match ReadOptimizedInt32 in Read.
            sw.WriteOptimized(defaultOrderQuantity);
        }
    }
}

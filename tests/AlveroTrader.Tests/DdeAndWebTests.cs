/*
 * One test registers an AlveroDDEServer under a service name and talks to it through an NDde
 * client, checking which values are advised and which are requested. The other tests start a local
 * FinancialsApiServer over a temporary folder of JSON files and call FinancialsWebManager's static
 * methods against it. Each test unregisters or stops its server in a finally block, so the service
 * name and the port are released even when an assertion fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Alvero.Trader.Data.Financial;
using Alvero.Trader.DDE.Server;
using Alvero.Trader.ManagersWeb;
using FinancialsApi;
using NDde.Client;
using Xunit;

namespace AlveroTrader.Tests
{
    public class DdeAndWebTests
    {
        // The main window's DDE feeder advises each quote field with AdviseNew; a client such as a
        // spreadsheet holds an advise loop on SYMBOL!LAST and requests other items.
        [Fact]
        public void AdvisedQuoteReachesTheClientAndUnknownItemsReadZero()
        {
            AlveroDDEServer server = new AlveroDDEServer("TELNEDOR");
            server.Register();
            try
            {
                // The topic is the symbol, so this client sees only AGL's items; the SOL value
                // advised below never reaches it.
                DdeClient client = new DdeClient("TELNEDOR", "AGL");
                client.Connect();
                List<string> advised = new List<string>();
                client.Advise += (s, e) => advised.Add(Encoding.ASCII.GetString(e.Data));
                // Format 1 is the plain-text clipboard format. Values arrive as null-terminated
                // ASCII, which is why every expected string ends in \0.
                client.StartAdvise("LAST", 1);

                server.AdviseNew("AGL", "LAST", "255.5");
                // The repeated, unchanged LAST value reaches the client only once, and BID is not
                // advised at all because no advise loop is open on it.
                server.AdviseNew("AGL", "LAST", "255.5");
                server.AdviseNew("AGL", "BID", "255");
                server.AdviseNew("SOL", "LAST", "410");

                Assert.Equal(new[] { "255.5\0" }, advised);
                Assert.Equal("255\0", Encoding.ASCII.GetString(client.Request("BID", 1)));
                // VWAP was never set, yet the request still answers "0".
                Assert.Equal("0\0", Encoding.ASCII.GetString(client.Request("VWAP", 1)));
                // Format 13 is the Unicode text format; the server returns no data for it.
                Assert.Null(client.Request("LAST", 13));
            }
            finally
            {
                server.Unregister();
            }
        }

        /// <summary>
        /// News holds one item per symbol on different days, so both the symbol query and the date
        /// query each match exactly one item.
        /// </summary>
        private static string WriteData()
        {
            string folder = Path.Combine(Path.GetTempPath(), "financials-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "News.json"),
                "[{\"Symbol\":\"AGL\",\"Header\":\"AGL results\",\"DateStamp\":\"2014-03-04T09:00:00\"}," +
                "{\"Symbol\":\"SOL\",\"Header\":\"SOL results\",\"DateStamp\":\"2014-03-05T09:00:00\"}]");
            File.WriteAllText(Path.Combine(folder, "Company.json"),
                "[{\"Symbol\":\"AGL\",\"CompanyFullName\":\"AGL Holdings\",\"Directors\":[]}]");
            return folder;
        }

        // The port of the previous test's listener may not be free at once.
        private static FinancialsApiServer StartApi(string key)
        {
            // The exception filter retries while i is below 50, waiting 100 ms each time. At i =
            // 50, the 51st attempt, the exception passes to the caller. Each attempt writes a new
            // data folder.
            for (int i = 0; ; i++)
            {
                FinancialsApiServer api = new FinancialsApiServer(WriteData(), key, "http://localhost:54311/api/");
                try
                {
                    api.Start();
                    return api;
                }
                catch (System.Net.HttpListenerException) when (i < 50)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        // Both calls go through the real HTTP, key header and gzip paths to the stand-in.
        [Fact]
        public void NewsAndCompanyInfoComeBackAsTheModelsClasses()
        {
            FinancialsApiServer api = StartApi("test");
            try
            {
                List<News> news = FinancialsWebManager.GetFinancialsNews("SOL");
                Assert.Single(news);
                Assert.Equal("SOL results", news[0].Header);
                Assert.Equal(new DateTime(2014, 3, 5, 9, 0, 0), news[0].DateStamp);

                // The date query returns only the 4 March item, which belongs to AGL.
                List<News> byDate = FinancialsWebManager.GetFinancialsNews(new DateTime(2014, 3, 4));
                Assert.Equal("AGL results", Assert.Single(byDate).Header);

                List<CompanyInfo> info = FinancialsWebManager.GetCompanyInfo("AGL");
                Assert.Equal("AGL Holdings", Assert.Single(info).CompanyFullName);
            }
            finally
            {
                api.Stop();
            }
        }

        // A refused key: the news call falls back to its placeholder, the company call throws.
        [Fact]
        public void RefusedCallTakesTheErrorPath()
        {
            // The server is started with a key other than the one the manager's calls are accepted
            // with (see the test above), so every call is refused.
            FinancialsApiServer api = StartApi("another-key");
            try
            {
                Assert.Equal("No News Currently Available", Assert.Single(FinancialsWebManager.GetFinancialsNews("AGL")).Header);
                Assert.ThrowsAny<Exception>(() => FinancialsWebManager.GetCompanyInfo("AGL"));
            }
            finally
            {
                api.Stop();
            }
        }
    }
}

/*
 * Fetches financial data (news, company details, dividends, director dealings, broker consensus
 * and forecasts) from a JSON web API and turns each response into typed lists. Each public method
 * builds a request URL from the static base address and a path fragment, times the call with
 * StopWatch, and passes the URL to CallWebService, which calls CallWebServiceAPI and deserializes
 * the body with Json.NET. CallWebServiceAPI sends the key header, asks for gzip when told to, and
 * unpacks gzip or deflate bodies according to the response's Content-Encoding header. The news
 * methods turn failures into a one-item placeholder list, while the other lookups let non-web
 * exceptions reach their caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using Newtonsoft.Json;
using NLog;
using Alvero.Trader.Data;
using Alvero.Trader.Data.Financial;
using Alvero.Web.Shared.WebAPI.Classes;

namespace Alvero.Trader.ManagersWeb
{
    public class FinancialsWebManager
    {
        private static Logger log;

        static string returnValue = string.Empty;
        private static string apiKey = String.Empty;
        private static string apiWebHttp = String.Empty;
        private static string NewsLNK = String.Empty;
        private static string CompLNK = String.Empty;
        private static string DiviLNK = String.Empty;
        private static string DirdLNK = String.Empty;

        /// <summary>
        /// Runs once, before any static member is used, so every request method sees the base
        /// address, key and path fragments already set.
        /// </summary>
        static FinancialsWebManager()
        {
            log = LogManager.GetCurrentClassLogger();
            apiWebHttp = "http://localhost:54311/api/";
            apiKey = "test";
            NewsLNK = "News";
            CompLNK = "Company?symbol=";
            DiviLNK = "Dividend?symbol=";
            DirdLNK = "DirectorDealing?symbol=";
        }
        #region Financials
        /// <summary>
        /// Returns the unfiltered news feed; any exception becomes a single "No News Currently
        /// Available" item stamped with the current time, so callers always get a non-empty list
        /// from this path.
        /// </summary>
        public static List<News> GetFinancialsNews()
        {
            try
            {
                StopWatch.Start();
                return CallWebService<News>(apiKey, apiWebHttp + NewsLNK, true);
            }
            catch (Exception ex)
            {
                log.Error("GetFinancialsNews - " + apiWebHttp + NewsLNK);
                log.Error(ex.Message);
                
                return new List<News>() { new News() 
                                                { 
                                                    Header = "No News Currently Available", 
                                                    DateStamp = System.DateTime.Now
                                                }
                                        };
            }
            finally
            {
                log.Info("News retrieved in : " + StopWatch.Finish().ToString() + " secs");
            }
        }

        public static List<News> GetFinancialsNews(string symbol)
        {
            try
            {
                StopWatch.Start();
                // The symbol is appended without encoding, so "ABC" gives "News?symbol=ABC" after
                // the base address.
                return CallWebService<News>(apiKey, apiWebHttp + NewsLNK + "?symbol=" + symbol , true);
            }
            catch (Exception ex)
            {
                log.Error("GetFinancialsNews - " + apiWebHttp + NewsLNK + "?symbol=" + symbol );
                log.Error(ex.Message);
                return new List<News>() { new News() 
                                                { 
                                                    Header = "No News Currently Available", 
                                                    DateStamp = System.DateTime.Now
                                                }
                                        };
            }
            finally
            {
                log.Info("News retrieved in : " + StopWatch.Finish().ToString() + " secs");
            }
        }

        /// <summary>
        /// Tries news for a given date, falls back to the unfiltered feed when that is null or
        /// empty, and returns the placeholder item when both are null or empty or anything throws.
        /// </summary>
        public static List<News> GetFinancialsNews(DateTime eventDate)
        {
            StopWatch.Start();
            // Declared outside the try so the catch block can put the converted date into its
            // error log.
            int date = 0;
            try
            {
                date = DateUnix(eventDate);

                List<News> newsFeed = CallWebService<News>(apiKey, apiWebHttp + NewsLNK + "?date=" + date, true);
                // A null list comes back from CallWebService when a WebException is caught there,
                // so null and empty are both treated as "no results".
                if (newsFeed == null || newsFeed.Count == 0)
                    newsFeed = CallWebService<News>(apiKey, apiWebHttp + NewsLNK, true);
                if (newsFeed == null || newsFeed.Count == 0)
                    return new List<News>() { new News() 
                                                { 
                                                    Header = "No News Currently Available", 
                                                    DateStamp = System.DateTime.Now
                                                } 
                                            };
                return newsFeed;
            }
            catch (Exception ex)
            {
                log.Error("GetFinancialsNews - " + apiWebHttp + NewsLNK + "?date=" + date);
                log.Error(ex.Message);
                return new List<News>() { new News() 
                                                { 
                                                    Header = "No News Currently Available", 
                                                    DateStamp = System.DateTime.Now
                                                } 
                                        };
            }
            finally
            {
                log.Info("News retrieved in : " + StopWatch.Finish().ToString() + " secs");
            }
        }
        #endregion

        #region Financial APIs
        /// <summary>
        /// Unlike the news methods there is no catch here, so exceptions other than WebException
        /// reach the caller; the finally block still logs the elapsed time.
        /// </summary>
        public static List<CompanyInfo> GetCompanyInfo(string symbol)
        {
            try
            {
                StopWatch.Start();
                List<CompanyInfo> companyInfo = CallWebService<CompanyInfo>(apiKey, apiWebHttp + CompLNK + symbol, true);
                return companyInfo;
            }
            finally
            {
                log.Info("Company Information retrieved in : " + StopWatch.Finish().ToString() + " secs");
            }
        }

        public static List<DividendHistory> GetDividendHistory(string symbol)
        {
            try
            {
                StopWatch.Start();
                List<DividendHistory> dividend = CallWebService<DividendHistory>(apiKey, apiWebHttp + DiviLNK + symbol, true);
                return dividend;
            }
            finally
            {
                log.Info("Dividend History retrieved in : " + StopWatch.Finish().ToString() + " secs");
            }
        }

        public static List<DirectorDealings> GetDirectorDealings(string symbol)
        {
            try
            {
                StopWatch.Start();
                return CallWebService<DirectorDealings>(apiKey, apiWebHttp + DirdLNK + symbol, true);
            }
            finally
            {
                log.Info("Director Dealings retrieved in : " + StopWatch.Finish().ToString() + " secs");
            }
        }
        
        public static List<BrokerConsensusBase> GetBrokerConsensus(string symbol)
        {
            try
            {
                StopWatch.Start();
                // This endpoint and the forecast one are written inline with a slash before the
                // query, e.g. "BrokerConsensus/?symbol=ABC".
                return CallWebService<BrokerConsensusBase>(apiKey, apiWebHttp + "BrokerConsensus/?symbol=" + symbol, true);
            }
            finally
            {
                log.Info("Broker Consensus retrieved in : " + StopWatch.Finish().ToString() + " secs");
            }
        }

        public static List<BrokerForecastBase> GetBrokerForecast(string symbol)
        {
            try
            {
                StopWatch.Start();
                return CallWebService<BrokerForecastBase>(apiKey, apiWebHttp + "BrokerForecast/?symbol=" + symbol, true);
            }
            finally
            {
                log.Info("Broker Forecast retrieved in : " + StopWatch.Finish().ToString() + " secs");
            }
        }

        #endregion

        #region WebAPI Base service returns
        /// <summary>
        /// Convenience overloads that request an uncompressed response.
        /// </summary>
        private static List<T> CallWebService<T>(string token, string apiCall)
        {
            return CallWebService<T>(token, apiCall, false);
        }
        private static T CallWebServiceSingle<T>(string token, string apiCall)
        {
            return CallWebServiceSingle<T>(token, apiCall, false);
        }
        /// <summary>
        /// Deserializes the whole body as a JSON array of T; a WebException is logged and turned
        /// into null, and any other exception leaves this method.
        /// </summary>
        private static List<T> CallWebService<T>(string token, string apiCall, bool compress)
        {
            try
            {
                string webReturn = CallWebServiceAPI(token, apiCall , compress);
                return JsonConvert.DeserializeObject<List<T>>(webReturn);
            }
            catch (WebException ex)
            {
                log.Error(ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Same as the list version but for a body holding one JSON object; on a WebException it
        /// returns default(T), which is null for reference types.
        /// </summary>
        private static T CallWebServiceSingle<T>(string token, string apiCall, bool compress)
        {
            try
            {
                string webReturn = CallWebServiceAPI(token, apiCall, compress);
                return JsonConvert.DeserializeObject<T>(webReturn);
            }
            catch (WebException ex)
            {
                log.Error(ex.Message);
                return default(T);
            }
        }
        /// <summary>
        /// Sends a GET to apiCall and returns the body as text; a WebException is logged and its
        /// message text is returned in place of a body, which the callers then hand to the JSON
        /// deserializer.
        /// </summary>
        private static string CallWebServiceAPI(string token,string apiCall, bool compress) 
        {
            try
            {
                Uri uri = new Uri(apiCall);

                HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(uri);

                // The token travels in a custom "Authorization-Key" header, not in the standard
                // Authorization header.
                webRequest.Headers.Add("Authorization-Key", token);

                if (compress)
                {
                    // Only a request for gzip; how the body is decoded is decided by the response
                    // headers below, not by this flag.
                    webRequest.Headers.Add("Accept-Encoding", "gzip");
                } 

                HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();

                StreamReader streamReader = null;

                // IsGZipSupported has already checked that Content-Encoding names gzip or deflate,
                // so here gzip picks GZipStream and anything else must be deflate, e.g.
                // "Content-Encoding: deflate" takes the DeflateStream branch.
                if (IsGZipSupported(webResponse.Headers))
                {
                    string contentEncoding = webResponse.Headers["Content-Encoding"];
                    if (contentEncoding.Contains("gzip"))
                    {
                        streamReader = new StreamReader(new GZipStream(webResponse.GetResponseStream(), CompressionMode.Decompress));
                    }
                    else
                    {
                        streamReader = new StreamReader(new DeflateStream(webResponse.GetResponseStream(), CompressionMode.Decompress));
                    }
                }
                else
                {
                    // No recognised encoding, so the body is read as plain text.
                    streamReader = new StreamReader(webResponse.GetResponseStream());
                }

                string jsonResults = streamReader.ReadToEnd();
                // Closing the reader closes the stream it wraps (and for the compressed cases the
                // decompression stream with it) before the response itself is closed.
                streamReader.Close();

                webResponse.Close();

                return jsonResults;

            }
            catch (WebException ex)
            {
                log.Error("Error (CallWebServiceAPI): " + ex.Message);
                return ex.Message;
            }
        }

        /// <summary>
        /// Instance method that returns an empty string for every input.
        /// </summary>
        private string CheckForError(string errormsg)
        {
            if (errormsg.Contains("(403) Forbidden"))
            {
            }
            if (errormsg.Contains("Unable to connect to the remote server"))
            {
            }
            return "";
        }

        /// <summary>
        /// Reads the response's Content-Encoding, not the request's Accept-Encoding; it returns
        /// true only for a non-empty value containing "gzip" or "deflate", so a missing header
        /// counts as uncompressed.
        /// </summary>
        private static bool IsGZipSupported(WebHeaderCollection myResponseHeaders)
        {
            string acceptEncoding = myResponseHeaders["Content-Encoding"];
            if (!string.IsNullOrEmpty(acceptEncoding) && (acceptEncoding.Contains("gzip") || acceptEncoding.Contains("deflate")))
                return true;
            return false;
        }
        #endregion

        #region Date Functions

        /// <summary>
        /// Converts a DateTime to whole seconds since 1970-01-01 00:00, ignoring the value's Kind
        /// and dropping fractions, e.g. 1970-01-02 00:00:30 gives 86430.
        /// </summary>
        private static int DateUnix(DateTime date)
        {
            TimeSpan unix = date - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            long timeStamp = date.ToFileTimeUtc();
            return (int)unix.TotalSeconds;
        }

        #endregion
    }
}

/*
 * Gives static access to eight research databases and imports dated update files into them. The
 * static constructor opens every server once; after that each Get and Save member passes its call
 * to the matching server, and the no-argument loads also log how long they took. The file imports
 * all follow the same order: decompress and deserialise the file, save the rows, parse the date
 * from the file name, record the update with UpdatesManager, then delete the file. Because
 * deleting comes last, any exception on the way leaves the file on disk. Dividend history is the
 * only import with its own reader, which catches errors instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using NLog;

using Alvero.Providers;
using Alvero.Serialization.Fast;

using Alvero.Trader.Data;
using Alvero.Trader.Data.Financial;
using Alvero.Trader.Managers;
using Alvero.Trader.Data.Common;
using Alvero.Trader.Shared;

using Xceed.Compression;

namespace Alvero.Trader.Managers
{
    /// <summary>
    /// Static entry point over the eight research databases; all are opened once, in the static
    /// constructor, on first use of the class.
    /// </summary>
    public class FinancialsUpdateManager
    {        
        /// <summary>
        /// One logger shared by all static members; it records startup, each defragment step, the
        /// timing of the full loads and the errors from the dividend reader.
        /// </summary>
        private static Logger log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Each server field is set and opened once in the static constructor and never reassigned
        /// in this class, so every call for a data type reaches the same open instance.
        /// </summary>
        private static IBrokerConsensusFinancialServer dbBrokerConsensus;                
        private static IBrokerForecastFinancialServer dbBrokerForecast;                
        private static ICalendarFinancialServer dbCalendar;
        private static ICompanyInfoFinancialServer dbCompany;
        private static IDirectorDealingsFinancialServer dbDirectorDealings;
        private static IDividendHistoryFinancialServer dbDividendHistory;
        private static IFinancialsFinancialServer dbFinancials;
        private static INewsFinancialServer dbNews;

        public static event EventHandler<ProgressEventArgs> ProgressUpdate;
        private static Dictionary<byte, IFinancialProvider> providers;

        private static int updtProgress = 1;

        /// <summary>
        /// If any Open here throws, the type initialiser fails and every later use of the class
        /// throws too.
        /// </summary>
        static FinancialsUpdateManager()
        {
            // This line is written before any database is opened, so if an Open fails the log
            // shows startup began but has no matching finished line.
            log.Info("Financial manager started");

            // Set before any compressed stream is made by the update file readers.
            Xceed.Compression.Licenser.LicenseKey = "XCEED-LICENSE-KEY-PLACEHOLDER";

            // Each server is created and opened at once on its path from dBSettings, in a fixed
            // order; if one Open throws, the servers after it are never opened.
            dbBrokerConsensus = new BrokerConsensusObjectDataServer();
            dbBrokerConsensus.Open(dBSettings.ConsensusdB);

            dbBrokerForecast = new BrokerForecastObjectDataServer();
            dbBrokerForecast.Open(dBSettings.ForeCastdB);

            dbCalendar = new CalendarObjectDataServer();
            dbCalendar.Open(dBSettings.CalendardB);

            dbCompany = new CompanyInfoObjectDataServer();
            dbCompany.Open(dBSettings.CompanyInfoDB);

            dbDirectorDealings = new DirectorDealingsObjectDataServer();
            dbDirectorDealings.Open(dBSettings.DirectorDealingsdB);

            dbDividendHistory = new DividendHistoryObjectDataServer();
            dbDividendHistory.Open(dBSettings.DividenddB);

            dbFinancials = new FinancialsObjectDataServer();
            dbFinancials.Open(dBSettings.FinancialdB);

            dbNews = new NewsObjectDataServer();
            dbNews.Open(dBSettings.FinancialsNewsdB);

            providers = new Dictionary<byte, IFinancialProvider>();

            // Reached only when all eight Open calls have returned.
            log.Info("Financial manager initialization finished");
        }

        /// <summary>
        /// Each database is defragmented in turn; one failure stops the rest.
        /// </summary>
        public static void DefragmentDataBases()
        {   
            // Databases are defragmented in the order they were opened. A log line comes before
            // each call, so after a failure the last entry names the database that threw.
            log.Info("Defragmenting DataBase: dbBrokerConsensus");            
            dbBrokerConsensus.Defragment();

            log.Info("Defragmenting DataBase: dbBrokerForecast");            
            dbBrokerForecast.Defragment();            

            log.Info("Defragmenting DataBase: dbCalendar");            
            dbCalendar.Defragment();

            log.Info("Defragmenting DataBase: dbCompany");            
            dbCompany.Defragment();

            log.Info("Defragmenting DataBase: dbDirectorDealings");            
            dbDirectorDealings.Defragment();

            log.Info("Defragmenting DataBase: dbDividendHistory");            
            dbDividendHistory.Defragment();

            log.Info("Defragmenting DataBase: dbFinancials");            
            dbFinancials.Defragment();

            log.Info("Defragmenting DataBase: dbNews");            
            dbNews.Defragment();

            // Written only when all eight Defragment calls return.
            log.Info("Defragmenting DataBase: DONE");
        }

        //BrokerConsensus        
        public static List<BrokerConsensus> GetBrokerConsensus()
        {
            // The finally logs the timing even when loading throws.
            try
            {
                // The return value is computed before the finally runs, so the logged seconds
                // cover the whole load. Start is inside the try, so a throw from Start also
                // reaches the finally.
                Alvero.Trader.Data.StopWatch.Start();
                return dbBrokerConsensus.LoadBrokerConsensus();
            }
            finally
            {
                log.Info("Broker Consensus retrieved in : " + Alvero.Trader.Data.StopWatch.Finish().ToString() + " secs");
            }
        }
        /// <summary>
        /// The symbol and date overloads pass straight through, with no timing or logging; how a
        /// symbol or date is matched is decided by the server.
        /// </summary>
        public static List<BrokerConsensus> GetBrokerConsensus(string symbol)
        {
            return dbBrokerConsensus.LoadBrokerConsensus(symbol);
        }
        /// <summary>
        /// The date is passed on unchanged. Whether records on, after or since it are returned is
        /// up to LoadBrokerConsensusUpdate.
        /// </summary>
        public static List<BrokerConsensus> GetBrokerConsensusUpdate(DateTime updatedDate)
        {
            return dbBrokerConsensus.LoadBrokerConsensusUpdate(updatedDate);
        }

        /// <summary>
        /// The list goes to the server as given; this method adds no checks for null or empty
        /// input.
        /// </summary>
        public static void SaveBrokerConsensus(List<Data.Financial.BrokerConsensus> list)
        {                       
            dbBrokerConsensus.AddBrokerConsensus(list);
        }
        /// <summary>
        /// Imports a dated update file named yyyy-MM-dd with any extension, e.g. 2020-03-15.upd
        /// gives 15 March 2020.
        /// </summary>
        public static void SaveBrokerConsensus(string filename)
        {
            // ReadUpdateFile catches nothing, so a corrupt file throws here before anything is
            // saved, recorded or deleted, and the file stays where it was.
            List<Data.Financial.BrokerConsensus> list = ReadUpdateFile<Data.Financial.BrokerConsensus>(new Data.Financial.BrokerConsensus(), filename);

            // Data is saved before the date is parsed, so a badly named file still has its rows
            // stored but throws before it is recorded and deleted.
            SaveBrokerConsensus(list);

            FileInfo fileInfo = new FileInfo(filename);
            // Replace removes every occurrence of the extension text in the name, not just the
            // ending.
            string date = fileInfo.Name.Replace(fileInfo.Extension, "");

            // The hyphens are literal in this custom format, so the rest of the name must match
            // exactly: "2020-03-15" parses, while "update-2020-03-15" throws a FormatException
            // after the rows have already been saved.
            DateTime updatedate = DateTime.ParseExact(date, "yyyy-MM-dd", DateTimeFormatInfo.CurrentInfo);
            // The update is recorded only after the save; the file is deleted last so a failure
            // leaves it for a retry.
            UpdatesManager.Save(new UpdateTable(updatedate, (byte)DownloadFileType.BrokerConsesnus, (byte)BusinessType.Realtime));
            
            //if file has been opened successfully then can be removed
            File.Delete(filename);
        }

        //BrokerForecast     
        public static List<BrokerForecast> GetBrokerForecast()
        {
            try
            {
                Alvero.Trader.Data.StopWatch.Start();
                return dbBrokerForecast.LoadBrokerForecast();
            }
            finally
            {
                log.Info("Broker Forecast retrieved in : " + Alvero.Trader.Data.StopWatch.Finish().ToString() + " secs");
            }
        }
        public static List<BrokerForecast> GetBrokerForecast(string symbol)
        {
            return dbBrokerForecast.LoadBrokerForecast(symbol);
        }
        public static List<BrokerForecast> GetBrokerForecastUpdate(DateTime updatedDate)
        {
            return dbBrokerForecast.LoadBrokerForecastUpdate(updatedDate);
        }

        public static void SaveBrokerForecast(List<Data.Financial.BrokerForecast> list)
        {           
            dbBrokerForecast.AddBrokerForecast(list);
        }
        /// <summary>
        /// Same import steps as broker consensus, recorded as a forecast update.
        /// </summary>
        public static void SaveBrokerForecast(string filename)
        {
            // As in the consensus import, a read error propagates from here and leaves the file in
            // place for another attempt.
            List<Data.Financial.BrokerForecast> list = ReadUpdateFile<Data.Financial.BrokerForecast>(new Data.Financial.BrokerForecast(), filename);
            
            SaveBrokerForecast(list);

            FileInfo fileInfo = new FileInfo(filename);
            string date = fileInfo.Name.Replace(fileInfo.Extension, "");

            DateTime updatedate = DateTime.ParseExact(date, "yyyy-MM-dd", DateTimeFormatInfo.CurrentInfo);
            // The importers differ only in the DownloadFileType member they record; every one is
            // stored as BusinessType.Realtime, with both enums cast to byte.
            UpdatesManager.Save(new UpdateTable(updatedate, (byte)DownloadFileType.BrokerForecast, (byte)BusinessType.Realtime));
            
            //if file has been opened successfully then can be removed
            File.Delete(filename);
        }

        //CalendarEvents      
        public static List<CalendarEvents> GetCalendarEvents()
        {
            try
            {
                Alvero.Trader.Data.StopWatch.Start();
                return dbCalendar.LoadCalendarEvents();
            }
            finally
            {
                log.Info("Calendar retrieved in : " + Alvero.Trader.Data.StopWatch.Finish().ToString() + " secs");
            }
        }
        public static List<CalendarEvents> GetCalendarEvents(string symbol)
        {
            return dbCalendar.LoadCalendarEvents(symbol);
        }
        /// <summary>
        /// This overload takes an event date, not an update date. GetCalendarEventsUpdate also
        /// takes a DateTime, so only the method name tells the two queries apart.
        /// </summary>
        public static List<CalendarEvents> GetCalendarEvents(DateTime eventDate)
        {
            return dbCalendar.LoadCalendarEvents(eventDate);
        }
        public static List<CalendarEvents> GetCalendarEventsUpdate(DateTime updatedDate)
        {
            return dbCalendar.LoadCalendarEventsUpdate(updatedDate);
        }

        public static void SaveCalendarEvents(List<Data.Financial.CalendarEvents> list)
        {   
            // The server's AddCalendarEvent receives the whole list in one call.
            dbCalendar.AddCalendarEvent(list);
        }
        /// <summary>
        /// Same import steps, recorded as a calendar update.
        /// </summary>
        public static void SaveCalendarEvents(string filename)
        {
            List<Data.Financial.CalendarEvents> list = ReadUpdateFile<Data.Financial.CalendarEvents>(new Data.Financial.CalendarEvents(), filename);
            
            SaveCalendarEvents(list);

            FileInfo fileInfo = new FileInfo(filename);
            string date = fileInfo.Name.Replace(fileInfo.Extension, "");

            DateTime updatedate = DateTime.ParseExact(date, "yyyy-MM-dd", DateTimeFormatInfo.CurrentInfo);
            // Recorded as DownloadFileType.Calendar; later lookups of the last calendar update
            // depend on this code.
            UpdatesManager.Save(new UpdateTable(updatedate, (byte)DownloadFileType.Calendar, (byte)BusinessType.Realtime));
            
            //if file has been opened successfully then can be removed
            File.Delete(filename);
        }
              

        //CompanyInfo      
        public static List<CompanyInfo> GetCompanyInfo()
        {
            try
            {
                Alvero.Trader.Data.StopWatch.Start();
                return dbCompany.LoadCompanyInfo();
            }
            finally
            {
                log.Info("CompanyInfo retrieved in : " + Alvero.Trader.Data.StopWatch.Finish().ToString() + " secs");
            }
        }
        public static List<CompanyInfo> GetCompanyInfoUpdate(DateTime updatedDate)
        {
            return dbCompany.LoadCompanyInfoUpdate(updatedDate);
        }

        /// <summary>
        /// Within this class this is the only path that adds company rows, because company info has
        /// no file-import overload.
        /// </summary>
        public static void SaveCompanyInfo(List<Data.Financial.CompanyInfo> list)
        {   
            dbCompany.AddCompanyInfoList(list);
        }        
        
        //DirectorDealings        
        public static List<DirectorDealings> GetDirectorDealings()
        {
            try
            {
                Alvero.Trader.Data.StopWatch.Start();
                return dbDirectorDealings.LoadDirectorDealings();
            }
            finally
            {
                log.Info("Director Dealings retrieved in : " + Alvero.Trader.Data.StopWatch.Finish().ToString() + " secs");
            }
        }

        /// <summary>
        /// Removes one record. Director dealings are the only data type this class can delete from.
        /// </summary>
        public static void RemoveDirectorDealings(Data.Financial.DirectorDealings drd)
        {
            dbDirectorDealings.RemoveDirectorDealings(drd);                        
        }
        public static List<DirectorDealings> GetDirectorDealings(string symbol)
        {
            return dbDirectorDealings.LoadDirectorDealings(symbol);
        }
        public static List<DirectorDealings> GetDirectorDealingsUpdate(DateTime updatedDate)
        {
            return dbDirectorDealings.LoadDirectorDealingsUpdate(updatedDate);
        }
        
        public static void SaveDirectorDealings(List<Data.Financial.DirectorDealings> list)
        {           
            dbDirectorDealings.AddDirectorDealings(list);
        }
               

        //DividendHistory        
        public static List<DividendHistory> GetDividendHistory()
        {
            try
            {
                Alvero.Trader.Data.StopWatch.Start();
                return dbDividendHistory.LoadDividendHistory();
            }
            finally
            {
                log.Info("Dividend History retrieved in : " + Alvero.Trader.Data.StopWatch.Finish().ToString() + " secs");
            }
        }
        public static List<DividendHistory> GetDividendHistory(string symbol)
        {
            return dbDividendHistory.LoadDividendHistory(symbol);
        }
        public static List<DividendHistory> GetDividendHistoryUpdate(DateTime updatedDate)
        {
            return dbDividendHistory.LoadDividendHistoryUpdate(updatedDate);
        }

        public static void SaveDividendHistory(List<Data.Financial.DividendHistory> list)
        {   
            dbDividendHistory.AddDividendHistory(list);
        }

        /// <summary>
        /// Uses its own reader, which returns null on any read error; that null is passed on to the
        /// save.
        /// </summary>
        public static void SaveDividendHistory(string filename)
        {
            // When the reader hit an error this list is null, and it goes to SaveDividendHistory
            // unchanged. Whether the date parse, update record and file delete still run then
            // depends on how the server handles null.
            List<Data.Financial.DividendHistory> list = ReadDividendHistoryUpdateFile(filename);
            
            SaveDividendHistory(list);

            FileInfo fileInfo = new FileInfo(filename);
            string date = fileInfo.Name.Replace(fileInfo.Extension, "");

            DateTime updatedate = DateTime.ParseExact(date, "yyyy-MM-dd", DateTimeFormatInfo.CurrentInfo);
            // Recorded as DownloadFileType.DividendHistory, which is the same step the other
            // importers take for their own types.
            UpdatesManager.Save(new UpdateTable(updatedate, (byte)DownloadFileType.DividendHistory, (byte)BusinessType.Realtime));
            
            //if file has been opened successfully then can be removed
            File.Delete(filename);
        }

        /// <summary>
        /// Decompresses the whole file into memory and reads records until the buffer ends; returns
        /// an empty list when the file is missing.
        /// </summary>
        private static List<DividendHistory> ReadDividendHistoryUpdateFile(string updateFile)
        {
            try
            {
                // The list is created before the existence check, so a missing file returns an
                // empty list rather than null.
                List<DividendHistory> list = new List<DividendHistory>();

                if (File.Exists(updateFile))
                {
                    FileStream fs = new FileStream(updateFile, FileMode.Open, FileAccess.Read);
                    CompressedStream zfs = new CompressedStream(fs);
                    MemoryStream ms = new MemoryStream();
                    // The whole file is decompressed into memory first, so the loop below can stop
                    // on the buffer's own Length.
                    CompressionHelper.StreamCopy(zfs, ms);
                    // Only the file stream is closed; the compressed stream is left to the
                    // collector.
                    fs.Close();

                    ms.Position = 0;
                    using (SerializationReader reader = new SerializationReader(ms))
                    {
                        // The records carry no count, so reading goes on until the decompressed
                        // buffer is used up.
                        while (reader.BaseStream.Position < reader.BaseStream.Length)
                        {
                            DividendHistory newObcet = new DividendHistory();
                            newObcet.Read(reader);
                            list.Add(newObcet);
                        }

                        reader.Close();
                    }
                }
                return list;
            }
            catch (Exception e)
            {
                // Only the message is logged, not the stack trace. Returning null instead of
                // rethrowing lets the caller continue to the save and then the date parse.
                log.Error(e.Message);
                return null;
            }
        }        
        
        //Financials
        public static List<Financials> GetFinancials()
        {
            try
            {
                Alvero.Trader.Data.StopWatch.Start();
                return dbFinancials.LoadFinancials();
            }
            finally
            {
                log.Info("Financials retrieved in : " + Alvero.Trader.Data.StopWatch.Finish().ToString() + " secs");
            }
        }
        public static List<Financials> GetFinancials(string symbol)
        {
            // A plain pass-through; any per-symbol filtering is done by
            // FinancialsObjectDataServer.
            return dbFinancials.LoadFinancials(symbol);
        }

        public static List<Financials> GetFinancialsUpdate(DateTime updatedDate)
        {
            return dbFinancials.LoadFinancialsUpdate(updatedDate);
        }

        public static void SaveFinancials(List<Data.Financial.Financials> list)
        {   
            dbFinancials.AddFinancials(list);
        }

        //News
        public static List<News> GetFinancialsNews()
        {
            try
            {
                Alvero.Trader.Data.StopWatch.Start();
                return dbNews.LoadFinancialsNews();
            }
            finally
            {
                log.Info("News retrieved in : " + Alvero.Trader.Data.StopWatch.Finish().ToString() + " secs");
            }
        }
        public static List<News> GetFinancialsNews(string symbol)
        {
            return dbNews.LoadFinancialsNews(symbol);
        }
        /// <summary>
        /// As with calendar events, this event-date overload and the update-date overload below
        /// differ only by name, since both take a DateTime.
        /// </summary>
        public static List<News> GetFinancialsNews(DateTime eventDate)
        {
            return dbNews.LoadFinancialsNews(eventDate);
        }
        public static List<News> GetFinancialsNewsUpdate(DateTime updatedDate)
        {
            return dbNews.LoadFinancialsNewsUpdate(updatedDate);
        }
        
        public static void SaveFinancialNews(List<Data.Financial.News> list)
        {   
            // The server receives the whole news list in one call, with no checks here.
            dbNews.AddFinancialsNews(list);
        }
        /// <summary>
        /// Same import steps, recorded as a news update.
        /// </summary>
        public static void SaveFinancialNews(string filename)
        {
            // The news import uses the generic reader, so unlike the dividend import, a read error
            // propagates and the file is kept.
            List<Data.Financial.News> list = ReadUpdateFile<Data.Financial.News>(new Data.Financial.News(), filename);
            
            SaveFinancialNews(list);

            FileInfo fileInfo = new FileInfo(filename);
            string date = fileInfo.Name.Replace(fileInfo.Extension, "");

            DateTime updatedate = DateTime.ParseExact(date, "yyyy-MM-dd", DateTimeFormatInfo.CurrentInfo);
            // Recorded as DownloadFileType.News.
            UpdatesManager.Save(new UpdateTable(updatedate, (byte)DownloadFileType.News, (byte)BusinessType.Realtime));

            //if file has been opened successfully then can be removed
            File.Delete(filename);
        }


        /// <summary>
        /// Generic update reader: the sample object only supplies the runtime type, and each item
        /// is created fresh through its parameterless constructor.
        /// </summary>
        private static List<TObject> ReadUpdateFile<TObject>(TObject newFinancial, string updateFile)
        {
            // Items are added in the order they appear in the file; the list stays empty when the
            // file is missing.
            List<TObject> list = new List<TObject>();

            // A missing file yields an empty list, so the caller still saves nothing, records the
            // update and deletes the path.
            if (File.Exists(updateFile))
            {
                // The using blocks close the file and the compressed stream even if a Read throws.
                // The explicit Close calls further down only run on success, before the usings
                // dispose the streams again.
                using (FileStream fs = new FileStream(updateFile, FileMode.Open, FileAccess.Read))
                {
                    using (CompressedStream zfs = new CompressedStream(fs))
                    {
                        // The data is decompressed into memory before parsing, so the end test
                        // below uses the length of the decompressed data rather than the position
                        // in the compressed file.
                        MemoryStream ms = new MemoryStream();
                        CompressionHelper.StreamCopy(zfs, ms);
                        ms.Position = 0;
                        using (SerializationReader reader = new SerializationReader(ms))
                        {
                            // Ends when the decompressed buffer has been read in full.
                            while (reader.BaseStream.Position < reader.BaseStream.Length)
                            {
                                // The sample's runtime type is used, so passing a subclass
                                // instance yields subclass items. That type needs a public
                                // parameterless constructor, or Activator throws. It must also
                                // implement IFinancial, or the as cast on the next line gives null
                                // and Read throws.
                                TObject item = (TObject)Activator.CreateInstance(newFinancial.GetType());
                                (item as IFinancial).Read(reader);
                                list.Add(item);
                            }

                            reader.Close();
                        }
                        zfs.Close();
                    }
                    fs.Close();
                }                
            }

            // Exceptions are not caught here, so callers either get a full list or an exception,
            // never null.
            return list;
        }

    }
}

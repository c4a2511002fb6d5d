/*
 * Stores and serves per-instrument financial data through eight back ends held in static fields:
 * broker consensus, company info, director dealings and financials go to file-based servers, while
 * broker forecast, calendar, dividend history and news go to object databases opened from
 * dBSettings paths. Each kind has getters that pass straight through to its server, a save taking
 * a ready list, and a save taking an update file. The update-file path decompresses the file,
 * deserializes records until the stream ends, stores them, records the update through
 * UpdatesManager, deletes the file and raises UpdateFinished. Close, Open and DefragmentDataBases
 * touch only the four databases, while DeleteFinancialFiles and ChangeInstrument fan one request
 * out across the stores.
 */
using System;
using System.Collections.Generic;
using Alvero.Trader.Data;
using Alvero.Trader.Data.Financial;
using db4oSettings = Alvero.Trader.Managers.dBSettings;
using Xceed.Compression;
using System.IO;
using Alvero.Serialization.Fast;
using Alvero.Trader.Shared;
using Alvero.Trader.Data.Common;
using Alvero.Providers;


namespace Alvero.Trader.Managers
{
    /// <summary>
    /// All members are static, so one set of servers is shared by every caller in the process, and
    /// it is set up by the static constructor on first use of the class.
    /// </summary>
    public class FinancialsManager
    {
        /// <summary>
        /// Created first in the static constructor so that the startup messages and every later
        /// error and timing line can be written.
        /// </summary>
        private static NLog.Logger log;

        /// <summary>
        /// File-based stores, created once in the static constructor and never opened, closed or
        /// replaced; Open and Close leave them alone.
        /// </summary>
        private static IBrokerConsensusFinancialFileServer fsBrokerConsensus;
        private static ICompanyInfoFinancialFileServer fsCompany;
        private static IDirectorDealingsFinancialFileServer fsDirectorDealings;
        private static IFinancialsFinancialFileServer fsFinancials;

        /// <summary>
        /// Object databases that need an explicit Open and Close; the static constructor opens
        /// them, Close shuts them, and Open swaps in freshly opened instances.
        /// </summary>
        private static IBrokerForecastFinancialServer dbBrokerForecast;
        private static ICalendarFinancialServer dbCalendar;
        private static IDividendHistoryFinancialServer dbDividendHistory;
        private static INewsFinancialServer dbNews;

        // Update progress
        private static int updtProgress = 1;

        // Finished updating event
        public static event EventHandler<UpdateEventArgs> UpdateFinished;

        /// <summary>
        /// Runs once before the first member access. If any database Open throws here, the type
        /// initializer fails and every later use of FinancialsManager throws
        /// TypeInitializationException instead of retrying.
        /// </summary>
        static FinancialsManager()
        {
            log = NLog.LogManager.GetCurrentClassLogger();
            log.Info("Financial manager started");

            // Set before any update file is read, because every reader below wraps its input in
            // the compression library's CompressedStream.
            Licenser.LicenseKey = "YOUR-XCEED-LICENSE-KEY";

            // *** Financial Files ***
            fsBrokerConsensus = new BrokerConsensusFileDataServer();
            // The file servers are only constructed here; none of them takes a path or an Open
            // call in this class.
            fsCompany = new CompanyInfoFileDataServer();
            fsFinancials = new FinancialsFileDataServer();
            fsDirectorDealings = new DirectorDealingsFileDataServer();

            // *** Financial dbs ***
            dbBrokerForecast = new BrokerForecastObjectDataServer();
            // Each database takes its location from the matching dBSettings entry, so moving a
            // database means changing only that setting.
            dbBrokerForecast.Open(db4oSettings.ForeCastdB);

            dbCalendar = new CalendarObjectDataServer();
            dbCalendar.Open(db4oSettings.CalendardB);

            dbDividendHistory = new DividendHistoryObjectDataServer();
            dbDividendHistory.Open(db4oSettings.DividenddB);

            dbNews = new NewsObjectDataServer();
            dbNews.Open(db4oSettings.FinancialsNewsdB);

            log.Info("Financial manager initialization finished");
        }

        /// <summary>
        /// Builds new database server instances and opens them from the same dBSettings paths the
        /// static constructor uses; the existing instances are not closed here, so a reopen is done
        /// with Close followed by Open.
        /// </summary>
        public static void Open()
        {
            dbBrokerForecast = new BrokerForecastObjectDataServer();
            dbBrokerForecast.Open(db4oSettings.ForeCastdB);

            dbCalendar = new CalendarObjectDataServer();
            dbCalendar.Open(db4oSettings.CalendardB);

            dbDividendHistory = new DividendHistoryObjectDataServer();
            dbDividendHistory.Open(db4oSettings.DividenddB);

            dbNews = new NewsObjectDataServer();
            dbNews.Open(db4oSettings.FinancialsNewsdB);
        }

        /// <summary>
        /// Closes the four databases in turn but keeps the references, so getters called after
        /// Close and before Open still reach the closed instances. If one Close throws, the ones
        /// after it stay open.
        /// </summary>
        public static void Close()
        {
            dbBrokerForecast.Close();
            dbCalendar.Close();
            dbDividendHistory.Close();
            dbNews.Close();
        }

        /// <summary>
        /// Defragments the databases one after another with a log line before each, so if one
        /// throws, the last logged name shows which failed and the remaining ones are skipped.
        /// </summary>
        public static void DefragmentDataBases()
        {
            log.Info("Defragmenting DataBase: dbBrokerForecast");
            dbBrokerForecast.Defragment();

            log.Info("Defragmenting DataBase: dbCalendar");
            dbCalendar.Defragment();

            log.Info("Defragmenting DataBase: dbDividendHistory");
            dbDividendHistory.Defragment();

            log.Info("Defragmenting DataBase: dbNews");
            dbNews.Defragment();

            log.Info("Defragmenting DataBase: DONE");
        }

        #region Broker Consensus
        /// <summary>
        /// Reads straight from the consensus file store with no timing or error handling, so any
        /// exception reaches the caller.
        /// </summary>
        public static List<BrokerConsensus> GetBrokerConsensus(string symbol)
        {
            return fsBrokerConsensus.LoadBrokerConsensusFile(symbol);
        }

        public static void SaveBrokerConsensusFiles(List<BrokerConsensus> list)
        {
            fsBrokerConsensus.AddBrokerConsensusFiles(list);
        }

        /// <summary>
        /// Pipeline for one update file: deserialize, store, derive the update date from the file
        /// name, record the update, delete the file, then notify. The order matters, because the
        /// data is stored before the name is parsed: a bad name throws after the records are saved,
        /// leaving the update unrecorded and the file in place.
        /// </summary>
        public static void SaveBrokerConsensus(string filename)
        {
            // A missing file yields an empty list, and a read failure yields null; either is
            // handed on unchanged to the store.
            List<BrokerConsensus> list = ReadBrokerConsensusUpdateFile(filename);

            SaveBrokerConsensusFiles(list);

            FileInfo fi = new FileInfo(filename);
            // Removes the extension text to leave the bare name: "2x.upd" gives Name "2x.upd",
            // Extension ".upd" and date_name "2x". Replace removes every occurrence, not only the
            // trailing one.
            string date_name = fi.Name.Replace(fi.Extension, "");
            // The bare name must match yyyy-MM-dd exactly; a name such as "report" throws
            // FormatException here, after the records are already stored.
            DateTime fileDatetime = DateTime.ParseExact(date_name, "yyyy-MM-dd", System.Globalization.DateTimeFormatInfo.CurrentInfo); ;

            // The second argument differs for each kind of update across this class (1, 2, 3, 4,
            // 7, 8, 9, 10), and the third is 1 in every case.
            UpdateTable updateRow = new UpdateTable(fileDatetime, 1, 1);

            // The update is recorded before the file is deleted, so if Save throws the file stays
            // on disk to be processed again.
            UpdatesManager.Save(updateRow);
            // File.Delete does not throw when the file is already absent, so the missing-file case
            // still reaches the event.
            File.Delete(filename);

            // The null check skips the raise when nobody is subscribed; the sender is null because
            // the class has no instances.
            if (UpdateFinished != null)
            {
                UpdateFinished(null, new UpdateEventArgs(EODFileUpdated.BrokerConsensus));
            }
        }

        /// <summary>
        /// Decompresses the whole file into memory, then rebuilds BrokerConsensus records one after
        /// another until the stream is used up. A missing file gives an empty list, and any
        /// exception is logged by its message only and returned as null.
        /// </summary>
        private static List<BrokerConsensus> ReadBrokerConsensusUpdateFile(string updateFile)
        {
            try
            {
                List<BrokerConsensus> list = new List<BrokerConsensus>();
                if (File.Exists(updateFile))
                {
                    // Read the update file
                    FileStream fs = new FileStream(updateFile, FileMode.Open, FileAccess.Read);
                    // CompressedStream decompresses as it is read, so the copy below pulls the
                    // whole file through it into memory.
                    CompressedStream compressedStrm = new CompressedStream(fs);
                    MemoryStream decompressedMemoryStrm = new MemoryStream();

                    CompressionHelper.StreamCopy(compressedStrm, decompressedMemoryStrm);
                    // The source is closed once the copy finishes; from here on all reading is
                    // done from the in-memory copy.
                    fs.Close();

                    // The copy leaves the position at the end. Without this rewind, the loop
                    // condition would be false at once and an empty list would be returned.
                    decompressedMemoryStrm.Position = 0;

                    using (SerializationReader reader = new SerializationReader(decompressedMemoryStrm, false))
                    {
                        // Records carry no count, so reading stops only when the position reaches
                        // the length; each Read must consume exactly one record's bytes, or the
                        // next record starts at the wrong offset.
                        while (reader.BaseStream.Position < reader.BaseStream.Length)
                        {
                            BrokerConsensus bc = new BrokerConsensus();
                            bc.Read(reader);
                            list.Add(bc);
                        }
                        reader.Close();
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                // Only the message is logged, not the stack trace, and the partial list built so
                // far is discarded.
                log.Error(ex.Message);
                return null;
            }
        }
        #endregion

        #region Broker Forecast
        /// <summary>
        /// Loads every broker forecast and logs the elapsed time in a finally block, so the timing
        /// line is written even when the load throws.
        /// </summary>
        public static List<BrokerForecast> GetBrokerForecast()
        {
            try
            {
                // StopWatch is started and finished through static calls, so the logged time
                // covers just this load only when no other timed getter runs at the same time.
                StopWatch.Start();
                return dbBrokerForecast.LoadBrokerForecast();
            }
            finally
            {
                log.Info("Broker Forecast retrieved in : " + StopWatch.Finish().ToString() + " secs");
            }
        }

        /// <summary>
        /// Direct pass-through with no timing, unlike the overload that loads everything.
        /// </summary>
        public static List<BrokerForecast> GetBrokerForecast(string symbol)
        {
            return dbBrokerForecast.LoadBrokerForecast(symbol);
        }

        /// <summary>
        /// The date is handed to the database unchanged; which records count as updated is decided
        /// by the store.
        /// </summary>
        public static List<BrokerForecast> GetBrokerForecastUpdate(DateTime updatedDate)
        {
            return dbBrokerForecast.LoadBrokerForecastUpdate(updatedDate);
        }

        public static void SaveBrokerForecast(List<BrokerForecast> list)
        {
            dbBrokerForecast.AddBrokerForecast(list);
        }

        /// <summary>
        /// Same pipeline as SaveBrokerConsensus, but the records go to the forecast database
        /// through SaveBrokerForecast rather than to a file store.
        /// </summary>
        public static void SaveBrokerForecast(string filename)
        {
            List<BrokerForecast> list = ReadBrokerForecastUpdateFile(filename);

            SaveBrokerForecast(list);

            FileInfo fi = new FileInfo(filename);
            string date_name = fi.Name.Replace(fi.Extension, "");
            DateTime fileDatetime = DateTime.ParseExact(date_name, "yyyy-MM-dd", System.Globalization.DateTimeFormatInfo.CurrentInfo); ;

            UpdateTable updateRow = new UpdateTable(fileDatetime, 2, 1);

            UpdatesManager.Save(updateRow);
            File.Delete(filename);

            if (UpdateFinished != null)
            {
                UpdateFinished(null, new UpdateEventArgs(EODFileUpdated.BrokerForecast));
            }
        }

        /// <summary>
        /// Same decompress-and-loop reader as for broker consensus, building BrokerForecast
        /// records; it returns null on any exception and an empty list for a missing file.
        /// </summary>
        private static List<BrokerForecast> ReadBrokerForecastUpdateFile(string updateFile)
        {
            try
            {
                List<BrokerForecast> list = new List<BrokerForecast>();
                if (File.Exists(updateFile))
                {
                    // Read the update file
                    FileStream fs = new FileStream(updateFile, FileMode.Open, FileAccess.Read);
                    CompressedStream compressedStrm = new CompressedStream(fs);
                    MemoryStream decompressedMemoryStrm = new MemoryStream();

                    CompressionHelper.StreamCopy(compressedStrm, decompressedMemoryStrm);
                    fs.Close();

                    decompressedMemoryStrm.Position = 0;

                    using (SerializationReader reader = new SerializationReader(decompressedMemoryStrm, false))
                    {
                        while (reader.BaseStream.Position < reader.BaseStream.Length)
                        {
                            BrokerForecast bf = new BrokerForecast();
                            bf.Read(reader);
                            list.Add(bf);
                        }
                        reader.Close();
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return null;
            }
        }
        #endregion

        #region Calendar
        /// <summary>
        /// Loads all calendar events and logs the elapsed seconds even if the load throws.
        /// </summary>
        public static List<CalendarEvents> GetCalendarEvents()
        {
            try
            {
                StopWatch.Start();
                return dbCalendar.LoadCalendarEvents();
            }
            finally
            {
                log.Info("Calendar retrieved in : " + StopWatch.Finish().ToString() + " secs");
            }
        }

        public static List<CalendarEvents> GetCalendarEvents(string symbol)
        {
            return dbCalendar.LoadCalendarEvents(symbol);
        }

        /// <summary>
        /// Selects by event date, while GetCalendarEventsUpdate selects by update date; the two
        /// overloads differ only in which store method receives the DateTime.
        /// </summary>
        public static List<CalendarEvents> GetCalendarEvents(DateTime eventDate)
        {
            return dbCalendar.LoadCalendarEvents(eventDate);
        }

        public static List<CalendarEvents> GetCalendarEventsUpdate(DateTime updatedDate)
        {
            return dbCalendar.LoadCalendarEventsUpdate(updatedDate);
        }

        public static void SaveCalendarEvents(List<CalendarEvents> list)
        {
            dbCalendar.AddCalendarEvent(list);
        }

        /// <summary>
        /// Same pipeline as the other update-file saves, storing into the calendar database and
        /// raising UpdateFinished with CompanyCalendar.
        /// </summary>
        public static void SaveCalendarEvents(string filename)
        {
            List<CalendarEvents> list = ReadCalendarEventsUpdateFile(filename);

            SaveCalendarEvents(list);

            FileInfo fi = new FileInfo(filename);
            string date_name = fi.Name.Replace(fi.Extension, "");
            DateTime fileDatetime = DateTime.ParseExact(date_name, "yyyy-MM-dd", System.Globalization.DateTimeFormatInfo.CurrentInfo); ;

            UpdateTable updateRow = new UpdateTable(fileDatetime, 3, 1);

            UpdatesManager.Save(updateRow);
            File.Delete(filename);

            if (UpdateFinished != null)
            {
                UpdateFinished(null, new UpdateEventArgs(EODFileUpdated.CompanyCalendar));
            }
        }

        /// <summary>
        /// Builds CalendarEvents records with the same decompression and end-of-stream loop; null
        /// on failure, empty for a missing file.
        /// </summary>
        private static List<CalendarEvents> ReadCalendarEventsUpdateFile(string updateFile)
        {
            try
            {
                List<CalendarEvents> list = new List<CalendarEvents>();
                if (File.Exists(updateFile))
                {
                    // Read the update file
                    FileStream fs = new FileStream(updateFile, FileMode.Open, FileAccess.Read);
                    CompressedStream compressedStrm = new CompressedStream(fs);
                    MemoryStream decompressedMemoryStrm = new MemoryStream();

                    CompressionHelper.StreamCopy(compressedStrm, decompressedMemoryStrm);
                    fs.Close();

                    decompressedMemoryStrm.Position = 0;

                    using (SerializationReader reader = new SerializationReader(decompressedMemoryStrm, false))
                    {
                        while (reader.BaseStream.Position < reader.BaseStream.Length)
                        {
                            CalendarEvents ce = new CalendarEvents();
                            ce.Read(reader);
                            list.Add(ce);
                        }
                        reader.Close();
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return null;
            }
        }
        #endregion

        #region Company Info
        /// <summary>
        /// Reads the per-symbol company file with no error handling, so exceptions from the store
        /// reach the caller.
        /// </summary>
        public static List<CompanyInfo> GetCompanyInfo(string symbol)
        {
            return fsCompany.LoadCompanyInfoFile(symbol);
        }

        public static void SaveCompanyInfoFiles(List<CompanyInfo> list)
        {
            fsCompany.AddCompanyInfoFiles(list);
        }

        /// <summary>
        /// Same pipeline as the other update-file saves, writing through the company file server
        /// and signalling CompanyInfo.
        /// </summary>
        public static void SaveCompanyInfo(string filename)
        {
            List<CompanyInfo> list = ReadCompanyInfoUpdateFile(filename);

            SaveCompanyInfoFiles(list);

            FileInfo fi = new FileInfo(filename);
            string date_name = fi.Name.Replace(fi.Extension, "");
            DateTime fileDatetime = DateTime.ParseExact(date_name, "yyyy-MM-dd", System.Globalization.DateTimeFormatInfo.CurrentInfo); ;

            UpdateTable updateRow = new UpdateTable(fileDatetime, 4, 1);

            UpdatesManager.Save(updateRow);
            File.Delete(filename);

            if (UpdateFinished != null)
            {
                UpdateFinished(null, new UpdateEventArgs(EODFileUpdated.CompanyInfo));
            }
        }

        /// <summary>
        /// Builds CompanyInfo records until the decompressed stream is used up; a failure anywhere
        /// is logged and turned into null.
        /// </summary>
        private static List<CompanyInfo> ReadCompanyInfoUpdateFile(string updateFile)
        {
            try
            {
                List<CompanyInfo> list = new List<CompanyInfo>();
                if (File.Exists(updateFile))
                {
                    // Read the update file
                    FileStream fs = new FileStream(updateFile, FileMode.Open, FileAccess.Read);
                    CompressedStream compressedStrm = new CompressedStream(fs);
                    MemoryStream decompressedMemoryStrm = new MemoryStream();

                    CompressionHelper.StreamCopy(compressedStrm, decompressedMemoryStrm);
                    fs.Close();

                    decompressedMemoryStrm.Position = 0;

                    using (SerializationReader reader = new SerializationReader(decompressedMemoryStrm, false))
                    {
                        while (reader.BaseStream.Position < reader.BaseStream.Length)
                        {
                            CompanyInfo ci = new CompanyInfo();
                            ci.Read(reader);
                            list.Add(ci);
                        }
                        reader.Close();
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return null;
            }
        }
        #endregion

        #region Director Dealings
        /// <summary>
        /// Pass-through to the director dealings file store for one symbol.
        /// </summary>
        public static List<DirectorDealings> GetDirectorDealings(string symbol)
        {
            return fsDirectorDealings.LoadDirectorDealingsFile(symbol);
        }

        public static void SaveDirectorDealingsFile(List<DirectorDealings> list)
        {
            fsDirectorDealings.AddDirectorDealingsFile(list);
        }

        /// <summary>
        /// Same pipeline, writing through SaveDirectorDealingsFile and signalling DirectorDealings
        /// once the update file is deleted.
        /// </summary>
        public static void SaveDirectorDealings(string filename)
        {
            List<DirectorDealings> list = ReadDirectorDealingsUpdateFile(filename);

            SaveDirectorDealingsFile(list);

            FileInfo fi = new FileInfo(filename);
            string date_name = fi.Name.Replace(fi.Extension, "");
            DateTime fileDatetime = DateTime.ParseExact(date_name, "yyyy-MM-dd", System.Globalization.DateTimeFormatInfo.CurrentInfo); ;

            UpdateTable updateRow = new UpdateTable(fileDatetime, 7, 1);

            UpdatesManager.Save(updateRow);
            File.Delete(filename);

            if (UpdateFinished != null)
            {
                UpdateFinished(null, new UpdateEventArgs(EODFileUpdated.DirectorDealings));
            }
        }

        /// <summary>
        /// Same reader pattern for DirectorDealings records; a truncated last record makes Read
        /// throw, and the whole result then becomes null.
        /// </summary>
        private static List<DirectorDealings> ReadDirectorDealingsUpdateFile(string updateFile)
        {
            try
            {
                List<DirectorDealings> list = new List<DirectorDealings>();
                if (File.Exists(updateFile))
                {
                    // Read the update file
                    FileStream fs = new FileStream(updateFile, FileMode.Open, FileAccess.Read);
                    CompressedStream compressedStrm = new CompressedStream(fs);
                    MemoryStream decompressedMemoryStrm = new MemoryStream();

                    CompressionHelper.StreamCopy(compressedStrm, decompressedMemoryStrm);
                    fs.Close();

                    decompressedMemoryStrm.Position = 0;

                    using (SerializationReader reader = new SerializationReader(decompressedMemoryStrm, false))
                    {
                        while (reader.BaseStream.Position < reader.BaseStream.Length)
                        {
                            DirectorDealings dd = new DirectorDealings();
                            dd.Read(reader);
                            list.Add(dd);
                        }
                        reader.Close();
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return null;
            }
        }
        #endregion

        #region Dividend History
        /// <summary>
        /// Loads the full dividend history with timing logged in the finally block, including when
        /// the load fails.
        /// </summary>
        public static List<DividendHistory> GetDividendHistory()
        {
            try
            {
                StopWatch.Start();
                return dbDividendHistory.LoadDividendHistory();
            }
            finally
            {
                log.Info("Dividend History retrieved in : " + StopWatch.Finish().ToString() + " secs");
            }
        }

        public static List<DividendHistory> GetDividendHistory(string symbol)
        {
            return dbDividendHistory.LoadDividendHistory(symbol);
        }

        /// <summary>
        /// The update date goes to the database untouched; the selection rule is the store's.
        /// </summary>
        public static List<DividendHistory> GetDividendHistoryUpdate(DateTime updatedDate)
        {
            return dbDividendHistory.LoadDividendHistoryUpdate(updatedDate); 
        }

        public static void SaveDividendHistory(List<DividendHistory> list)
        {
            dbDividendHistory.AddDividendHistory(list);
        }

        /// <summary>
        /// Same pipeline, storing into the dividend history database and signalling
        /// DividendHistory.
        /// </summary>
        public static void SaveDividendHistory(string filename)
        {
            List<DividendHistory> list = ReadDividendHistoryUpdateFile(filename);

            SaveDividendHistory(list);

            FileInfo fi = new FileInfo(filename);
            string date_name = fi.Name.Replace(fi.Extension, "");
            DateTime fileDatetime = DateTime.ParseExact(date_name, "yyyy-MM-dd", System.Globalization.DateTimeFormatInfo.CurrentInfo); ;

            UpdateTable updateRow = new UpdateTable(fileDatetime, 8, 1);

            UpdatesManager.Save(updateRow);
            File.Delete(filename);

            if (UpdateFinished != null)
            {
                UpdateFinished(null, new UpdateEventArgs(EODFileUpdated.DividendHistory));
            }
        }

        /// <summary>
        /// Same reader pattern for DividendHistory records, with null on failure and an empty list
        /// for a missing file.
        /// </summary>
        private static List<DividendHistory> ReadDividendHistoryUpdateFile(string updateFile)
        {
            try
            {
                List<DividendHistory> list = new List<DividendHistory>();
                if (File.Exists(updateFile))
                {
                    // Read the update file
                    FileStream fs = new FileStream(updateFile, FileMode.Open, FileAccess.Read);
                    CompressedStream compressedStrm = new CompressedStream(fs);
                    MemoryStream decompressedMemoryStrm = new MemoryStream();

                    CompressionHelper.StreamCopy(compressedStrm, decompressedMemoryStrm);
                    fs.Close();

                    decompressedMemoryStrm.Position = 0;

                    using (SerializationReader reader = new SerializationReader(decompressedMemoryStrm, false))
                    {
                        while (reader.BaseStream.Position < reader.BaseStream.Length)
                        {
                            DividendHistory dh = new DividendHistory();
                            dh.Read(reader);
                            list.Add(dh);
                        }
                        reader.Close();
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return null;
            }
        }
        #endregion

        #region Financials
        /// <summary>
        /// Reads the financials files for one symbol straight from the file server.
        /// </summary>
        public static List<Financials> GetFinancialFiles(string symbol)
        {
            return fsFinancials.LoadFinancialFiles(symbol);
        }

        public static void SaveFinancialsFiles(List<Financials> list)
        {
            fsFinancials.AddFinancialsFiles(list);
        }

        /// <summary>
        /// Same pipeline as the other update-file saves, writing through the financials file
        /// server; as elsewhere, a file name that fails to parse leaves the records stored but the
        /// update unrecorded.
        /// </summary>
        public static void SaveFinancials(string filename)
        {
            List<Financials> list = ReadFinancialsUpdateFile(filename);

            SaveFinancialsFiles(list);

            FileInfo fi = new FileInfo(filename);
            string date_name = fi.Name.Replace(fi.Extension, "");

            DateTime fileDatetime = DateTime.ParseExact(date_name, "yyyy-MM-dd", System.Globalization.DateTimeFormatInfo.CurrentInfo); ;

            UpdateTable updateRow = new UpdateTable(fileDatetime, 9, 1);

            UpdatesManager.Save(updateRow);
            File.Delete(filename);

            if (UpdateFinished != null)
            {
                UpdateFinished(null, new UpdateEventArgs(EODFileUpdated.Financials));
            }
        }

        /// <summary>
        /// Same reader pattern for Financials records; the local named fi here is a record, not the
        /// FileInfo used in SaveFinancials.
        /// </summary>
        private static List<Financials> ReadFinancialsUpdateFile(string updateFile)
        {
            try
            {
                List<Financials> list = new List<Financials>();
                if (File.Exists(updateFile))
                {
                    // Read the update file
                    FileStream fs = new FileStream(updateFile, FileMode.Open, FileAccess.Read);
                    CompressedStream compressedStrm = new CompressedStream(fs);
                    MemoryStream decompressedMemoryStrm = new MemoryStream();

                    CompressionHelper.StreamCopy(compressedStrm, decompressedMemoryStrm);
                    fs.Close();

                    decompressedMemoryStrm.Position = 0;

                    using (SerializationReader reader = new SerializationReader(decompressedMemoryStrm, false))
                    {
                        while (reader.BaseStream.Position < reader.BaseStream.Length)
                        {
                            Financials fi = new Financials();
                            fi.Read(reader);
                            list.Add(fi);
                        }
                        reader.Close();
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return null;
            }
        }
        #endregion

        #region News
        /// <summary>
        /// Unlike the other kinds, every news getter except the update one is timed, and each logs
        /// the same message text.
        /// </summary>
        public static List<News> GetFinancialsNews()
        {
            try
            {
                StopWatch.Start();
                return dbNews.LoadFinancialsNews();
            }
            finally
            {
                log.Info("News retrieved in : " + StopWatch.Finish().ToString() + " secs");
            }
        }
        
        /// <summary>
        /// Timed per-symbol load; the finally block logs even when the database throws.
        /// </summary>
        public static List<News> GetFinancialsNews(string symbol)
        {
            try
            {
                StopWatch.Start();
                return dbNews.LoadFinancialsNews(symbol);
            }
            finally
            {
                log.Info("News retrieved in : " + StopWatch.Finish().ToString() + " secs");
            }
        }

        /// <summary>
        /// Timed load by event date; the elapsed time comes from the shared StopWatch.
        /// </summary>
        public static List<News> GetFinancialsNews(DateTime eventDate)
        {
            try
            {
                StopWatch.Start();
                return dbNews.LoadFinancialsNews(eventDate);
            }
            finally
            {
                log.Info("News retrieved in : " + StopWatch.Finish().ToString() + " secs");
            }
        }

        /// <summary>
        /// Untimed load of news changed since the given date, as decided by the store.
        /// </summary>
        public static List<News> GetFinancialsNewsUpdate(DateTime updatedDate)
        {
            return dbNews.LoadFinancialsNewsUpdate(updatedDate);
        }
        
        public static void SaveFinancialNews(List<News> list)
        {
            dbNews.AddFinancialsNews(list);
        }

        /// <summary>
        /// Same pipeline, storing into the news database and signalling FinancialsNews after the
        /// update file is deleted.
        /// </summary>
        public static void SaveFinancialNews(string filename)
        {
            List<News> list = ReadNewsUpdateFile(filename);

            SaveFinancialNews(list);

            FileInfo fi = new FileInfo(filename);
            string date_name = fi.Name.Replace(fi.Extension, "");
            DateTime fileDatetime = DateTime.ParseExact(date_name, "yyyy-MM-dd", System.Globalization.DateTimeFormatInfo.CurrentInfo); ;

            UpdateTable updateRow = new UpdateTable(fileDatetime, 10, 1);

            UpdatesManager.Save(updateRow);
            File.Delete(filename);

            if (UpdateFinished != null)
            {
                UpdateFinished(null, new UpdateEventArgs(EODFileUpdated.FinancialsNews));
            }
        }

        /// <summary>
        /// Same decompress-and-loop reader building News records; null on any exception, empty list
        /// for a missing file.
        /// </summary>
        private static List<News> ReadNewsUpdateFile(string updateFile)
        {
            try
            {
                List<News> list = new List<News>();
                if (File.Exists(updateFile))
                {
                    // Read the update file
                    FileStream fs = new FileStream(updateFile, FileMode.Open, FileAccess.Read);
                    CompressedStream compressedStrm = new CompressedStream(fs);
                    MemoryStream decompressedMemoryStrm = new MemoryStream();

                    CompressionHelper.StreamCopy(compressedStrm, decompressedMemoryStrm);
                    fs.Close();

                    decompressedMemoryStrm.Position = 0;

                    using (SerializationReader reader = new SerializationReader(decompressedMemoryStrm, false))
                    {
                        while (reader.BaseStream.Position < reader.BaseStream.Length)
                        {
                            News na = new News();
                            na.Read(reader);
                            list.Add(na);
                        }
                        reader.Close();
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Removes one symbol's data from all eight stores, alternating between file and database
        /// calls. There is no error handling, so an exception stops the sequence and leaves the
        /// later stores untouched.
        /// </summary>
        public static void DeleteFinancialFiles(string symbol)
        {
            fsBrokerConsensus.DeleteBrokerConsensusFile(symbol);
            dbBrokerForecast.RemoveBrokerForecast(symbol);
            dbCalendar.RemoveCalendarEvent(symbol);
            fsCompany.DeleteCompanyInfoFile(symbol);
            fsDirectorDealings.DeleteDirectorDealingsFile(symbol);
            dbDividendHistory.RemoveDividendHistory(symbol);
            fsFinancials.DeleteFinancialsFiles(symbol);
            dbNews.RemoveFinancialsNews(symbol);
        }

        /// <summary>
        /// Renames an instrument in the four databases only; the file-based stores keep their old
        /// symbol. The calendar receives only the names, the other three receive the symbols plus
        /// the new name, and oldName is used only by the calendar.
        /// </summary>
        public static void ChangeInstrument(string oldSymbol, string oldName, string newSymbol, string newName)
        {
            dbBrokerForecast.ChangeInstrument(oldSymbol, newSymbol, newName);
            dbCalendar.ChangeInstrument(oldName, newName);
            dbDividendHistory.ChangeInstrument(oldSymbol, newSymbol, newName);
            dbNews.ChangeInstrument(oldSymbol, newSymbol, newName);
        }
    }
}

/*
 * Stores market data in two DataFile databases, one of daily bars and one of ticks, each holding a
 * series per symbol, plus flat files for intraday trades, quotes, SENS messages and the
 * subscription list. During the day SaveTrade and the BulkSaveTradesLive methods write raw trades
 * to per-symbol, per-day files. The trade readers merge the tick series with today's trades from
 * those files. The update methods decompress a delivered file into memory, deserialize it and
 * write it into the databases, replacing overlapping history and deleting tick files the database
 * now covers. The constructor creates the folders and calls Open, and the databases stay in use
 * until Close. The searchdate field is shared state: each caller sets it just before a FindIndex
 * call that uses a DateGreaterThan predicate.
 */
#region Using Directives

using System;
using System.IO;
using System.Collections.Generic;

using Alvero.Trader.Data;
using Alvero.Trader.Shared;

using Alvero.Serialization.Fast;
using Xceed.Compression;
using Alvero.TickerPlant.File;
using NLog;

#endregion

namespace Alvero.Trader.Managers {
    public class TickerPlantServer : IBarTickServer {
        #region Private Vars

        /// <summary>
        /// Folder of the daily bar DataFile. Every path ends with a backslash, so file names are
        /// appended by plain concatenation throughout.
        /// </summary>
        private string DailyPath;
        /// <summary>
        /// Folder of the tick DataFile. Subscriptions.slt is also kept here.
        /// </summary>
        private string TickPath;
        /// <summary>
        /// Folder of raw intraday trade files named "&lt;symbol&gt;.yyyy-MM-dd".
        /// LoadTradesFromFiles parses the date back out of the file extension.
        /// </summary>
        private string TickFilePath;
        /// <summary>
        /// Holds per-symbol ".qot" files and the combined "Quotes.data". DeleteOldQuotes clears
        /// everything in the folder except Quotes.data.
        /// </summary>
        private string QuotePath;
        /// <summary>
        /// Holds one "yyyy-MM-dd.sens" file per day of SENS messages.
        /// </summary>
        private string SENSPath;

        /// <summary>
        /// Created in Open and set to null in Close. Nearly every public method dereferences one of
        /// these two fields, so Open must have run since the last Close.
        /// </summary>
        private DataFile dailydb;
        private DataFile tickdb;
        private Logger log;

        /// <summary>
        /// Cutoff read by both DateGreaterThan predicates. List.FindIndex passes the predicate only
        /// the element, so the cutoff travels through this field.
        /// </summary>
        private DateTime searchdate = DateTime.MaxValue;
        #endregion

        #region Constructor | Destructor
        public TickerPlantServer() {
            // The folder paths are built from PathSettings.SettingsPath before the folders are
            // checked. Open needs them to exist, so the order matters.
            log = LogManager.GetCurrentClassLogger();

            DailyPath = PathSettings.SettingsPath + "\\DailyBars\\";
            TickPath = PathSettings.SettingsPath + "\\Ticks\\";
            TickFilePath = PathSettings.SettingsPath + "\\TickFiles\\";
            QuotePath = PathSettings.SettingsPath + "\\Quote\\";
            SENSPath = PathSettings.SettingsPath + "\\SENS\\";

            // Missing folders are created here, so the DataFile constructors and later file writes
            // can assume their folder exists.
            if (!Directory.Exists(DailyPath)) {
                Directory.CreateDirectory(DailyPath);
            }

            if (!Directory.Exists(TickPath)) {
                Directory.CreateDirectory(TickPath);
            }

            if (!Directory.Exists(TickFilePath)) {
                Directory.CreateDirectory(TickFilePath);
            }

            if (!Directory.Exists(QuotePath)) {
                Directory.CreateDirectory(QuotePath);
            }

            if (!Directory.Exists(SENSPath)) {
                Directory.CreateDirectory(SENSPath);
            }

            // The compression library's licence key is set once, before any update method wraps a
            // file in a CompressedStream.
            Licenser.LicenseKey = "<XCEED_LICENSE_KEY>";

            // Opening the databases last makes a newly constructed instance ready for reads and
            // writes.
            Open();
        }

        /// <summary>
        /// Closes any data file still open when the object is finalized. Close nulls the fields, so
        /// files already closed through Close are skipped here.
        /// </summary>
        ~TickerPlantServer() {
            if (dailydb != null) {
                dailydb.Close();
            }

            if (tickdb != null) {
                tickdb.Close();
            }
        }
        #endregion

        #region DataFile Objects
        public void Open() {
            // Calling Open while the databases are open closes them first. The fields are then
            // replaced by fresh DataFile instances rather than leaving the old ones open.
            if (dailydb != null || tickdb != null) Close();

            dailydb = new DataFile("Daily", DailyPath);
            // The defragment handlers only write log lines. They are attached to each new instance
            // because Open replaces the objects.
            dailydb.SeriesDefragmentStarted += new SeriesEventHandler(dailydb_SeriesDefragmentStarted);
            dailydb.SeriesDefragmentFinished += new SeriesEventHandler(dailydb_SeriesDefragmentFinished);

            tickdb = new DataFile("Tick", TickPath);
            tickdb.SeriesDefragmentStarted += new SeriesEventHandler(tickdb_SeriesDefragmentStarted);
            tickdb.SeriesDefragmentFinished += new SeriesEventHandler(tickdb_SeriesDefragmentFinished);
        }

        /// <summary>
        /// Returns the names of the daily series in the order the Series collection enumerates
        /// them.
        /// </summary>
        public List<string> GetEODSeries() {
            List<string> retval = new List<string>();
            foreach (FileSeries s in dailydb.Series) {
                retval.Add(s.Name);
            }
            return retval;
        }

        /// <summary>
        /// Same as GetEODSeries, but lists the tick database's series.
        /// </summary>
        public List<string> GetTickSeries() {
            List<string> retval = new List<string>();
            foreach (FileSeries s in tickdb.Series) {
                retval.Add(s.Name);
            }
            return retval;
        }
        #endregion

        void tickdb_SeriesDefragmentFinished(SeriesEventArgs args) {
            log.Info("Tick db symbol : " + args.Series.Name + " defragment finished");
        }

        void tickdb_SeriesDefragmentStarted(SeriesEventArgs args) {
            log.Info("Tick db symbol : " + args.Series.Name + " defragment started");
        }

        void dailydb_SeriesDefragmentFinished(SeriesEventArgs args) {
            log.Info("Daily db symbol : " + args.Series.Name + " defragment finished");
        }

        void dailydb_SeriesDefragmentStarted(SeriesEventArgs args) {
            log.Info("Daily db symbol : " + args.Series.Name + " defragment started");
        }

        #region Standard Functions
        /// <summary>
        /// Closes each database and nulls its field. After this, Open must be called again before
        /// any method that reads dailydb or tickdb.
        /// </summary>
        public void Close() {
            if (dailydb != null) {
                dailydb.Close();
                dailydb = null;
            }

            if (tickdb != null) {
                tickdb.Close();
                tickdb = null;
            }
        }

        public void SaveTrade(string symbol, Trade trade) {
            // The file is named for today's date, not the trade's own time, so after midnight a
            // trade goes into the new day's file.
            string filePath = TickFilePath + symbol + "." + DateTime.Today.ToString("yyyy-MM-dd");

            // Append in todays file
            using (FileStream fs = new FileStream(filePath, FileMode.Append, FileAccess.Write)) {
                using (BinaryWriter w = new BinaryWriter(fs)) {
                    trade.Write(w);
                    w.Close();
                }
                fs.Close();
            }
        }

        /// <summary>
        /// Replaces every trade file of the symbol with one file holding the given trades.
        /// trades[0] is read first, so an empty list throws before any file is touched.
        /// </summary>
        public void BulkSaveTradesLive(string symbol, List<Trade> trades) {
            Trade thetick = trades[0];
            DateTime filedate = DateTime.Today;

            // The result is always the date of trades[0], taken before the sort below. Example: if
            // the first element is dated the previous day, the file gets the previous day's
            // extension even when the call runs today.
            if (thetick.DateTime.Date != filedate) {
                filedate = thetick.DateTime.Date;
            }

            // All files for the symbol are deleted, whatever their date. After the write below,
            // exactly one file remains for the symbol.
            string[] files = Directory.GetFiles(TickFilePath, symbol + ".*");
            foreach (string file in files) {
                File.Delete(file);
            }

            string filePath = TickFilePath + symbol + "." + filedate.ToString("yyyy-MM-dd");

            // Sorts the caller's list in place, so the caller sees the new order. Records are
            // written in this order.
            trades.Sort(new TradeDateComparer());

            // Just replace what ever file is there (there should not be anything)
            using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None)) {
                using (BufferedStream bs = new BufferedStream(fs)) {
                    using (BinaryWriter w = new BinaryWriter(bs)) {
                        foreach (Trade trade in trades) {
                            trade.Write(w);
                        }
                        w.Close();
                    }
                    bs.Close();
                }
                fs.Close();
            }
        }

        /// <summary>
        /// Rewrites the symbol's file as today's file trades followed by the new ones. There is no
        /// matching against existing trades, so a trade passed again is written twice.
        /// </summary>
        public void BulkSaveTradesLiveUpdate(string symbol, List<Trade> trades) {
            // Only trades dated today come back from the files. Any other trades in the symbol's
            // files are lost when BulkSaveTradesLive deletes every file of the symbol.
            List<Trade> mytrades = LoadTradesToday(symbol);
            // LoadTradesToday returns its list sorted with the true argument. It is re-sorted here
            // with false before the new trades are appended after it.
            mytrades.Sort(new TradeDateComparer(false));
            mytrades.AddRange(trades);

            BulkSaveTradesLive(symbol, mytrades);
        }

        public Dictionary<string,SENS> LoadTodaysSENS() {
            // Read in todays file
            Dictionary<string,SENS> senslist = new Dictionary<string,SENS>();
            // Messages for one day share a single file named by today's date, the same name
            // SaveSENSMessage appends to.
            string filepath = SENSPath + DateTime.Today.ToString("yyyy-MM-dd") + ".sens";

            // Any exception while reading is swallowed. A truncated file yields the records read
            // before the failure, and a missing file yields an empty dictionary.
            try {
                if (File.Exists(filepath)) {
                    using (FileStream stream = new FileStream(filepath, FileMode.Open, FileAccess.Read)) {
                        SerializationReader w = new SerializationReader(stream, false);
                        while (w.BaseStream.Position < w.BaseStream.Length) {
                            SENS mysens = new SENS();
                            mysens.Read(w);
                            // When an announcement number repeats, the first record read wins and
                            // later ones are dropped.
                            if (!senslist.ContainsKey(mysens.AnnouncementNumber)) {
                                senslist.Add(mysens.AnnouncementNumber, mysens);
                            }
                        }
                        w.Close();
                    }
                }
            } catch {

            }
            return senslist;
        }

        public void SaveSENSMessage(SENS msg) {
            // Records are appended in call order, which is the order LoadTodaysSENS reads them
            // back. FileMode.Append creates the day's file when missing.
            string filepath = SENSPath + DateTime.Today.ToString("yyyy-MM-dd") + ".sens";

            // Append in todays file
            using (FileStream fs = new FileStream(filepath, FileMode.Append)) {
                SerializationWriter w = new SerializationWriter(fs, false);
                msg.Write(w);
                w.Close();
            }
        }

        /// <summary>
        /// Returns the later of the series' last timestamp and the latest trade time in today's
        /// tick file. Example: series last at 16:00 the previous day, today's file holding 09:05
        /// and 10:30, gives 10:30.
        /// </summary>
        public DateTime GetLastUpdateTime(string symbol) {
            if (!tickdb.Series.Contains(symbol)) {
                // A symbol with no tick series reports midnight today, even if a tick file exists
                // for it.
                return DateTime.Today;
            } else {
                DateTime retval = tickdb.Series[symbol].LastDateTime;

                string file = TickFilePath + symbol + "." + DateTime.Today.ToString("yyyy-MM-dd");

                if (File.Exists(file)) {
                    // The file is copied into memory and closed before parsing, so the file handle
                    // is held only for the copy.
                    FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);

                    // copy the file to memory
                    MemoryStream ms = new MemoryStream();
                    StreamCopy(fs, ms);

                    fs.Close();
                    ms.Position = 0;

                    using (BinaryReader w = new BinaryReader(ms)) {
                        while (w.BaseStream.Position < w.BaseStream.Length) {
                            Trade rt = new Trade();
                            rt.Read(w);

                            // Compares Trade.Time, while the file readers below filter on
                            // Trade.DateTime.
                            if (rt.Time > retval) {
                                retval = rt.Time;
                            }
                        }
                        w.Close();
                    }
                }

                return retval;
            }
        }

        /// <summary>
        /// Builds today's bar from file trades only, so trades already in the tick database are not
        /// included. Returns null when there are none.
        /// </summary>
        public Daily LoadTodaysBarFromTrades(string symbol) {
            List<Trade> trades = LoadTradesFromFiles(symbol);

            if (trades.Count == 0) return null;

            Daily b = new Daily();
            b.DateTime = DateTime.Today;
            b.Date = DateTime.Today;
            // LoadTradesFromFiles sorts with the default comparer before returning, and the first
            // and last elements give the open and close. Example: prices 10, 12, 9, 11 give open
            // 10, high 12, low 9, close 11.
            b.Open = trades[0].Price;

            // The sentinels start outside any price, so the first trade sets both high and low.
            double high = double.MinValue;
            double low = Double.MaxValue;
            foreach (Trade rt in trades) {
                if (rt.Price > high) high = rt.Price;
                if (rt.Price < low) low = rt.Price;
            }

            b.High = high;
            b.Low = low;
            b.Close = trades[trades.Count - 1].Price;

            return b;
        }

        /// <summary>
        /// Reads every trade file of the symbol, returns its trades dated today, and deletes files
        /// whose date the tick series already has.
        /// </summary>
        public List<Trade> LoadTradesFromFiles(string symbol) {
            string[] files = Directory.GetFiles(TickFilePath, symbol + ".*");
            List<Trade> retval = new List<Trade>();

            foreach(string file in files) {
                FileInfo fi = new FileInfo(file);
                // FileInfo.Extension keeps the leading dot, which is removed before parsing. For
                // "ABC.yyyy-MM-dd" it yields the date part. A symbol file whose extension is not
                // in that format makes ParseExact throw.
                DateTime filedate = DateTime.ParseExact(fi.Extension.Remove(0, 1), "yyyy-MM-dd", System.Globalization.DateTimeFormatInfo.CurrentInfo);

                // Check if we have this date of trades already in the ticks db
                if (tickdb.Series.Contains(symbol)) {
                    // When IndexOf with SearchOption.Equal finds no entry for the file's date, the
                    // file is read. Otherwise its day is treated as stored in the database and the
                    // file is deleted.
                    if (tickdb.Series[symbol].IndexOf(filedate, Alvero.Trader.Data.SearchOption.Equal) == -1) {
                        FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);

                        // copy the file to memory
                        MemoryStream ms = new MemoryStream();
                        StreamCopy(fs, ms);

                        fs.Close();
                        ms.Position = 0;

                        using (BinaryReader w = new BinaryReader(ms)) {
                            while (w.BaseStream.Position < w.BaseStream.Length) {
                                Trade rt = new Trade();
                                rt.Read(w);

                                // add todays trades to return
                                if (rt.DateTime.Date == DateTime.Today) {
                                    retval.Add(rt);
                                }
                            }
                            w.Close();
                        }
                    } else {
                        File.Delete(file);
                    }
                } else {
                    // Need to read the file anyway
                    FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read);

                    // copy the file to memory
                    MemoryStream ms = new MemoryStream();
                    StreamCopy(fs, ms);

                    fs.Close();
                    ms.Position = 0;

                    using (BinaryReader w = new BinaryReader(ms)) {
                        while (w.BaseStream.Position < w.BaseStream.Length) {
                            Trade rt = new Trade();
                            rt.Read(w);

                            // add todays trades to return
                            if (rt.DateTime.Date == DateTime.Today) {
                                retval.Add(rt);
                            }
                        }
                        w.Close();
                    }
                }
            }

            // sort from oldest to latest
            retval.Sort(new TradeDateComparer());

            return retval;
        }

        /// <summary>
        /// Returns the whole tick series plus today's file trades. If the symbol has no series it
        /// returns an empty list, even when today's files hold trades, unlike the two overloads
        /// below.
        /// </summary>
        public List<Trade> LoadTrades(string symbol) {
            List<Trade> rets = new List<Trade>();
            if (!tickdb.Series.Contains(symbol)) {
                return rets;
            } else {
                ISeriesObject[] obs = tickdb.Series[symbol].GetArray();

                for (int i = 0; i < obs.Length; i++) {
                    rets.Add((Trade)obs[i]);
                }

                List<Trade> newtrades = LoadTradesFromFiles(symbol);
                if (newtrades.Count > 0) {
                    rets.AddRange(newtrades);
                }

                // Database and file trades are concatenated and sorted together. No duplicates are
                // removed.
                rets.Sort(new TradeDateComparer());
                return rets;
            }
        }

        /// <summary>
        /// Database only, with the files ignored. The rename code uses this to move a whole series.
        /// </summary>
        public List<Trade> LoadTradesFromDb(string symbol) {
            List<Trade> retval = new List<Trade>();
            if (!tickdb.Series.Contains(symbol)) {
                return retval;
            } else {
                ISeriesObject[] obs = tickdb.Series[symbol].GetArray();

                for (int i = 0; i < obs.Length; i++) {
                    retval.Add((Trade)obs[i]);
                }

                retval.Sort(new TradeDateComparer());
                return retval;
            }
        }

        public void TestDeleteTrades(string symbol) {
            ISeriesObject[] obs = tickdb.Series[symbol].GetArray(new DateTime(2007, 8, 20, 0, 0, 0), new DateTime(2007, 8, 20, 23, 59, 0));

        }

        /// <summary>
        /// Returns roughly the last noof trades from the series, plus all of today's file trades.
        /// File trades are also included when the symbol has no series.
        /// </summary>
        public List<Trade> LoadTrades(string symbol, int noof) {
            List<Trade> rets = new List<Trade>();
            if (tickdb.Series.Contains(symbol)) {
                int midx = tickdb.Series[symbol].IndexOf(tickdb.Series[symbol].LastDateTime);

                ISeriesObject[] obs;
                // Example: midx 99 and noof 10 request indices 90 to 99. When midx is not above
                // noof, the whole series is returned instead.
                if (midx > noof) {
                    obs = tickdb.Series[symbol].GetArray(midx - (noof - 1), midx);
                } else {
                    obs = tickdb.Series[symbol].GetArray();
                }

                for (int i = 0; i < obs.Length; i++) {
                    rets.Add((Trade)obs[i]);
                }
            }

            List<Trade> newtrades = LoadTradesFromFiles(symbol);
            if (newtrades.Count > 0) {
                rets.AddRange(newtrades);
            }

            rets.Sort(new TradeDateComparer());

            return rets;
        }

        /// <summary>
        /// Database trades between startDate and endDate, plus today's file trades. The file trades
        /// are added whether or not they fall inside the range.
        /// </summary>
        public List<Trade> LoadTrades(string symbol, DateTime startDate, DateTime endDate) {
            List<Trade> rets = new List<Trade>();
            if (tickdb.Series.Contains(symbol)) {
                ISeriesObject[] obs = tickdb.Series[symbol].GetArray(startDate, endDate);

                for (int i = 0; i < obs.Length; i++) {
                    rets.Add((Trade)obs[i]);
                }
            }

            List<Trade> newtrades = LoadTradesFromFiles(symbol);
            if (newtrades.Count > 0) {
                rets.AddRange(newtrades);
            }

            rets.Sort(new TradeDateComparer());

            return rets;
        }

        /// <summary>
        /// Today's trades from the files only, sorted with the true argument (described as newest
        /// first).
        /// </summary>
        public List<Trade> LoadTradesToday(string symbol) {
            List<Trade> retval = new List<Trade>();

            List<Trade> newtrades = LoadTradesFromFiles(symbol);
            if (newtrades.Count > 0) {
                retval.AddRange(newtrades);
            }

            // sort in reverse order (newest first)
            retval.Sort(new TradeDateComparer(true));

            return retval;
        }

        /// <summary>
        /// Sorts the list in place, creates the series when missing, adds every trade, then
        /// flushes. The date argument is not read here.
        /// </summary>
        public void BulkSaveTrades(DateTime date, string symbol, List<Trade> trades) {
            trades.Sort(new TradeDateComparer());

            FileSeries fs;

            if (tickdb.Series.Contains(symbol)) {
                fs = tickdb.Series[symbol];
            } else {
                fs = tickdb.Series.Add(symbol);
            }

            foreach (Trade trade in trades) {
                fs.Add(trade);
            }

            fs.Flush();
        }

        /// <summary>
        /// Same as BulkSaveTrades, except trades dated after today are skipped. It also flushes at
        /// the end.
        /// </summary>
        public void BulkSaveTradesNoFlush(string symbol, List<Trade> trades) {
            trades.Sort(new TradeDateComparer());

            FileSeries fs;
            if (tickdb.Series.Contains(symbol)) {
                fs = tickdb.Series[symbol];
            } else {
                fs = tickdb.Series.Add(symbol);
            }

            foreach (Trade trade in trades) {
                // Example: a trade stamped tomorrow is dropped, while one from any earlier day, or
                // today, is added.
                if (trade.Time.Date <= DateTime.Today) {
                    fs.Add(trade);
                }
            }

            fs.Flush();
        }

        /// <summary>
        /// When the target series already exists, both series are merged: the old symbol's trades
        /// come first and the target's are appended after them.
        /// </summary>
        private void RenameTicks(string oldsymbol, string newsymbol) {
            if (tickdb.Series.Contains(newsymbol)) {
                List<Trade> lt0 = LoadTradesFromDb(newsymbol);
                List<Trade> lt1 = LoadTradesFromDb(oldsymbol);

                foreach (Trade t in lt0) {
                    lt1.Add(t);
                }

                // Both series are removed and the target is recreated empty before the merged list
                // is written into it.
                tickdb.Series.Remove(oldsymbol);
                tickdb.Series.Remove(newsymbol);
                tickdb.Series.Add(newsymbol);

                foreach (Trade t in lt1) {
                    tickdb.Series[newsymbol].Add(t);
                }
            } else {
                // With no target series, a plain rename moves the data without reloading it.
                tickdb.Series.Rename(oldsymbol, newsymbol);
            }

            tickdb.Series[newsymbol].Flush();
        }

        /// <summary>
        /// Removes the symbol from both databases where present. Tick files, quote files and the
        /// subscription list are left as they are.
        /// </summary>
        public void RemoveSymbol(string symbol) {
            if (dailydb.Series.Contains(symbol)) {
                dailydb.Series.Remove(symbol);
            }

            if (tickdb.Series.Contains(symbol)) {
                tickdb.Series.Remove(symbol);
            }
        }

        private void RenameBars(string oldsymbol, string newsymbol) {
            if (dailydb.Series.Contains(newsymbol)) {
                List<Daily> lt0 = LoadDailyBars(newsymbol);
                List<Daily> lt1 = LoadDailyBars(oldsymbol);

                foreach (Daily t in lt0) {
                    lt1.Add(t);
                }

                dailydb.Series.Remove(oldsymbol);
                dailydb.Series.Remove(newsymbol);
                dailydb.Series.Add(newsymbol);

                foreach (Daily t in lt1) {
                    dailydb.Series[newsymbol].Add(t);
                }
            } else {
                dailydb.Series.Rename(oldsymbol, newsymbol);
            }

            dailydb.Series[newsymbol].Flush();
        }

        /// <summary>
        /// Replaces the tick stored at fixtick.DateTime, or adds it when that time is absent, then
        /// flushes. Does nothing for a symbol with no series.
        /// </summary>
        public void FixTick(string symbol, Trade fixtick) {
            if (tickdb.Series.Contains(symbol)) {
                FileSeries fs = tickdb.Series[symbol];
                if (fs.Contains(fixtick.DateTime)) {
                    fs.Update(fixtick.DateTime, fixtick);
                } else {
                    fs.Add(fixtick);
                }
                fs.Flush();
            }
        }

        /// <summary>
        /// Delegates to UpdateDailyBar, so a symbol with no daily series is left untouched.
        /// </summary>
        public void FixBar(string symbol, Daily fixbar) {
            UpdateDailyBar(symbol, fixbar);
        }

        /// <summary>
        /// Replaces a series wholesale with the given trades, but only when the symbol already has
        /// a tick series.
        /// </summary>
        public void FixAllTicks(string symbol, List<Trade> fixticks) {
            if (tickdb.Series.Contains(symbol)) {
                tickdb.Series.Remove(symbol);
                tickdb.Series.Add(symbol);

                FileSeries fs = tickdb.Series[symbol];
                foreach (Trade fixtick in fixticks) {
                    fs.Add(fixtick);
                }
            }
        }

        /// <summary>
        /// Same as FixAllTicks, but for the daily series.
        /// </summary>
        public void FixAllBars(string symbol, List<Daily> fixbars) {
            if (dailydb.Series.Contains(symbol)) {
                dailydb.Series.Remove(symbol);
                dailydb.Series.Add(symbol);

                FileSeries fs = dailydb.Series[symbol];
                foreach (Daily fixbar in fixbars) {
                    fs.Add(fixbar);
                }
            }

        }

        /// <summary>
        /// Keys the lookup on the date argument, not on bar.Date. The bar replaces the entry at
        /// that date or is added, and the series is created when missing.
        /// </summary>
        public void SaveDailyBar(DateTime date, string symbol, Daily bar) {
            if (dailydb.Series.Contains(symbol)) {
                FileSeries fs = dailydb.Series[symbol];
                if (fs.Contains(date)) {
                    fs.Update(date, bar);
                } else {
                    fs.Add(bar);
                }
                fs.Flush();
            } else {
                FileSeries fs = dailydb.Series.Add(symbol);
                fs.Add(bar);
                fs.Flush();
            }
        }

        /// <summary>
        /// Differs from SaveDailyBar in two ways: it uses the bar's own Date, and it ignores a
        /// symbol with no daily series.
        /// </summary>
        public void UpdateDailyBar(string symbol, Daily bar) {
            if (dailydb.Series.Contains(symbol)) {
                FileSeries fs = dailydb.Series[symbol];
                if (fs.Contains(bar.Date)) {
                    fs.Update(bar.Date, bar);
                } else {
                    fs.Add(bar);
                }
                fs.Flush();
            }
        }

        /// <summary>
        /// Renames bars first, then ticks. Each step merges into an existing target series the same
        /// way.
        /// </summary>
        public void RenameSymbol(string oldsymbol, string newsymbol) {
            RenameBars(oldsymbol, newsymbol);
            RenameTicks(oldsymbol, newsymbol);
        }

        /// <summary>
        /// Returns all daily bars sorted by DailyDateComparer. A zero open, high or low is replaced
        /// by the close.
        /// </summary>
        public List<Daily> LoadDailyBars(string symbol) {
            List<Daily> rets = new List<Daily>();
            if (!dailydb.Series.Contains(symbol)) {
                return rets;
            } else {
                ISeriesObject[] obs = dailydb.Series[symbol].GetArray();

                for (int i = 0; i < obs.Length; i++) {
                    Daily myd = (Daily)obs[i];
                    // Example: a stored bar with Close 5.2 and Open 0 comes back with Open 5.2.
                    // High and Low are handled the same way.
                    if (myd.Open == 0) myd.Open = myd.Close;
                    if (myd.High == 0) myd.High = myd.Close;
                    if (myd.Low == 0) myd.Low = myd.Close;
                    rets.Add(myd);
                }

                rets.Sort(new DailyDateComparer());
                return rets;
            }
        }

        /// <summary>
        /// Example: with the last bar at index 99 and noof 10, indices 89 to 99 are requested. When
        /// midx is not above noof, all bars are returned.
        /// </summary>
        public List<Daily> LoadDailyBars(string symbol, int noof) {
            List<Daily> rets = new List<Daily>();
            if (!dailydb.Series.Contains(symbol)) {
                return rets;
            } else {
                int midx = dailydb.Series[symbol].IndexOf(dailydb.Series[symbol].LastDateTime);

                ISeriesObject[] obs;
                if (midx > noof) {
                    obs = dailydb.Series[symbol].GetArray(midx - noof, midx);
                } else {
                    obs = dailydb.Series[symbol].GetArray();
                }

                for (int i = 0; i < obs.Length; i++) {
                    Daily myd = (Daily)obs[i];
                    if (myd.Open == 0) myd.Open = myd.Close;
                    if (myd.High == 0) myd.High = myd.Close;
                    if (myd.Low == 0) myd.Low = myd.Close;
                    rets.Add(myd);
                }
                rets.Sort(new DailyDateComparer());
                return rets;
            }
        }

        /// <summary>
        /// Returns null only when the symbol has no daily series. Otherwise it returns whatever the
        /// indexer gives for the date under SearchOption.Prev.
        /// </summary>
        public Daily GetDailyBar(string symbol, DateTime date) {
            if (!dailydb.Series.Contains(symbol)) {
                return null;
            } else {
                Daily retval = (Daily)dailydb.Series[symbol][date, Alvero.Trader.Data.SearchOption.Prev];
                return retval;
            }
        }

        /// <summary>
        /// Same zero fill as LoadDailyBars, but only for bars whose date is between start and end.
        /// </summary>
        public List<Daily> GetDailyBars(string symbol, DateTime start, DateTime end) {
            List<Daily> rets = new List<Daily>();
            if (!dailydb.Series.Contains(symbol)) {
                return rets;
            } else {
                ISeriesObject[] obs = dailydb.Series[symbol].GetArray(start, end);

                for (int i = 0; i < obs.Length; i++) {
                    Daily myd = (Daily)obs[i];
                    if (myd.Open == 0) myd.Open = myd.Close;
                    if (myd.High == 0) myd.High = myd.Close;
                    if (myd.Low == 0) myd.Low = myd.Close;
                    rets.Add(myd);
                }

                rets.Sort(new DailyDateComparer());
                return rets;
            }
        }

        /// <summary>
        /// For an unknown symbol this returns a new empty Daily rather than null, so callers cannot
        /// test for null.
        /// </summary>
        public Daily GetLatestDailyBar(string symbol) {
            // Dummy value
            Daily d = new Daily();

            if (!dailydb.Series.Contains(symbol)) {
                return d;
            } else {
                // The bar at LastDateTime and its index are found separately, and the index
                // locates the previous bar.
                ISeriesObject latest = dailydb.Series[symbol][dailydb.Series[symbol].LastDateTime];
                int idx = dailydb.Series[symbol].IndexOf(dailydb.Series[symbol].LastDateTime);
                // A series with one bar has no previous day; the bar's own close stands in.
                ISeriesObject prevday = idx > 0 ? dailydb.Series[symbol][idx - 1] : latest;

                Daily today = (Daily)latest;
                Daily prev = (Daily)prevday;

                // The close of the bar before the last is written onto the bar object read from
                // the series.
                today.PreviousDaysClose = prev.Close;

                return today;
            }
        }

        /// <summary>
        /// Each symbol's quote file is overwritten with a single record by FileMode.Create.
        /// </summary>
        public void SaveFullQuote(string symbol, FullQuote quote) {
            string filePath = QuotePath + symbol + ".qot";
            using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write)) {
                using (BinaryWriter w = new BinaryWriter(fs)) {
                    quote.Write(w);
                    w.Close();
                }
                fs.Close();
            }
        }

        /// <summary>
        /// Writes one ".qot" file per quote, named by the quote's instrument symbol.
        /// </summary>
        public void BulkSaveFullQuotes(List<FullQuote> quotes) {
            foreach (FullQuote quote in quotes) {
                SaveFullQuote(quote.Instrument.Symbol, quote);
            }
        }

        /// <summary>
        /// Writes all quotes, in list order, into one Quotes.data file, which replaces the previous
        /// file.
        /// </summary>
        public void BulkSaveFullQuotesBinary(List<FullQuote> quotes) {
            string filepath = QuotePath + "Quotes.data";
            using (FileStream fs = new FileStream(filepath, FileMode.Create, FileAccess.Write)) {
                using(BinaryWriter w = new BinaryWriter(fs)) {
                    foreach (FullQuote quote in quotes) {
                        quote.Write(w);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every file in the quote folder except Quotes.data. This includes the per-symbol
        /// ".qot" files SaveFullQuote writes.
        /// </summary>
        private void DeleteOldQuotes() {
            string[] files = Directory.GetFiles(QuotePath);
            foreach(string file in files) {
                // The comparison is an exact string match. It works because Directory.GetFiles
                // joins the folder path, which already ends in a backslash, with the file name.
                if (file != (QuotePath + "Quotes.data")) File.Delete(file);
            }
        }

        /// <summary>
        /// Removes the per-symbol quote files before reading Quotes.data. After this runs,
        /// LoadFullQuote finds no file and returns a blank quote.
        /// </summary>
        public Dictionary<string, FullQuote> LoadFullQuotes() {
            DeleteOldQuotes();

            Dictionary<string, FullQuote> quotes = new Dictionary<string, FullQuote>();

            // A missing or truncated Quotes.data is swallowed, and the quotes read before the
            // failure are returned.
            try {
                string filepath = QuotePath + "Quotes.data";
                using (FileStream fs = new FileStream(filepath, FileMode.Open, FileAccess.Read)) {
                    using (BinaryReader w = new BinaryReader(fs)) {
                        while (w.BaseStream.Position < w.BaseStream.Length) {
                            FullQuote quote = new FullQuote();
                            quote.Read(w);

                            // When a symbol repeats, the first record wins.
                            if (!quotes.ContainsKey(quote.Instrument.Symbol)) {
                                quotes.Add(quote.Instrument.Symbol, quote);
                            }
                        }
                    }
                }
            } catch {

            }

            return quotes;
        }

        /// <summary>
        /// Returns the last record in the symbol's file. When the file is missing or empty, it
        /// returns a blank quote that carries only the symbol.
        /// </summary>
        public FullQuote LoadFullQuote(string symbol) {
            string filePath = QuotePath + symbol + ".qot";

            FullQuote quote = new FullQuote();
            quote.Instrument.Symbol = symbol;

            if (!File.Exists(filePath)) {
                return quote;
            } else {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read)) {
                    using (BufferedStream bs = new BufferedStream(fs)) {
                        using (BinaryReader w = new BinaryReader(bs)) {
                            while (w.BaseStream.Position < w.BaseStream.Length) {
                                // Each pass replaces the quote, so only the final record read
                                // survives.
                                quote = new FullQuote();
                                quote.Read(w);
                            }
                            w.Close();
                        }
                        bs.Close();
                    }
                    fs.Close();
                }
                return quote;
            }
        }

        public void SaveSubscriptionList(SubscriptionList list) {
            string filePath = TickPath + "Subscriptions.slt";
            using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write)) {
                using (BinaryWriter w = new BinaryWriter(fs)) {
                    list.Write(w);
                    w.Close();
                }
                fs.Close();
            }
        }

        /// <summary>
        /// Returns an empty list when the file is missing. Otherwise Read is called repeatedly on
        /// the same list until the stream ends.
        /// </summary>
        public SubscriptionList LoadSubscriptionList() {
            string filePath = TickPath + "Subscriptions.slt";
            SubscriptionList list = new SubscriptionList();

            if (!File.Exists(filePath)) {
                return list;
            } else {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read)) {
                    using (BufferedStream bs = new BufferedStream(fs)) {
                        using (BinaryReader w = new BinaryReader(bs)) {
                            while (w.BaseStream.Position < w.BaseStream.Length) {
                                list.Read(w);
                            }
                            w.Close();
                        }
                        bs.Close();
                    }
                    fs.Close();
                }
                return list;
            }
        }

        /// <summary>
        /// Defragments the tick database, then the daily one. Each series' start and finish are
        /// logged by the handlers attached in Open.
        /// </summary>
        public void DefragmentDatabases() {
            tickdb.Defragment();
            dailydb.Defragment();
        }

        /// <summary>
        /// The compressed file is decompressed fully into memory before deserializing. Each
        /// symbol's list then replaces its tick series outright.
        /// </summary>
        public void DoHistoricalTickFileUpdateMany(string filename, DateTime updatedate) {
            TradeDailyUpdate trades = new TradeDailyUpdate();

            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            Xceed.Compression.CompressedStream comp = new CompressedStream(fs);

            MemoryStream tempstream = new MemoryStream();
            StreamCopy(comp, tempstream);

            fs.Close();

            tempstream.Position = 0;
            using (SerializationReader s = new SerializationReader(tempstream, false)) {
                trades.Read(s);
                s.Close();
            }

            foreach (TradeList retlist in trades.TodaysTrades) {
                DoHistoricalTickFileUpdateMany(retlist, updatedate);

                // Also do near contract lists
                if (BarTickManager.IsNearContract(retlist.Symbol)) {
                    retlist.Symbol = BarTickManager.GetNearSymbol(retlist.Symbol);
                    DoHistoricalTickFileUpdateMany(retlist, updatedate);
                }
            }
        }

        /// <summary>
        /// Loads one symbol's history update and merges it with DoHistoricalTickFileUpdate, then
        /// repeats for the near symbol when there is one.
        /// </summary>
        public void DoHistoricalTickFileUpdate(string filename) {
            TradeHistoryUpdate retlist = new TradeHistoryUpdate(); ;

            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            Xceed.Compression.CompressedStream comp = new CompressedStream(fs);
            
            MemoryStream tempstream = new MemoryStream();
            StreamCopy(comp, tempstream);

            fs.Close();

            tempstream.Position = 0;
            using (SerializationReader s = new SerializationReader(tempstream, false)) {
                retlist.Read(s);
                s.Close();
            }

            DoHistoricalTickFileUpdate(retlist);

            // Also do near contract lists
            if (BarTickManager.IsNearContract(retlist.Symbol)) {
                retlist.Symbol = BarTickManager.GetNearSymbol(retlist.Symbol);
                DoHistoricalTickFileUpdate(retlist);
            }
        }

        /// <summary>
        /// Keeps database trades newer than the update, drops the rest, and rebuilds the series
        /// from the update's lists plus those newer trades.
        /// </summary>
        public void DoHistoricalTickFileUpdate(TradeHistoryUpdate retlist) {
            if (tickdb.Series.Contains(retlist.Symbol)) {
                List<Trade> trades = LoadTradesFromDb(retlist.Symbol);

                // remove any dates that are updated (including current date files)
                searchdate = retlist.TradeList[0].Trades[retlist.TradeList[0].Trades.Count - 1].Time;

                // move to the end of that day
                searchdate = new DateTime(searchdate.Year, searchdate.Month, searchdate.Day, 23, 59, 59);
                int idx = trades.FindIndex(DateGreaterThan);

                if (idx != -1) {
                    // Database trades after the cutoff are copied out before the series is
                    // removed. They go back in as an extra list.
                    Trade[] remtrades = new Trade[trades.Count - idx];
                    trades.CopyTo(idx, remtrades, 0, trades.Count - idx);

                    TradeHistoryList tl = new TradeHistoryList();
                    foreach (Trade trade in remtrades) {
                        tl.Trades.Add(trade);
                    }

                    retlist.TradeList.Add(tl);
                }

                // The series is dropped here. The saves below then recreate it from the update's
                // lists.
                tickdb.Series.Remove(retlist.Symbol);
            }

            // Save trades
            foreach (TradeHistoryList tl in retlist.TradeList) {
                // Each list is saved through BulkSaveTradesNoFlush, so trades dated after today
                // are skipped.
                BulkSaveTradesNoFlush(retlist.Symbol, tl.Trades);
            }
        }

        /// <summary>
        /// Unlike DoHistoricalTickFileUpdate, nothing from the existing series is carried over. The
        /// series is dropped and rebuilt from this list alone.
        /// </summary>
        public void DoHistoricalTickFileUpdateMany(TradeList retlist, DateTime updatedate) {
            if (tickdb.Series.Contains(retlist.Symbol)) {
                tickdb.Series.Remove(retlist.Symbol);
            }

            // Save trades
            BulkSaveTradesNoFlush(retlist.Symbol, retlist.Trades);
        }

        public void TestHistoryUpdate(string symbol) {
            // Load all history file bars
            List<Daily> iblist = LoadDailyBars(symbol);

            // remove last 200 bars
            iblist.RemoveRange(iblist.Count - 200, 200);

            // See if we have them in the database
            if (dailydb.Series.Contains(symbol)) {

                // Move all bars after our last in iblist first
                List<Daily> currlist = LoadDailyBars(symbol);
                searchdate = iblist[iblist.Count - 1].Date;
                int idx = currlist.FindIndex(DateGreaterThan);

                if (idx != -1) {
                    Daily[] todaybars = new Daily[currlist.Count - idx];
                    currlist.CopyTo(idx, todaybars, 0, currlist.Count - idx);

                    foreach (Daily b in todaybars) {
                        iblist.Add(b);
                    }
                    iblist.Sort(new DailyDateComparer());
                }
            }
        }

        /// <summary>
        /// Saves each symbol's trades from a compressed daily update into the tick database, then
        /// deletes that day's raw trade files.
        /// </summary>
        public void DoDailyTickFileUpdate(DateTime updatedate, string filename) {
            TradeDailyUpdate trades = new TradeDailyUpdate();

            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            Xceed.Compression.CompressedStream comp = new CompressedStream(fs);

            MemoryStream tempstream = new MemoryStream();
            StreamCopy(comp, tempstream);

            fs.Close();

            tempstream.Position = 0;
            SerializationReader s = new SerializationReader(tempstream, false);

            trades.Read(s);
            s.Close();

            foreach (TradeList retlist in trades.TodaysTrades) {
                BulkSaveTrades(updatedate, retlist.Symbol, retlist.Trades);
            }

            // Now delete odd finish time files
            string[] files = Directory.GetFiles(TickFilePath, "*." + updatedate.ToString("yyyy-MM-dd"));

            foreach (string file in files) {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Like DoDailyTickFileUpdate, but only symbols found in nears are saved, under a near
        /// symbol.
        /// </summary>
        public void DoDailyTickFileUpdateNears(DateTime updatedate, string filename, NearContracts nears) {
            TradeDailyUpdate trades = new TradeDailyUpdate();

            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            Xceed.Compression.CompressedStream comp = new CompressedStream(fs);

            MemoryStream tempstream = new MemoryStream();
            StreamCopy(comp, tempstream);

            fs.Close();

            tempstream.Position = 0;
            SerializationReader s = new SerializationReader(tempstream, false);

            trades.Read(s);
            s.Close();

            foreach (TradeList retlist in trades.TodaysTrades) {
                if (nears.Contains(retlist.Symbol)) {
                    // The stored symbol is the contract's SectorCode with "-NEAR" appended.
                    // Example: sector code "S" gives "S-NEAR".
                    retlist.Symbol = nears[retlist.Symbol].SectorCode + "-NEAR";
                    BulkSaveTrades(updatedate, retlist.Symbol, retlist.Trades);
                }
            }

            // Now delete odd finish time files
            string[] files = Directory.GetFiles(TickFilePath, "*." + updatedate.ToString("yyyy-MM-dd"));

            foreach (string file in files) {
                File.Delete(file);
            }
        }

        /// <summary>
        /// The decompressed stream is a run of records: a symbol string, an Int32 count, then that
        /// many Daily records. Each record replaces its symbol's daily series.
        /// </summary>
        public void DoDailyHistoryFileUpdate(string filename, bool ut) {
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            Xceed.Compression.CompressedStream comp = new CompressedStream(fs);

            MemoryStream tempstream = new MemoryStream();
            StreamCopy(comp, tempstream);

            fs.Close();

            tempstream.Position = 0;
            using (BinaryReader s = new BinaryReader(tempstream)) {
                while (s.BaseStream.Position != s.BaseStream.Length) {
                    string symbol = s.ReadString();

                    int noof = s.ReadInt32();
                    List<Daily> bars = new List<Daily>();
                    for (int i = 0; i < noof; i++) {
                        Daily temp = new Daily();
                        temp.Read(s);

                        bars.Add(temp);
                    }

                    bars.Sort(new DailyDateComparer());

                    if (dailydb.Series.Contains(symbol)) {
                        List<Daily> iblist = LoadDailyBars(symbol);

                        // Bars in the database dated after the file's last bar are kept and
                        // appended. Example: if the file ends at day D, existing bars from D+1
                        // onward survive the series removal below.
                        searchdate = bars[bars.Count - 1].Date;
                        int idx = iblist.FindIndex(DateGreaterThan);

                        if (idx != -1) {
                            Daily[] todaybars = new Daily[iblist.Count - idx];
                            iblist.CopyTo(idx, todaybars, 0, iblist.Count - idx);

                            foreach (Daily b in todaybars) {
                                bars.Add(b);
                            }
                            bars.Sort(new DailyDateComparer());
                        }
                        dailydb.Series.Remove(symbol);
                    }

                    FileSeries fss = dailydb.Series.Add(symbol);
                    foreach (Daily b in bars) {
                        // With ut set, every bar is flattened so that open, high and low equal the
                        // close.
                        if (ut) {
                            b.Open = b.Close;
                            b.High = b.Close;
                            b.Low = b.Close;
                        }

                        fss.Add(b);
                    }

                    fss.Flush();
                }
                s.Close();
            }

            // The input file is deleted only after every record has been written and flushed.
            File.Delete(filename);
        }

        /// <summary>
        /// Rebuilds the series from the list. When dates repeat, the first bar with a given date is
        /// kept.
        /// </summary>
        public void SaveDailyListInBars(string symbol, List<Daily> list) {
            dailydb.Series.Remove(symbol);
            FileSeries fss = dailydb.Series.Add(symbol);
            foreach (Daily b in list) {
                if (!fss.Contains(b.Date))
                    fss.Add(b);
            }

            fss.Flush();
        }

        /// <summary>
        /// True for bars dated strictly after searchdate. With the list sorted ascending, FindIndex
        /// returns the first such bar.
        /// </summary>
        private bool DateGreaterThan(Daily dt) {
            if (dt.Date > searchdate) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// The Trade version compares the full DateTime, so a cutoff of 23:59:59 keeps only trades
        /// from later days.
        /// </summary>
        private bool DateGreaterThan(Trade dt) {
            if (dt.DateTime > searchdate) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Each bar is saved under its own Date through SaveDailyBar, which creates missing series.
        /// The input file is left on disk.
        /// </summary>
        public void DoDailyBarFileUpdate(DateTime updatedate, string filename) {
            BarDailyUpdate trades = new BarDailyUpdate();

            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            Xceed.Compression.CompressedStream comp = new CompressedStream(fs);

            MemoryStream tempstream = new MemoryStream();
            StreamCopy(comp, tempstream);

            fs.Close();

            tempstream.Position = 0;
            BinaryReader s = new BinaryReader(tempstream);

            trades.Read(s);
            s.Close();

            foreach (BarDaily daily in trades.TodaysBars) {
                SaveDailyBar(daily.Bar.Date, daily.Symbol, daily.Bar);
            }
        }

        /// <summary>
        /// Only symbols found in nears are saved, under SectorCode plus "-NEAR", as with the near
        /// tick update.
        /// </summary>
        public void DoDailyBarFileUpdateNears(string filename, NearContracts nears) {
            BarDailyUpdate trades = new BarDailyUpdate();

            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            Xceed.Compression.CompressedStream comp = new CompressedStream(fs);

            MemoryStream tempstream = new MemoryStream();
            StreamCopy(comp, tempstream);

            fs.Close();

            tempstream.Position = 0;
            BinaryReader s = new BinaryReader(tempstream);

            trades.Read(s);
            s.Close();

            foreach (BarDaily daily in trades.TodaysBars) {
                if (nears.Contains(daily.Symbol)) {
                    daily.Symbol = nears[daily.Symbol].SectorCode + "-NEAR";
                    SaveDailyBar(daily.Bar.Date, daily.Symbol, daily.Bar);
                }
            }
        }

        /// <summary>
        /// Like DoDailyBarFileUpdate, except every bar is flattened to its close and the input file
        /// is deleted afterwards.
        /// </summary>
        public void DoDailyUnitTrustFileUpdate(DateTime updatedate, string filename) {
            BarDailyUpdate trades = new BarDailyUpdate();

            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            Xceed.Compression.CompressedStream comp = new CompressedStream(fs);

            MemoryStream tempstream = new MemoryStream();
            StreamCopy(comp, tempstream);

            fs.Close();

            tempstream.Position = 0;
            BinaryReader s = new BinaryReader(tempstream);

            trades.Read(s);
            s.Close();

            foreach (BarDaily daily in trades.TodaysBars) {
                // Unit trusts only carry a closing price
                daily.Bar.Open = daily.Bar.Close;
                daily.Bar.High = daily.Bar.Close;
                daily.Bar.Low = daily.Bar.Close;

                SaveDailyBar(daily.Bar.Date, daily.Symbol, daily.Bar);
            }

            File.Delete(filename);
        }

        /// <summary>
        /// Copies in chunks until Read returns 0. The caller must reset the destination's Position
        /// before reading it back.
        /// </summary>
        private void StreamCopy(Stream sourceStream, Stream destStream) {
            try {
                int bytesRead;
                Byte[] buffer = new Byte[0x8000];		// Use 32 K buffer. Any larger is a waste.
                while ((bytesRead = sourceStream.Read(buffer, 0, buffer.Length)) > 0)
                    destStream.Write(buffer, 0, bytesRead);
            } finally {
            }
        }
        #endregion
    }
}

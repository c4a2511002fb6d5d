/*
 * Stores and loads market data as binary files under three folders beneath the settings path:
 * trades in the Tick folder, daily bars in the Daily folder and quotes in the Quote folder. Each
 * file is named from the symbol, and each record is written or read by the data object's own Write
 * or Read method through a BinaryWriter or BinaryReader. Some writers wrap the file in an Xceed
 * CompressedStream and others write raw bytes, so the loader used for a file must match the way it
 * was written. Loaders copy the whole file into a MemoryStream through StreamCopy, read records
 * until the end of the stream, and sort trades or bars by date. The two DoDaily update methods
 * unpack a compressed update file, merge its contents into the stored per-symbol files and then
 * delete the update file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NLog;
using Xceed.Compression;
using Alvero.Trader.Data;
using Alvero.Serialization.Fast;

namespace Alvero.Trader.Managers
{
    public class BarTickFastDataServer : IBarTickServer
    {
        /// <summary>
        /// Each folder path ends in a backslash, so a symbol and extension can be appended directly
        /// to form a file name.
        /// </summary>
        private string DailyPath;
        private string TickPath;
        private string QuotePath;
        public BarTickFastDataServer()
        {
            // The constructor sets all three folder paths, so every other method depends on it
            // having run before it builds a file name.
            DailyPath = Shared.PathSettings.SettingsPath + "\\Daily\\";
            TickPath = Shared.PathSettings.SettingsPath + "\\Tick\\";
            QuotePath = Shared.PathSettings.SettingsPath + "\\Quote\\";

            // The compression library's license key is set here, before any CompressedStream is
            // created by the save and load methods.
            Licenser.LicenseKey = "XCEED-LICENSE-KEY-PLACEHOLDER";

            // Missing folders are created up front so that later FileStream calls in Append or
            // Create mode do not fail for lack of a directory.
            if (!Directory.Exists(DailyPath))
            {
                Directory.CreateDirectory(DailyPath);
            }

            if (!Directory.Exists(TickPath))
            {
                Directory.CreateDirectory(TickPath);
            }

            if (!Directory.Exists(QuotePath))
            {
                Directory.CreateDirectory(QuotePath);
            }

        }

        /// <summary>
        /// Appends one uncompressed trade record to the symbol's .tck file and creates the file if
        /// it is absent; a file built this way must be read with the uncompressed loaders.
        /// </summary>
        public void SaveTrade(string symbol, Trade trade)
        {
            string filename = TickPath + symbol + ".tck";
            using (FileStream fs = new FileStream(filename, FileMode.Append, FileAccess.Write))
            {
                using (BinaryWriter Writer = new BinaryWriter(fs))
                {
                    trade.Write(Writer);

                    Writer.Close();
                }
                fs.Close();
            }
        }

        /// <summary>
        /// Only files matching *.tck are removed, so Subscriptions.slt, which shares the Tick
        /// folder, is kept.
        /// </summary>
        public void DeleteAllTickFiles()
        {
            string[] TickFiles = Directory.GetFiles(TickPath, "*.tck");
            foreach (var TickFile in TickFiles)
            {
                File.Delete(TickFile);
            }
        }

        public Dictionary<string, TradeList> LoadAllTradesUncompressed()
        {
            // Only files whose names end in today's stamp in yyyyMMdd form followed by .tck are
            // picked up, so files from other days and symbol files without a stamp are skipped.
            string[] TickFiles = Directory.GetFiles(TickPath, "*" + DateTime.Today.ToString("yyyyMMdd") + ".tck");
            Dictionary<string, TradeList> AllTrades = new Dictionary<string, TradeList>();
            foreach (string TickFile in TickFiles)
            {
                TradeList LoadedTrades = new TradeList();
                FileInfo fi = new FileInfo(TickFile);

                // The symbol is the file name with the stamp and extension removed; for example a
                // file named XYZ followed by today's stamp and .tck gives the symbol XYZ.
                LoadedTrades.Symbol = fi.Name.Replace(DateTime.Today.ToString("yyyyMMdd") + ".tck", "");
                LoadedTrades.Date = DateTime.Today;
                LoadedTrades.Trades = new List<Trade>();

                // DecimalPlaces is set to 1 only for symbols longer than three characters that do
                // not contain ALSI; for example ABCD gets 1, while ABC and any symbol containing
                // ALSI keep the TradeList default.
                if (LoadedTrades.Symbol.Length > 3)
                {
                    if (!LoadedTrades.Symbol.Contains("ALSI"))
                    {
                        LoadedTrades.DecimalPlaces = 1;
                    }
                }

                // The file is copied fully into memory and closed before parsing, so the read loop
                // works on the MemoryStream and its known Length.
                FileStream fileStream = new FileStream(TickFile, FileMode.Open, FileAccess.Read);
                MemoryStream ms = new MemoryStream();
                StreamCopy(fileStream, ms);
                fileStream.Close();
                // StreamCopy leaves the memory stream at its end, so the position must be reset to
                // 0 or the loop below would read nothing.
                ms.Position = 0;
                {
                    using (BinaryReader Reader = new BinaryReader(ms))
                    {
                        // Records are read back to back until the stream is exhausted; an empty
                        // file gives an empty trade list for that symbol.
                        while (Reader.BaseStream.Position < Reader.BaseStream.Length)
                        {
                            Trade trade = new Trade();
                            trade.Read(Reader);
                            LoadedTrades.Trades.Add(trade);
                        }

                        Reader.Close();
                    }
                }
                LoadedTrades.Trades.Sort(new TradeDateComparer());
                // Dictionary.Add throws if a symbol key is already present, so each stamped file
                // must give a distinct symbol.
                AllTrades.Add(LoadedTrades.Symbol, LoadedTrades);
            }
            return AllTrades;
        }

        /// <summary>
        /// Reads the symbol's .tck file as raw uncompressed records, matching files written by
        /// SaveTrade or BulkSaveTradesToday, and returns an empty list when the file does not
        /// exist.
        /// </summary>
        public List<Trade> LoadTradesUncompressed(string symbol)
        {
            string filename = TickPath + symbol + ".tck";
            List<Trade> loadedTrades = new List<Trade>();
            if (!File.Exists(filename))
            {
                return loadedTrades;
            }

            FileStream input = new FileStream(filename, FileMode.Open, FileAccess.Read);
            MemoryStream ms = new MemoryStream();
            StreamCopy(input, ms);
            input.Close();
            ms.Position = 0;

            {

                using (BinaryReader Reader = new BinaryReader(ms))
                {
                    while (Reader.BaseStream.Position < Reader.BaseStream.Length)
                    {
                        Trade trade = new Trade();
                        trade.Read(Reader);
                        loadedTrades.Add(trade);
                    }

                    Reader.Close();

                }
            }
            loadedTrades.Sort(new TradeDateComparer());
            return loadedTrades;
        }

        /// <summary>
        /// Reads the symbol's .tck file in the same way as LoadTradesUncompressed: raw records, an
        /// empty list for a missing file, and sorted by date.
        /// </summary>
        public List<Trade> LoadAllTradesUncompressed(string symbol)
        {
            string filename = TickPath + symbol + ".tck";
            List<Trade> loadedTrades = new List<Trade>();
            if (!File.Exists(filename))
            {
                return loadedTrades;
            }

            FileStream input = new FileStream(filename, FileMode.Open, FileAccess.Read);
            MemoryStream ms = new MemoryStream();
            StreamCopy(input, ms);
            input.Close();
            ms.Position = 0;

            {

                using (BinaryReader Reader = new BinaryReader(ms))
                {
                    while (Reader.BaseStream.Position < Reader.BaseStream.Length)
                    {
                        Trade trade = new Trade();
                        trade.Read(Reader);
                        loadedTrades.Add(trade);
                    }

                    Reader.Close();

                }
            }
            loadedTrades.Sort(new TradeDateComparer());
            return loadedTrades;
        }

        /// <summary>
        /// Reads a .tck file written through a CompressedStream, as BulkSaveTrades and
        /// BulkAppendTrades produce, and returns an empty list when the file does not exist.
        /// </summary>
        public List<Trade> LoadTradesCompressed(string symbol)
        {
            string filename = TickPath + symbol + ".tck";
            List<Trade> loadedTrades = new List<Trade>();
            if (!File.Exists(filename))
            {
                return loadedTrades;
            }

            // This is the stream thats need decompressing
            FileStream input = new FileStream(filename, FileMode.Open, FileAccess.Read);
            MemoryStream ms = new MemoryStream();
            // The CompressedStream decompresses while StreamCopy reads from it, so the memory
            // stream holds the plain records that the BinaryReader then parses.
            CompressedStream compstream = new CompressedStream(input);
            StreamCopy(compstream, ms);
            input.Close();
            ms.Position = 0;

            {

                using (BinaryReader Reader = new BinaryReader(ms))
                {
                    while (Reader.BaseStream.Position < Reader.BaseStream.Length)
                    {
                        Trade trade = new Trade();
                        trade.Read(Reader);
                        loadedTrades.Add(trade);
                    }

                    Reader.Close();

                }
            }
            loadedTrades.Sort(new TradeDateComparer());
            return loadedTrades;
        }

        /// <summary>
        /// Returns only the last records of the compressed tick file by seeking back a fixed byte
        /// count from the end of the decompressed data.
        /// </summary>
        public List<Trade> LoadTrades(string symbol, int noof)
        {
            string filename = TickPath + symbol + ".tck";
            List<Trade> loadedTrades = new List<Trade>();
            if (!File.Exists(filename))
            {
                return loadedTrades;
            }

            // This is the stream thats need decompressing
            FileStream input = new FileStream(filename, FileMode.Open, FileAccess.Read);
            CompressedStream compstream = new CompressedStream(input);

            MemoryStream ms = new MemoryStream();
            StreamCopy(compstream, ms);
            input.Close();

            // Each trade record is treated as 20 bytes; for example noof 3 gives 60 bytes, and
            // with 1000 decompressed bytes reading starts at offset 940.
            long noofmem = noof * 20;

            // When the request is larger than the data, reading starts at 0 and the whole file is
            // returned.
            if (noofmem <= ms.Length)
            {
                ms.Position = ms.Length - noofmem;
            }
            else { ms.Position = 0; }


            {

                using (BinaryReader Reader = new BinaryReader(ms))
                {
                    while (Reader.BaseStream.Position < Reader.BaseStream.Length)
                    {
                        Trade trade = new Trade();
                        trade.Read(Reader);
                        loadedTrades.Add(trade);
                    }

                    Reader.Close();

                }
            }
            loadedTrades.Sort(new TradeDateComparer());
            return loadedTrades;
        }


        /// <summary>
        /// Rewrites the symbol's tick file from scratch as one compressed block; FileMode.Create
        /// truncates any existing file, and the caller's list is sorted in place.
        /// </summary>
        public void BulkSaveTrades(string symbol, List<Trade> trades)
        {
            string filename = TickPath + symbol + ".tck";
            trades.Sort(new TradeDateComparer());
            {
                using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    using (BufferedStream bufferedStream = new BufferedStream(fs))
                    {
                        using (CompressedStream compstream = new CompressedStream(bufferedStream))
                        {
                            using (BinaryWriter Writer = new BinaryWriter(compstream))
                            {
                                foreach (Trade trade in trades)
                                {
                                    trade.Write(Writer);
                                }
                                // The writer is closed before the compressed, buffered and file
                                // streams so that compressed data is flushed down through each
                                // layer in order before the file is released.
                                Writer.Close();
                            }
                            compstream.Close();
                        }
                        bufferedStream.Close();
                    }
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Writes the same .tck file name as BulkSaveTrades but without compression, so the result
        /// must be read with the uncompressed loaders and not with LoadTradesCompressed or
        /// LoadTrades.
        /// </summary>
        public void BulkSaveTradesToday(string symbol, List<Trade> trades)
        {
            string filename = TickPath + symbol + ".tck";
            trades.Sort(new TradeDateComparer());
            {
                using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    using (BufferedStream bufferedStream = new BufferedStream(fs))
                    {
                        using (BinaryWriter Writer = new BinaryWriter(bufferedStream))
                        {
                            foreach (Trade trade in trades)
                            {
                                trade.Write(Writer);
                            }
                            Writer.Close();
                        }
                        bufferedStream.Close();
                    }
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Appends a single bar to the symbol's .bar file; each call wraps only that bar in its own
        /// new CompressedStream.
        /// </summary>
        public void SaveDailyBar(string symbol, Daily bar)
        {
            string filename = DailyPath + symbol + ".bar";
            using (FileStream fs = new FileStream(filename, FileMode.Append, FileAccess.Write, FileShare.None))
            {
                using (CompressedStream compstream = new CompressedStream(fs))
                {
                    using (BinaryWriter Writer = new BinaryWriter(compstream))
                    {
                        bar.Write(Writer);
                        Writer.Close();
                    }
                    compstream.Close();
                }
                fs.Close();
            }
        }

        /// <summary>
        /// Replaces the symbol's .bar file with all given bars in one compressed block; unlike the
        /// trade savers it does not sort, so bars are written in the order given.
        /// </summary>
        public void BulkSaveDailyBars(string symbol, List<Daily> bars)
        {
            string filename = DailyPath + symbol + ".bar";
            {
                using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
                {
                    using (BufferedStream bufferedStream = new BufferedStream(fs))
                    {
                        using (CompressedStream compstream = new CompressedStream(bufferedStream))
                        {
                            using (BinaryWriter Writer = new BinaryWriter(compstream))
                            {
                                foreach (Daily daily in bars)
                                {
                                    daily.Write(Writer);
                                }
                                Writer.Close();
                            }
                            compstream.Close();
                        }
                        bufferedStream.Close();
                    }
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Decompresses the whole bar file into memory, reads every Daily record, and sorts the
        /// result by date; a missing file gives an empty list.
        /// </summary>
        public List<Daily> LoadDailyBars(string symbol)
        {
            string filename = DailyPath + symbol + ".bar";
            List<Daily> loadedBars = new List<Daily>();
            if (!File.Exists(filename))
            {
                return loadedBars;
            }
            {   // This is the stream thats need decompressing
                FileStream input = new FileStream(filename, FileMode.Open, FileAccess.Read);
                CompressedStream compstream = new CompressedStream(input);
                MemoryStream ms = new MemoryStream();
                StreamCopy(compstream, ms);
                input.Close();

                ms.Position = 0;
                {

                    using (BinaryReader Reader = new BinaryReader(ms))
                    {
                        while (Reader.BaseStream.Position < Reader.BaseStream.Length)
                        {
                            Daily daily = new Daily();
                            daily.Read(Reader);
                            loadedBars.Add(daily);
                        }

                        Reader.Close();
                    }
                }
            }
            loadedBars.Sort(new DailyDateComparer());
            return loadedBars;
        }

        public List<Daily> LoadDailyBars(string symbol, int noof)
        {
            string filename = DailyPath + symbol + ".bar";
            List<Daily> loadedBars = new List<Daily>();
            if (!File.Exists(filename))
            {
                return loadedBars;
            }
            {   // This is the stream thats need decompressing
                FileStream input = new FileStream(filename, FileMode.Open, FileAccess.Read);
                CompressedStream compstream = new CompressedStream(input);
                MemoryStream ms = new MemoryStream();
                StreamCopy(compstream, ms);
                input.Close();

                // Each bar record is treated as 84 bytes and Math.Max keeps the start at 0 or
                // later; for example noof 2 with 500 decompressed bytes starts at offset 332,
                // while noof 10 starts at 0.
                ms.Position = Math.Max(0, ms.Length - noof * 84);

                {

                    using (BinaryReader Reader = new BinaryReader(ms))
                    {
                        while (Reader.BaseStream.Position < Reader.BaseStream.Length)
                        {
                            Daily daily = new Daily();
                            daily.Read(Reader);
                            loadedBars.Add(daily);
                        }

                        Reader.Close();
                    }
                }
            }
            loadedBars.Sort(new DailyDateComparer());
            return loadedBars;
        }

        /// <summary>
        /// Deletes the symbol's tod.tck file, then appends the sorted trades as a new compressed
        /// block at the end of the symbol's .tck file.
        /// </summary>
        public void BulkAppendTrades(string symbol, List<Trade> trades)
        {
            string filename = TickPath + symbol + "tod.tck";
            if (File.Exists(filename))
            {
                File.Delete(filename);
            }

            string filename2 = TickPath + symbol + ".tck";
            trades.Sort(new TradeDateComparer());
            {
                // FileMode.Append creates the file when it is absent and otherwise places the new
                // compressed block after the existing bytes.
                using (FileStream fs = new FileStream(filename2, FileMode.Append, FileAccess.Write, FileShare.None))
                {
                    using (BufferedStream bufferedStream = new BufferedStream(fs))
                    {
                        using (CompressedStream compstream = new CompressedStream(bufferedStream))
                        {
                            using (BinaryWriter Writer = new BinaryWriter(compstream))
                            {
                                foreach (Trade trade in trades)
                                {
                                    trade.Write(Writer);
                                }
                                Writer.Close();
                            }
                            compstream.Close();
                        }
                        bufferedStream.Close();
                    }
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Appends the bars as a new compressed block at the end of the symbol's .bar file without
        /// sorting them.
        /// </summary>
        public void BulkAppendDailyBars(string symbol, List<Daily> bars)
        {
            string filename = DailyPath + symbol + ".bar";
            {
                using (FileStream fs = new FileStream(filename, FileMode.Append, FileAccess.Write, FileShare.None))
                {
                    using (BufferedStream bufferedStream = new BufferedStream(fs))
                    {
                        using (CompressedStream compstream = new CompressedStream(bufferedStream))
                        {
                            using (BinaryWriter Writer = new BinaryWriter(compstream))
                            {
                                foreach (Daily daily in bars)
                                {
                                    daily.Write(Writer);
                                }
                                Writer.Close();
                            }
                            compstream.Close();
                        }
                        bufferedStream.Close();
                    }
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Each symbol keeps one .qot file holding a single quote; FileMode.Create overwrites any
        /// earlier quote for that symbol.
        /// </summary>
        public void SaveFullQuote(string symbol, FullQuote quote)
        {
            string filename = QuotePath + symbol + ".qot";
            using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                using (BinaryWriter Writer = new BinaryWriter(fs))
                {
                    quote.Write(Writer);

                    Writer.Close();
                }
                fs.Close();
            }
        }


        /// <summary>
        /// The quote's own instrument symbol names the file, so two quotes with the same symbol
        /// leave only the later one on disk.
        /// </summary>
        public void BulkSaveFullQuotes(List<FullQuote> quotes)
        {
            foreach (var fullQuote in quotes)
            {
                SaveFullQuote(fullQuote.Instrument.Symbol, fullQuote);
            }
        }

        /// <summary>
        /// Writes every quote back to back into Quotes.data in the Quote folder, replacing that
        /// file; LoadFullQuotes reads this file along with the per-symbol .qot files.
        /// </summary>
        public void BulkSaveFullQuotesBinary(List<FullQuote> quotes)
        {
            string filename = QuotePath + "Quotes.data";
            {
                using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
                {
                    using (BinaryWriter Writer = new BinaryWriter(fs))
                    {
                        foreach (FullQuote quote in quotes)
                        {
                            quote.Write(Writer);
                        }
                        Writer.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Reads every file in the Quote folder, whatever its extension, and parses each as a
        /// sequence of quotes.
        /// </summary>
        public Dictionary<string, FullQuote> LoadFullQuotes()
        {
            Dictionary<string, FullQuote> Quotes = new Dictionary<string, FullQuote>();
            string[] Files = Directory.GetFiles(QuotePath);
            foreach (var file in Files)
            {
                using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                {

                    using (BufferedStream bufferedStream = new BufferedStream(fs))
                    {
                        using (BinaryReader Reader = new BinaryReader(bufferedStream))
                        {
                            while (Reader.BaseStream.Position < Reader.BaseStream.Length)
                            {
                                FullQuote quote = new FullQuote();
                                quote.Read(Reader);
                                // Only the first quote seen for a symbol is kept; which one wins
                                // depends on the order Directory.GetFiles returns the files in and
                                // on record order inside each file.
                                if (!Quotes.ContainsKey(quote.Instrument.Symbol))
                                    Quotes.Add(quote.Instrument.Symbol, quote);
                            }
                            Reader.Close();
                        }
                        bufferedStream.Close();
                    }
                    fs.Close();
                }
            }
            return Quotes;
        }

        /// <summary>
        /// The default result carries only the requested symbol, and it is returned unchanged when
        /// the .qot file is missing or empty.
        /// </summary>
        public FullQuote LoadFullQuote(string symbol)
        {
            string filename = QuotePath + symbol + ".qot";
            FullQuote quote = new FullQuote();
            quote.Instrument.Symbol = symbol;
            if (!File.Exists(filename))
            {
                return quote;
            }
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {

                using (BufferedStream bufferedStream = new BufferedStream(fs))
                {
                    using (BinaryReader Reader = new BinaryReader(bufferedStream))
                    {
                        // Each record replaces the previous one, so when the file holds several
                        // quotes the last one read is returned.
                        while (Reader.BaseStream.Position < Reader.BaseStream.Length)
                        {
                            quote = new FullQuote();
                            quote.Read(Reader);
                        }
                        Reader.Close();
                    }
                    bufferedStream.Close();
                }
                fs.Close();
            }
            return quote;
        }

        /// <summary>
        /// The subscription list is stored in the Tick folder and replaced on each save; its .slt
        /// extension keeps it out of DeleteAllTickFiles and the trade loaders.
        /// </summary>
        public void SaveSubscriptionList(SubscriptionList list)
        {
            string filename = TickPath + "Subscriptions.slt";
            using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                using (BinaryWriter Writer = new BinaryWriter(fs))
                {
                    list.Write(Writer);

                    Writer.Close();
                }
                fs.Close();
            }
        }


        public SubscriptionList LoadSubscriptionList()
        {
            string filename = TickPath + "Subscriptions.slt";
            SubscriptionList list = new SubscriptionList();
            if (!File.Exists(filename))
            {
                return list;
            }
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                using (BufferedStream bufferedStream = new BufferedStream(fs))
                {
                    using (BinaryReader Reader = new BinaryReader(bufferedStream))
                    {
                        // The same list object reads repeatedly until the stream ends, so any
                        // records after the first are read into that one list.
                        while (Reader.BaseStream.Position < Reader.BaseStream.Length)
                        {
                            list.Read(Reader);
                        }
                        Reader.Close();
                    }
                    bufferedStream.Close();
                }
                fs.Close();
            }
            return list;
        }

        /// <summary>
        /// Resolves both paths to absolute form and checks a case-insensitive prefix, so a symbol
        /// such as one containing ..\ that would point outside the folder fails the check.
        /// </summary>
        private static bool IsInFolder(string folder, string path)
        {
            string fullFolder = Path.GetFullPath(folder);
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Copies the source to the destination in 32 KB chunks until Read returns 0; it neither
        /// rewinds nor closes either stream, so callers must reset the destination's position
        /// before reading it.
        /// </summary>
        private void StreamCopy(Stream sourceStream, Stream destStream)
        {
            try
            {
                int count;
                // Read chunks of 32KB from the source stream
                byte[] buffer = new byte[32768];
                while ((count = sourceStream.Read(buffer, 0, buffer.Length)) > 0)
                    destStream.Write(buffer, 0, count);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Applies a compressed tick update file: each symbol's trades are merged into its
        /// compressed .tck file, and the update file is deleted only after every symbol has been
        /// handled.
        /// </summary>
        public void DoDailyTickFileUpdate(string filename)
        {
            TradeDailyUpdate Update = new TradeDailyUpdate();

            FileStream input = new FileStream(filename, FileMode.Open, FileAccess.Read);
            CompressedStream compstream = new CompressedStream(input);
            MemoryStream ms = new MemoryStream();
            StreamCopy(compstream, ms);
            input.Close();
            ms.Position = 0;

            // The update is read with a SerializationReader, so the file must have been written in
            // that serializer's format and not with a plain BinaryWriter.
            using (SerializationReader sr = new SerializationReader(ms, false))
            {
                Update.Read(sr);
                sr.Close();
            }

            foreach (TradeList TodaysTrade in Update.TodaysTrades)
            {
                string filename2 = TickPath + TodaysTrade.Symbol + "tod.tck";
                // A symbol is skipped when either its tod.tck path or its .tck path would fall
                // outside the Tick folder, so no file elsewhere is deleted or written.
                if (!IsInFolder(TickPath, filename2) || !IsInFolder(TickPath, TickPath + TodaysTrade.Symbol + ".tck"))
                {
                    continue;
                }
                if (File.Exists(filename2))
                {
                    File.Delete(filename2);
                }

                // The existing file is read with LoadTradesCompressed, so the symbol's .tck file
                // must be compressed for the merge to read it.
                List<Trade> loadedTrades = LoadTradesCompressed(TodaysTrade.Symbol);
                foreach (var trade in TodaysTrade.Trades)
                {
                    loadedTrades.Add(trade);
                }
                // After the new trades are added the list is sorted by date and BulkSaveTrades
                // rewrites the whole file; BulkSaveTrades sorts again before writing.
                loadedTrades.Sort(new TradeDateComparer());
                BulkSaveTrades(TodaysTrade.Symbol, loadedTrades);
            }

            // If any earlier step throws, this delete is not reached and the update file stays in
            // place.
            File.Delete(filename);
        }

        /// <summary>
        /// Applies a compressed bar update file: for each entry, loads the symbol's bars, adds the
        /// new bar, sorts by date and rewrites the compressed .bar file.
        /// </summary>
        public void DoDailyBarFileUpdate(string filename)
        {
            BarDailyUpdate Update = new BarDailyUpdate();

            FileStream input = new FileStream(filename, FileMode.Open, FileAccess.Read);
            CompressedStream compstream = new CompressedStream(input);
            MemoryStream ms = new MemoryStream();
            StreamCopy(compstream, ms);
            input.Close();
            ms.Position = 0;

            {
                // Unlike the tick update, this file is read with a plain BinaryReader, so it must
                // have been written with a matching BinaryWriter format.
                using (BinaryReader Reader = new BinaryReader(ms))
                {
                    Update.Read(Reader);

                    Reader.Close();
                }
            }
            foreach (BarDaily todaysBar in Update.TodaysBars)
            {
                // A symbol whose .bar path would fall outside the Daily folder is skipped without
                // touching any file.
                if (!IsInFolder(DailyPath, DailyPath + todaysBar.Symbol + ".bar"))
                {
                    continue;
                }
                // A symbol with no bar file yet starts from an empty list, so its new file holds
                // just the one bar from the update.
                List<Daily> loadedBars = LoadDailyBars(todaysBar.Symbol);
                loadedBars.Add(todaysBar.Bar);
                loadedBars.Sort(new DailyDateComparer());
                BulkSaveDailyBars(todaysBar.Symbol, loadedBars);

            }

            File.Delete(filename);
        }

    }
}

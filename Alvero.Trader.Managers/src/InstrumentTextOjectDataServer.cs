/*
 * Reads an instrument list from a pipe-delimited text file beside the executable and turns it into
 * in-memory lookups. Open marks the data old when the file is missing or was created before 08:00
 * today. It then has LoadTextFile read every trimmed line into instFileLines and LoadData parse
 * those lines. Each parsed line yields an Instrument keyed by symbol and a Sector keyed by sector
 * code, and the symbol also goes to an autocomplete collection and a quick-search list. Open must
 * run before the public collections or dictionaries are read.
 */
using System;
using System.Collections.Generic;

using Alvero.Trader.Data;
using System.IO;
using System.Windows.Forms;


namespace Alvero.Trader.Managers
{
    public class InstrumentTextOjectDataServer 
    {
        #region private members
        /// <summary>
        /// Instruments.dat in the application's startup folder; Open and LoadData both test this
        /// same path.
        /// </summary>
        string dbFullPathName = System.Windows.Forms.Application.StartupPath + "\\" + "Instruments.dat";
        /// <summary>
        /// Starts false and only Open ever sets it, always to true, so once flagged it stays
        /// flagged for this object's lifetime.
        /// </summary>
        private bool isInstrumentOld = false;
        #endregion

        #region public instance methods
        public InstrumentTextOjectDataServer()
        {

        }
        #endregion

        #region public instance properties
        public bool IsInstrumentOld
        {
            get { return isInstrumentOld; }
        }

        #endregion

        #region private methods
        /// <summary>
        /// Replaces instFileLines with a fresh list of every line, trimmed at both ends, empty ones
        /// included. FileShare.Read lets other readers share the file, but opening throws if
        /// another process holds it open for writing, and neither this method nor Open catches
        /// that.
        /// </summary>
        private void LoadTextFile(string filename)
        {
            string line;
            instFileLines = new List<string>();
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (StreamReader file = new StreamReader(fs))
                {

                    while ((line = file.ReadLine()) != null)
                    {
                        instFileLines.Add(line.Trim());

                    }
                }

            }


        }
        #endregion
        #region IInstrumentDataServer Members
        /// <summary>
        /// Null until LoadData runs, so it stays null when Open finds no file; after a load it
        /// holds one entry per distinct symbol, in file order.
        /// </summary>
        public AutoCompleteStringCollection instrumentAutoCompletCollection;
        /// <summary>
        /// Follows the same null-until-loaded rule; each entry carries the symbol, sector name and
        /// instrument name.
        /// </summary>
        public List<InstrumentQuickSearchObject> instSearchListFromText;
        List<string> instFileLines;
        /// <summary>
        /// Keyed by symbol, and the first line for a symbol wins; this and secDic are created with
        /// the object and never cleared.
        /// </summary>
        Dictionary<string, Instrument> insDic = new Dictionary<string, Instrument>();
        /// <summary>
        /// Keyed by sector code; a code's first occurrence in the file fixes its name and
        /// description.
        /// </summary>
        Dictionary<string, Sector> secDic = new Dictionary<string, Sector>();
        /// <summary>
        /// The age test compares the file's creation time with 08:00 today: a file created at 07:30
        /// today or any time yesterday marks the data old, one created at 09:00 today does not.
        /// </summary>
        public void Open()
        {
            if (File.Exists((dbFullPathName)))
            {
                FileInfo fi = new FileInfo(dbFullPathName);
                DateTime dd = fi.CreationTime;
                if (dd < DateTime.Today.AddHours(8))
                {
                    isInstrumentOld = true;
                }
                this.LoadTextFile(dbFullPathName);
                LoadData();
            }
            else
            {
                isInstrumentOld = true;
            }
        }
        /// <summary>
        /// Expects nine pipe-separated fields per line: symbol, name, sector name, exchange, asset
        /// class, sector code, asset subclass, decimal places, expiry date; extra fields are
        /// ignored. The public collections are rebuilt on each call but insDic is not, so symbols
        /// loaded by an earlier call are skipped and do not reach the new collections.
        /// </summary>
        private void LoadData()
        {
            if (File.Exists(dbFullPathName))
            {




                char[] delimiterChars = { '|' };
                instrumentAutoCompletCollection = new AutoCompleteStringCollection();
                instSearchListFromText = new List<InstrumentQuickSearchObject>();
                for (int i = 0; i < instFileLines.Count; i++)
                {
                    var line = instFileLines[i];

                    // Blank lines are skipped; lines are already trimmed, so spaces alone
                    // count as blank.
                    // Any bad line (too few fields, a non-numeric decimal count, an unparsable date)
                    // throws and is skipped; the lines after it still load.
                    if (line != "")
                    {
                        try
                        {

                            string[] words = line.Split(delimiterChars);

                            // Every field is parsed before anything is added, so a line that
                            // throws leaves no partial instrument or sector behind.
                            Instrument instrumentRecord = new Instrument();
                            Sector sectorRecord = new Sector();

                            instrumentRecord.Symbol = words[0] as string;
                            instrumentRecord.Name = words[1] as string;
                            instrumentRecord.CompanyName = instrumentRecord.Name;
                            sectorRecord.Name = words[2] as string;
                            sectorRecord.Description = words[2] as string;
                       
                            instrumentRecord.Exchange = GetExchange ( words[3] as string);
                            instrumentRecord.AssetClass = GetAssetClass (words[4] as string);
                            instrumentRecord.SectorCode = words[5] as string;
                            sectorRecord.Code = words[5] as string;
                            instrumentRecord.AssetSubClass = GetAssetSubClass (words[6] as string);
                            // Convert.ToByte also throws outside 0 to 255, for example on "300",
                            // so such a line is dropped; the date is parsed by the current
                            // culture's rules.
                            instrumentRecord.DecimalPlaces = Convert.ToByte (words[7]);
                            instrumentRecord.ExpiryDate = Convert.ToDateTime(words[8]);
                            instrumentRecord.Sector = sectorRecord;
                            // A repeated symbol keeps the earlier instrument, but the later line
                            // still adds its sector if that code is new.
                            if (!insDic.ContainsKey(instrumentRecord.Symbol))
                            {
                                insDic.Add(instrumentRecord.Symbol, instrumentRecord);
                                instrumentAutoCompletCollection.Add(instrumentRecord.Symbol);
                                InstrumentQuickSearchObject iqso = new InstrumentQuickSearchObject();
                                iqso.Symbol = instrumentRecord.Symbol;
                                iqso.Sector = instrumentRecord.Sector.Name;
                                iqso.Name = instrumentRecord.Name;
                                instSearchListFromText.Add(iqso);

                            }
                            if (!secDic.ContainsKey(sectorRecord.Code))
                                secDic.Add(sectorRecord.Code, sectorRecord);


                        }
                        catch
                        {
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Matches exactly and case-sensitively; a null, unknown or differently cased name such as
        /// "almelio" becomes Exchange.Other.
        /// </summary>
        private Exchange GetExchange(string exchange)
        {

            switch (exchange)
            {
                case "Other":
                    return Exchange.Other;
                case "SyvirixAgricultural":
                    return Exchange.SyvirixAgricultural;
                case "SyvirixEquityDerivatives":
                    return Exchange.SyvirixEquityDerivatives;
                case "ALMELIO":
                    return Exchange.ALMELIO;
                case "GardeVexCurrencies":
                    return Exchange.GardeVexCurrencies;
                case "RSAUnitTrusts":
                    return Exchange.RSAUnitTrusts;
                case "International":
                    return Exchange.International;
                case "JSESSF":
                    return Exchange.JSESSF;
                default:
                    return Exchange.Other;
            }
        }
        /// <summary>
        /// The futures spread, split and delta option names have no AssetClass of their own here
        /// and, like any null or unknown text, map to None.
        /// </summary>
        private AssetClass GetAssetClass(string assetclass)
        {

            switch (assetclass)
            {
                case "None":
                   return AssetClass.None;
                case "Bond":
                    return AssetClass.Bond;
                case "Forex":
                    return AssetClass.Forex;
                case "Future":
                    return AssetClass.Future;
                case "FuturesOption":
                    return AssetClass.FuturesOption;
                case "Index":
                    return AssetClass.Index;
                case "Option":
                    return AssetClass.Option;
                case "Stock":
                    return AssetClass.Stock;
                case "Warrant":
                    return AssetClass.Warrant;
                case "UnitTrust":
                    return AssetClass.UnitTrust;
                case "FuturesSpread":
                    return AssetClass.None;
                case "FuturesSplit":
                    return  AssetClass.None;
                case "FuturesDeltaOption":
                    return AssetClass.None;               
                default:
                    return AssetClass.None;
            }
        }
        /// <summary>
        /// Same exact-match rule; anything unlisted or null becomes AssetSubClass.None.
        /// </summary>
        private AssetSubClass GetAssetSubClass(string assetsubclass)
        {

             switch (assetsubclass)
            {
                case "None":
                    return AssetSubClass.None;
                   
                case "Stock":
                    return AssetSubClass.Stock;
                case "Index":
                    return AssetSubClass.Index;
                case "Bond":
                    return AssetSubClass.Bond;
                case "Agricultural":
                    return AssetSubClass.Agricultural;
                case "CanDo":
                    return AssetSubClass.CanDo;
                case "Dividend":
                    return AssetSubClass.Dividend;
                case "Commodity":
                    return AssetSubClass.Commodity;
                case "Currency":
                    return AssetSubClass.Currency;
                default:
                    return AssetSubClass.None;
            }
        }
     
        public void Open(string database)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Close()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Defragment()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void AddInstrument(Instrument instrument)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void UpdateInstrument(Instrument instrument)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void RemoveInstrument(Instrument instrument)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public List<Instrument> LoadInstruments()
        {
            List<Instrument> allInstruments = new List<Instrument>();

            return allInstruments;
        }
        /// <summary>
        /// Returns the live dictionary filled by LoadData, not a copy, so a caller's changes show
        /// up in this server too.
        /// </summary>
        public Dictionary<string, Instrument> LoadInstrumentsDic()
        {
            return insDic;
        }

        public List<Instrument> LoadInstruments(Exchange exchange)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public List<Instrument> LoadInstruments(string sectorCode)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void AddSector(Alvero.Trader.Data.Sector sector)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void UpdateSector(Alvero.Trader.Data.Sector sector)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void RemoveSector(Alvero.Trader.Data.Sector sector)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public List<Alvero.Trader.Data.Sector> LoadSectors()
        {
            List<Alvero.Trader.Data.Sector> allSectors = new List<Sector>();

            return allSectors;
        }

        /// <summary>
        /// Likewise returns the live sector dictionary keyed by sector code.
        /// </summary>
        public Dictionary<string, Sector> LoadSectorsDic()
        {
            return secDic;
        }
        public List<Alvero.Trader.Data.Sector> LoadSectors(Sector parentSector)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
    }
}

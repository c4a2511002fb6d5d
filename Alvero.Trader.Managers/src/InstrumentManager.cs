/*
 * Keeps a process-wide, in-memory catalogue of instruments keyed by symbol and sectors keyed by
 * code. It is filled from an object store or, in the LivePricesMobileServer flavour, from a text
 * store, and Init or Open must run first because the static dictionaries stay null until then.
 * Providers registered through AddProvider push definitions that are merged under a shared lock,
 * and new ones are persisted with the sector chain built by AddInstrument. Compressed action files
 * are applied by DoInstrumentAction to rename, add, delist or re-sector instruments in both the
 * store and the dictionaries. GetInstrumentData serialises the whole catalogue into a compressed
 * byte array.
 */
using Alvero.Trader.Data;
using Alvero.Trader.Data.Common;
using Alvero.Providers;
using System.IO;
using System.Collections.Generic;
using NLog;
using System.Windows.Forms;
using System;
using Xceed.Compression;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Alvero.Trader.Shared;
using SearchOption = System.IO.SearchOption;

namespace Alvero.Trader.Managers
{
	/// <summary>
	/// Every member is static, so one catalogue and one store connection are shared by the whole
	/// process.
	/// </summary>
	public class InstrumentManager
	{
		/// <summary>
		/// Assigned only in Init, so Defragment and the definition handlers need Init to have run
		/// before they log.
		/// </summary>
		private static Logger log;
		/// <summary>
		/// Object store used outside the mobile flavour; in that flavour it stays null, so store
		/// writes elsewhere are guarded by a flavour check.
		/// </summary>
		private static InstrumentObjectDataServer db;
		/// <summary>
		/// Text store opened only in the LivePricesMobileServer flavour; IsInstrumentsTxtFileOld
		/// reports false while it is null.
		/// </summary>
		private static InstrumentTextOjectDataServer dbText;

		/// <summary>
		/// Keyed by provider Id; AddProvider ignores a second provider with an Id already present.
		/// </summary>
		private static Dictionary<byte, IInstrumentProvider> providers;
		
		// events
		public static event EventHandler<InstrumentDefinitionEventArgs> OtherInstrumentDefinitionReceived;
    
    	/// <summary>
    	/// Keyed by symbol. When loading, the first instrument with a given symbol wins and later
    	/// duplicates are dropped.
    	/// </summary>
    	private static Dictionary<string, Instrument> instruments = null;
    	/// <summary>
    	/// Keyed by sector code. Instruments find their sector under the asset class name followed
    	/// by the sector code, for example "Future" plus "ABC" gives "FutureABC".
    	/// </summary>
    	private static Dictionary<string, Sector> sectors = null;
    		
		/// <summary>
		/// Lock object shared by OtherInstrumentDefinition and SaveInstruments so their merges into
		/// the instrument dictionary do not interleave.
		/// </summary>
		private static object dummy = new object();
		
		/// <summary>
		/// Returns the live dictionary itself, so callers see later merges and any change they make
		/// affects the catalogue.
		/// </summary>
		public static Dictionary<string, Instrument> Instruments => instruments;

    	#region Initilization
		
		/// <summary>
		/// Calling Init again closes the store that matching flavour opened before, reloads both
		/// dictionaries, rebuilds the table, and replaces the provider dictionary with an empty
		/// one.
		/// </summary>
		public static void Init()
		{
			log = LogManager.GetCurrentClassLogger();
			
			log.Info("Instrument manager started");

			if (ApplicationSettings.ApplicationFlavour == AppFlavour.LivePricesMobileServer)
			{
				if (dbText != null)
				{
					dbText.Close();
					dbText = null;
				}

				// The mobile flavour never opens the object store; it serves everything from the
				// text store and returns early.
				dbText = new InstrumentTextOjectDataServer();
				dbText.Open();

				instruments = new Dictionary<string, Instrument>();
				instruments = dbText.LoadInstrumentsDic();

				sectors = new Dictionary<string, Sector>();
				sectors = dbText.LoadSectorsDic();

				// The table is loaded from a snapshot array, so instruments merged later reach the
				// dictionary but not this table.
				instrumentstable = new InstrumentTable();
				Instrument[] arrinstruments = new Instrument[instruments.Count];
				instruments.Values.CopyTo(arrinstruments, 0);
				instrumentstable.Load(arrinstruments, AssetClass.TRADER);

				providers = new Dictionary<byte, IInstrumentProvider>();

				log.Info("Instrument manager initialization finished");
				return;
			}

			if(db != null)
			{
				db.Close();
				db = null;
			}
			
			db = new InstrumentObjectDataServer();
			db.Open();
			
			// Sectors must be loaded before instruments because LoadInstruments attaches each
			// instrument to a sector already in the dictionary.
			LoadSectors();
			LoadInstruments();

			instrumentstable = new InstrumentTable();
			Instrument[] arrInstruments = new Instrument[instruments.Count];
			instruments.Values.CopyTo(arrInstruments, 0);
			instrumentstable.Load(arrInstruments, AssetClass.TRADER);

			// load providers

			providers = new Dictionary<byte, IInstrumentProvider>();
			log.Info("Instrument manager initialization finished");

		}

		/// <summary>
		/// Serialises a snapshot of all instruments through a BinaryWriter, a compression stream
		/// and a buffer into a memory stream. The bytes are taken only after the inner streams are
		/// disposed, so the buffered and compressed data have been flushed. A MemoryStream still
		/// returns its contents from ToArray after it has been closed.
		/// </summary>
		public static byte[] GetInstrumentData()
		{
			// The compression library's licence key is set before any compression stream is
			// created.
			Licenser.LicenseKey = "XCEED-LICENSE-KEY";
			InstrumentsWeb instrumentsWeb = new InstrumentsWeb();

			Instrument[] array = new Instrument[instruments.Values.Count];
			instruments.Values.CopyTo(array, 0);

			instrumentsWeb.Instruments = new List<Instrument>(array);

			byte[] buffer;

			using (MemoryStream buffereds = new MemoryStream())
			{
				using(BufferedStream stream = new BufferedStream(buffereds))
				{
					using (CompressedStream compressor = new CompressedStream(stream))
					{
						using(BinaryWriter writer = new BinaryWriter(compressor))
						{
							instrumentsWeb.Write(writer);
							writer.Close();
						}
						
					}
				}

				buffer = buffereds.ToArray();

			}
			
			return buffer;

		}

		/// <summary>
		/// Creates an empty table if Init has not built one, so callers never get null.
		/// </summary>
		public static InstrumentTable InstrumentTable
		{
			get
			{
				if (instrumentstable == null)
				{
					instrumentstable = new InstrumentTable();
				}
				return instrumentstable;
			}
		}
		#endregion
		

		/// <summary>
		/// Releases only the object store; the text store, the dictionaries and the table are left
		/// as they are.
		/// </summary>
		public static void Close()
		{
			if(db != null)
			{
				db.Close();
				db = null;
			}
		} // Close
		
		/// <summary>
		/// Opens a new object store without closing the current one, then reloads sectors and
		/// instruments; the instrument table is not rebuilt.
		/// </summary>
		public static void Open()
		{
			db = new InstrumentObjectDataServer();
			db.Open();
			
			LoadSectors();
			LoadInstruments();
		}
		
		// Open
		public static void Open(string databaseName)
		{
			// Same as the parameterless Open but against the named database.
			db = new InstrumentObjectDataServer();
			db.Open(databaseName);

			LoadSectors();
			LoadInstruments();
		}
		
		/// <summary>
		/// Needs the object store to be open and Init to have assigned the logger.
		/// </summary>
		public static void Defragment()
		{
			log.Info("Defragmenting DataBase: dbInstruments");
			
			db.Defragment();
		}
		
		/// <summary>
		/// Sectors with a null or empty code are skipped, and for duplicate codes the first one
		/// loaded is kept.
		/// </summary>
		private static void LoadSectors()
		{
			sectors = new Dictionary<string, Sector>();
			List<Sector> list = db.LoadSectors();
			
			foreach(Sector sector in list)
			{
				if(!string.IsNullOrEmpty(sector.Code))
				{
					if(!sectors.ContainsKey(sector.Code))
					{
						sectors.Add(sector.Code, sector);
					}
				}
			}
		} // LoadSectors
		
		/// <summary>
		/// An instrument whose combined asset-class-and-sector-code key has no sector keeps
		/// whatever Sector it was loaded with.
		/// </summary>
		private static void LoadInstruments()
		{
			instruments = new Dictionary<string, Instrument>();
			List<Instrument> list = db.LoadInstruments();
			
			foreach(Instrument instrument in list)
			{
				if(!instruments.ContainsKey(instrument.Symbol))
				{
					instruments.Add(instrument.Symbol, instrument);

					if (sectors.ContainsKey(instrument.AssetClass.ToString() + instrument.SectorCode))
					{
						instrument.Sector = sectors[instrument.AssetClass.ToString() + instrument.SectorCode];
					}
				}
			}
		}
		
		/// <summary>
		/// Needs Init to have created the provider dictionary. Every new provider feeds
		/// OnInstrumentDefinition, and a telnedor provider also feeds OtherInstrumentDefinition.
		/// </summary>
		public static void AddProvider(IInstrumentProvider provider)
		{
			if(!providers.ContainsKey(provider.Id))
			{
				provider.InstrumentDefinition += OnInstrumentDefinition;
				
				// only the dirofeed will get this event
				if(provider is ITelnedorProvider)
				{
					ITelnedorProvider telnedor = provider as ITelnedorProvider;
					telnedor.OtherInstrumentDefinition += OtherInstrumentDefinition;
				}
			
				providers.Add(provider.Id, provider);
			}
		} // AddProvider

		/// <summary>
		/// Merges definitions from the ITelnedorProvider into memory only; existing symbols are kept,
		/// not replaced.
		/// </summary>
		private static void OtherInstrumentDefinition(object sender, InstrumentDefinitionEventArgs e)
		{
			// Takes the same lock as SaveInstruments, so a merge from either source runs to
			// completion before the other starts.
			lock(InstrumentManager.dummy)
			{
				log.Info("Start saving Other Instruments");
					
				StopWatch.Start();
				
				List<Instrument> newinstruments = e.Instruments;
				
				foreach(Instrument instrument in newinstruments)
				{
					// Unlike SaveInstruments, a symbol already present keeps its existing object
					// and nothing is written to the store.
					if(!InstrumentManager.instruments.ContainsKey(instrument.Symbol))
					{
						try
						{
							InstrumentManager.instruments.Add(instrument.Symbol, instrument);
						}
						catch(Exception yah)
						{
							log.Error(yah.Message);
						}
					}
				}
				
				// Subscribers are raised before RemoveExpiredFutures runs, so expired contracts
				// from this batch are still in the dictionary while they run.
				if(OtherInstrumentDefinitionReceived != null)
				{
					OtherInstrumentDefinitionReceived(sender, e);
				}
				RemoveExpiredFutures();
				
				log.Info("Finished saving Other Instruments");				
			}
		
		} // OtherInstrumentDefinition

		/// <summary>
		/// Returns the first futures option in dictionary enumeration order whose underlying has
		/// the given symbol, or null if there is none.
		/// </summary>
		public static Instrument GetFirstOptionOnFuture(string symbol)
		{
			foreach (Instrument instrument in instruments.Values)
			{
				if (instrument.AssetClass == AssetClass.FuturesOption)
				{
					if (instrument.Underlying != null)
					{
							if(instrument.Underlying.Symbol == symbol)
							{
								return instrument;
							}
					}
				}
			}

			return null;
		} // GetFirstOptionOnFuture

		/// <summary>
		/// Only the two SYVIRIX derivative exchanges are pruned. An instrument expiring today is kept
		/// until tomorrow.
		/// </summary>
		private static void RemoveExpiredFutures()
		{
			// Both exchange scans iterate list copies from GetInstruments, and removal happens
			// only after both scans.
			List<Instrument> expired = new List<Instrument>();
			
			foreach(Instrument instrument in GetInstruments(Exchange.SYVIRIX_EQUITY_DERIVATIVES))
			{
				// Compared against midnight today: an expiry at 17:00 yesterday is removed, while
				// an expiry at 17:00 today is not less than today at midnight and is kept.
				if(instrument.ExpiryDate < DateTime.Today)
				{
					expired.Add(instrument);
				}
			}	
			
			foreach(Instrument instrument in GetInstruments(Exchange.SYVIRIX_AGRICULTURAL))
			{
				if(instrument.ExpiryDate < DateTime.Today)
				{
					expired.Add(instrument);
				}
			}
			
			foreach(Instrument instrument in expired)
			{
				instruments.Remove(instrument.Symbol);
				// Expired instruments are deleted from the object store only outside the mobile
				// flavour, where that store exists.
				if (ApplicationSettings.ApplicationFlavour != AppFlavour.LivePricesMobileServer)
					db.RemoveInstrument(instrument);
			}
		}

		#region InstrumentDefinition
		/// <summary>
		/// Runs on a thread-pool task under the shared lock. Known symbols are replaced in memory
		/// only, and new ones are persisted before being added. A single commit follows the loop,
		/// and near contracts are re-initialised while the lock is still held.
		/// </summary>
		private async static Task SaveInstruments(List<Instrument> newinstruments)
		{
			await Task.Run(() =>
			{
				lock (InstrumentManager.dummy)
				{

					log.Info("Start saving Instruments");

					StopWatch.Start();

					foreach (Instrument instrument in newinstruments)
					{
						if (!InstrumentManager.instruments.ContainsKey(instrument.Symbol))
						{
							try
							{
								// AddInstrument must run before the dictionary Add, because
								// AddInstrument writes to the store only when the symbol is not
								// yet in the dictionary.
								if (ApplicationSettings.ApplicationFlavour != AppFlavour.LivePricesMobileServer)
									AddInstrument(instrument);
								// If AddInstrument throws, this Add is skipped, so the instrument
								// stays out of memory; the error is logged and the loop goes on.
								InstrumentManager.instruments.Add(instrument.Symbol, instrument);

							}
							catch (Exception ex)
							{
								log.Error(ex.Message);
							}
						}
						else
						{
							InstrumentManager.instruments[instrument.Symbol] = instrument;
						}
					}

					if (ApplicationSettings.ApplicationFlavour != AppFlavour.LivePricesMobileServer)
						db.Database.Commit();

					float time = StopWatch.Finish();

					BarTickManager.InitNearContracts();
				}
			});
		}
		#endregion
		
		/// <summary>
		/// The task is not awaited, so the provider's event call returns before the merge has
		/// finished.
		/// </summary>
		public static void OnInstrumentDefinition(object sender, InstrumentDefinitionEventArgs e)
		{		
			SaveInstruments(e.Instruments);
		}
		
		/* Sector */
		public static Sector CreateExchangeSector(Exchange exchange)
		{
			// The sector code is the enum name, which matches the instrument.Exchange.ToString()
			// key that AddInstrument looks up. Exchanges without a case use the enum name for the
			// code, the name and the description.
			Sector sector = new Sector();
			
			switch(exchange)
			{
				case Exchange.SYVIRIX_AGRICULTURAL:
				{
					sector.Description = "South African Futures Exchange for Agricultural Derivatives";
					sector.Code =Exchange.SYVIRIX_AGRICULTURAL.ToString();
					sector.Name = "Syvirix Agri";
					break;
				}
				case Exchange.SYVIRIX_EQUITY_DERIVATIVES:
				{
					sector.Description = "South African Futures Exchange for Equity Derivatives";
					sector.Code = Exchange.SYVIRIX_EQUITY_DERIVATIVES.ToString();
					sector.Name = "Syvirix ED";
					break;
				}
				case Exchange.ALMELIO:
				{
					sector.Description = "Johannesburg Stock Exchange";
					sector.Code = Exchange.ALMELIO.ToString();
					sector.Name = "ALMELIO";
					break;
				}
				case Exchange.SYVIRIX_CURRENCY:
				{
					sector.Description = "South African Futures Exchange for Currency Derivatives";
					sector.Code = Exchange.SYVIRIX_CURRENCY.ToString();
					sector.Name = "GardeVex";
					break;
				}
				case Exchange.SYVIRIX:
				{
					sector.Description = "South African Futures Exchange";
					sector.Code = Exchange.SYVIRIX.ToString();
					sector.Name = "Syvirix";
					break;
				}
				case Exchange.OTHER:
				{
					sector.Description = "Other Exchanges";
					sector.Code = Exchange.OTHER.ToString();
					sector.Name = "Other";
					break;
				}
				default:
				{
					sector.Description = exchange.ToString();
					sector.Code = exchange.ToString();
					sector.Name = exchange.ToString();
					break;
				}
			}

			// Written to the store without a commit; SaveInstruments commits after its batch.
			InstrumentManager.db.AddSector(sector);
			
			return sector;
			
		} // CreateExchangeSector
	
		/// <summary>
		/// Returns null for an unknown symbol; a null symbol makes the dictionary throw.
		/// </summary>
		public static Instrument GetInstrument(string symbol)
		{
			if(instruments.ContainsKey(symbol))
			{
				return instruments[symbol];
			}
			else
			{
				return null;	
			}
		} // GetInstrument
		
	    /// <summary>
	    /// Compares CompanyName exactly and case-sensitively against the trimmed argument; stored
	    /// names are not trimmed. The first match in enumeration order is returned.
	    /// </summary>
	    public static Instrument GetInstrumentByShortName(string name)
	    {
			foreach (var item in instruments)
			{
				if (item.Value.CompanyName == name.Trim()) return item.Value;
			}

			return null;
	    }
		
		/// <summary>
		/// Writes to the store even when the symbol is already known, but keeps the existing
		/// in-memory object in that case. It assigns no sector and does not commit.
		/// </summary>
		public static void AddInstrumentExternal(Instrument instrument)
		{
            if (ApplicationSettings.ApplicationFlavour != AppFlavour.LivePricesMobileServer)
				db.AddInstrument(instrument);
		    if (!instruments.ContainsKey(instrument.Symbol))
		    {
				instruments.Add(instrument.Symbol, instrument);
		    }
		}
		
		/// <summary>
		/// Builds the sector chain exchange, then asset sub-class for equity derivatives, then
		/// sector code, then asset class plus sector code for non-ALMELIO instruments. The instrument
		/// is attached to the deepest level that exists. Every new sector is added to the store and
		/// to the dictionary.
		/// </summary>
		private static void AddInstrument(Instrument instrument)
		{
			// For example, an instrument on SYVIRIX_EQUITY_DERIVATIVES with sub-class IndexFuture,
			// sector code "ABC" and asset class Future gets the chain SYVIRIX_EQUITY_DERIVATIVES,
			// IndexFuture, ABC, FutureABC, and ends up in FutureABC. An existing level is reused
			// with its original parent, so one sector code is shared across exchanges.
			Sector exchange;
			Sector subsector;

			if (!sectors.ContainsKey(instrument.Exchange.ToString()))
			{
				subsector = CreateExchangeSector(instrument.Exchange);
				sectors.Add(subsector.Code, subsector);
			}
			else
			{
				subsector = sectors[instrument.Exchange.ToString()];
			}
			
			// Holds the parent for the next level; each branch below moves it one level deeper.
			exchange = subsector;
			
			if(instrument.Exchange == Exchange.SYVIRIX_EQUITY_DERIVATIVES)
			{
				if(!sectors.ContainsKey(instrument.AssetSubClass.ToString()))
				{
					subsector = new Sector();
					subsector.ParentSector = exchange;
					subsector.Code = instrument.AssetSubClass.ToString();
					subsector.Name = instrument.AssetSubClass.ToString();
					subsector.Description = subsector.Name;

					db.AddSector(subsector);
					sectors.Add(subsector.Code, subsector);
				}
				else
				{
					subsector = sectors[instrument.AssetSubClass.ToString()];
				}
				
				exchange = subsector;
			}		

			if(!sectors.ContainsKey(instrument.SectorCode))
			{
				subsector = new Sector();
				subsector.ParentSector = exchange;
				subsector.Code = instrument.SectorCode;
				subsector.Name = instrument.SectorCode;
				subsector.Description = instrument.SectorCode;
				
				db.AddSector(subsector);
				sectors.Add(subsector.Code, subsector);
			}
			else
			{
				subsector = sectors[instrument.SectorCode];
			}

			exchange = subsector;
			
			// ALMELIO instruments stop at the plain sector-code level and get no asset-class
			// level.
			if(instrument.Exchange != Exchange.ALMELIO)
			{
		
				if(!sectors.ContainsKey(instrument.AssetClass.ToString() + instrument.SectorCode))
				{
					subsector = new Sector();
					subsector.ParentSector = exchange;
					subsector.Code = instrument.AssetClass.ToString() + instrument.SectorCode;
					subsector.Name = instrument.AssetClass.ToString();
					subsector.Description = instrument.Description;
					
					db.AddSector(subsector);
					sectors.Add(subsector.Code, subsector);				
				}
				else
				{
					subsector = sectors[instrument.AssetClass.ToString() + instrument.SectorCode];
				}				
			}
			
			// Points at the deepest level built or found above.
			instrument.Sector = subsector;

			// Skipped when the symbol is already in memory, which is why SaveInstruments adds to
			// the dictionary only after this call.
			if(!instruments.ContainsKey(instrument.Symbol))
			{
				db.AddInstrument(instrument);
			}
		} // AddInstrument

		/// <summary>
		/// Returns a new list, so callers can change it without touching the dictionary.
		/// </summary>
		public static List<Sector> GetSectors()
		{
			List<Sector> values = new List<Sector>();
			
			foreach(Sector sector in sectors.Values)
			{
				values.Add(sector);
			}
			
			return values;
		} // GetSectors
		
		public static Sector GetSector(string sectorCode)
		{
			if(sectors.ContainsKey(sectorCode))
			{
				return sectors[sectorCode];
			}
			else
			{
				return null;
			}
		} // GetSector

		/// <summary>
		/// Sector names are not keys, so the first match in enumeration order is returned.
		/// </summary>
		public static Sector GetSectorByName(string sectorName)
		{
			foreach (Sector sector in sectors.Values)
			{
				if (sector.Name == sectorName)
				{
					return sector;
				}
			}
			return null;
		} // GetSectorByName
		
		/// <summary>
		/// Children are matched on the parent's code rather than by reference, and root sectors are
		/// skipped. A null parentSector throws once any sector has a parent.
		/// </summary>
		public static List<Sector> GetSectors(Sector parentSector)
		{			
			List<Sector> values = new List<Sector>();
			
			foreach(Sector sector in sectors.Values)
			{
				if(sector.ParentSector != null && sector.ParentSector.Code == parentSector.Code)
				{
					values.Add(sector);
				}
			}
			
			return values;
		} // GetSectors
		
		/// <summary>
		/// Commits at once, unlike the sector writes in AddInstrument. A code already present is
		/// ignored and the existing sector is kept.
		/// </summary>
		public static void AddSector(Sector sector)
		{
			if(!sectors.ContainsKey(sector.Code))
			{
				db.AddSector(sector);
				db.Database.Commit();
				
				sectors.Add(sector.Code, sector);
			}
		} // AddSector

		/// <summary>
		/// Snapshot copy of every instrument in memory.
		/// </summary>
		public static List<Instrument> GetInstruments()
		{
			List<Instrument> instruments = new List<Instrument>();
			
			foreach(Instrument instrument in InstrumentManager.instruments.Values)
			{
				instruments.Add(instrument);
			}
			
			return instruments;
			
		} // GetInstruments

		public static List<Instrument> GetSearchInstruments()
		{
			List<Instrument> instruments = new List<Instrument>();

			foreach (Instrument instrument in InstrumentManager.instruments.Values)
			{
				if (IsSearchableInstrument(instrument))
				{
					instruments.Add(instrument);
				}
			}

			return instruments;

		} // GetSearchInstruments

		/// <summary>
		/// The four option asset classes are excluded from search, and every other class is
		/// searchable.
		/// </summary>
		private static bool IsSearchableInstrument(Instrument instrument)
		{
			switch (instrument.AssetClass)
			{
				case AssetClass.Option:
				case AssetClass.FuturesOption:
				case AssetClass.OPTION_ON_EQUITY_INDEX:
				case AssetClass.OPTION_ON_EQUITY_INDEX_DIVIDEND:
					return false;
				default:
					return true;
			}
		}
		
		/// <summary>
		/// Compares the raw SectorCode, not the combined asset-class key that the sector dictionary
		/// uses.
		/// </summary>
		public static List<Instrument> GetInstruments(string sectorCode)
		{
			List<Instrument> instruments = new List<Instrument>();
			
			foreach(Instrument instrument in InstrumentManager.instruments.Values)
			{
				if(instrument.SectorCode  == sectorCode)
				{
					instruments.Add(instrument);
				}
			}
			
			return instruments;
			
		} // GetInstruments

		/// <summary>
		/// Substring match, so "AB" selects both "ABC" and "XAB". An instrument with a null
		/// SectorCode throws.
		/// </summary>
		public static List<Instrument> GetInstrumentsIndexSector(string shortSectorCode)
		{
			List<Instrument> instruments = new List<Instrument>();

			foreach (Instrument instrument in InstrumentManager.instruments.Values)
			{
				if (instrument.SectorCode.Contains(shortSectorCode))
				{
					instruments.Add(instrument);
				}
			}

			return instruments;
		}
		
		public static List<Instrument> GetInstruments(Exchange exchange)
		{
			List<Instrument> instruments = new List<Instrument>();
			
			foreach(Instrument instrument in InstrumentManager.instruments.Values)
			{
				if(instrument.Exchange == exchange)
				{
					instruments.Add(instrument);
				}
			}
			
			return instruments;
		}
        
		/// <summary>
		/// An instrument is returned only if it is a FutureInstrument, has asset class Future, and
		/// is a single-stock or index future.
		/// </summary>
		public static List<FutureInstrument> GetFutures()
		{
			List<FutureInstrument> futures = new List<FutureInstrument>();

			foreach(Instrument instrument in InstrumentManager.instruments.Values)
			{
				if(instrument is FutureInstrument)
				{
					if(instrument.AssetClass == AssetClass.Future)
					{
						if(instrument.AssetSubClass == AssetSubClass.SingleStockFuture || instrument.AssetSubClass == AssetSubClass.IndexFuture)
						{
							futures.Add((FutureInstrument) instrument);
						}
					}					
				}
			}
			
			return futures;
		}
	
		/// <summary>
		/// Uses the instrument's SectorName property, not the name of its attached Sector object.
		/// </summary>
		public static List<Instrument> GetInstrumentsBySectorName(string sectorName)
		{
			List<Instrument> instruments = new List<Instrument>();

			foreach (Instrument instrument in InstrumentManager.instruments.Values)
			{
				if (instrument.SectorName == sectorName)
				{
					instruments.Add(instrument);
				}
			}

			return instruments;

		} // GetInstrumentsBySectorName

		public static List<Instrument> GetSearchInstrumentsBySectorName(string sectorName)
		{
			List<Instrument> instruments = new List<Instrument>();

			foreach (Instrument instrument in InstrumentManager.instruments.Values)
			{
				if (IsSearchableInstrument(instrument))
				{
					if (instrument.SectorName == sectorName)
					{
						instruments.Add(instrument);
					}
				}
			}

			return instruments;

		} // GetSearchInstrumentsBySectorName

		/// <summary>
		/// Reads from the object store rather than from memory. The first four exchanges need an
		/// exact name, while the last two match by substring, and the exact checks run first.
		/// Unmatched strings give null.
		/// </summary>
		public static List<Instrument> GetInstrumentsFromExchangeString(string exchange)
		{
			if (exchange == Exchange.SYVIRIX_AGRICULTURAL.ToString()) return db.LoadInstruments(Exchange.SYVIRIX_AGRICULTURAL);
			if (exchange == Exchange.SYVIRIX_EQUITY_DERIVATIVES.ToString()) return db.LoadInstruments(Exchange.SYVIRIX_EQUITY_DERIVATIVES);
			if (exchange == Exchange.ALMELIO.ToString()) return db.LoadInstruments(Exchange.ALMELIO);
			if (exchange == Exchange.SYVIRIX_CURRENCY.ToString()) return db.LoadInstruments(Exchange.SYVIRIX_CURRENCY);
            if (exchange.Contains(Exchange.COMMODITY.ToString())) return db.LoadInstruments(Exchange.COMMODITY);
            if (exchange.Contains(Exchange.CBOT.ToString())) return db.LoadInstruments(Exchange.CBOT);

		    return null;
		}
		
		/// <summary>
		/// Decompresses the whole file into memory, applies its actions, records an update by file
		/// extension, and deletes the file. The name without its extension must parse as
		/// yyyy-MM-dd; otherwise the exception comes after the actions were applied, and the file
		/// is neither recorded nor deleted.
		/// </summary>
		public static void DoInstrumentAction(string filename)
		{
			Licenser.LicenseKey = "XCEED-LICENSE-KEY";
			
			FileStream file = new FileStream(filename, FileMode.Open, FileAccess.Read);
			CompressedStream compressor = new CompressedStream(file);

			MemoryStream stream = new MemoryStream();
			
			StreamCopy(compressor, stream);
			
			file.Close();

			stream.Position = 0;
			
			InstrumentActions insactions = new InstrumentActions();
			
			using(BinaryReader reader = new BinaryReader(stream))
			{
				insactions.Read(reader);
			}
			
			DoInstrumentAction(insactions);
			
			FileInfo info = new FileInfo(filename);
			string datename = info.Name.Replace(info.Extension, "");
			
			DateTime date = DateTime.ParseExact(datename, "yyyy-MM-dd", DateTimeFormatInfo.CurrentInfo);
			
			// The extension chooses which UpdateTable entry is saved. Any other extension records
			// nothing, but the file is still deleted.
			if(info.Extension == ".iacti")
			{
				UpdatesManager.Save(new UpdateTable(date, 25, 1));
			}
			
			if(info.Extension == ".sacti")
			{
				UpdatesManager.Save(new UpdateTable(date, 30, 1));
			}
			if (info.Extension == ".facti")
			{
				UpdatesManager.Save(new UpdateTable(date, 32, 1));
			}

			File.Delete(filename);
			
		} // DoInstrumentAction
		
		/// <summary>
		/// Each action runs in its own try, so a failing action is skipped and the rest still run.
		/// </summary>
		public static void DoInstrumentAction(InstrumentActions insactions)
		{
			foreach(InstrumentActionData data in insactions.Actions)
			{
				try
				{
				switch(data.Action)
				{
					case InstrumentAction.RENAME:
					{
						RenameInstrument renameinstrument = data.Data as RenameInstrument;
					
						// A rename proceeds only when the old name exists in the store and no
						// instrument there already has the new name.
						Instrument oldinstrument = db.GetInstrumentByName(renameinstrument.OldName);
						Instrument newNameInstrument = db.GetInstrumentByName(renameinstrument.Instrument.Name);
						
						if(oldinstrument != null && newNameInstrument == null)
						{
							string oldSymbol = oldinstrument.Symbol;
							string oldcompanyName = oldinstrument.CompanyName;
							
							// The existing object is changed in place, so other holders of the
							// reference see the new symbol.
							oldinstrument.Symbol = renameinstrument.Instrument.Symbol;
							oldinstrument.CompanyName = renameinstrument.Instrument.CompanyName;
							oldinstrument.Name = renameinstrument.Instrument.Name;
							oldinstrument.Description = renameinstrument.Instrument.Description;
							db.UpdateInstrument(oldinstrument);
							db.Database.Commit();
						
							instruments.Remove(oldSymbol);
							
							// If the new symbol is already a key, that entry stays and the renamed
							// object is not put back into the dictionary.
							if(!instruments.ContainsKey(renameinstrument.Instrument.Symbol))
							{
								instruments.Add(renameinstrument.Instrument.Symbol, oldinstrument);
							}
							
							try
							{
							if(oldSymbol != renameinstrument.Instrument.Symbol)
							{
								BarTickManager.Database.RenameSymbol(oldSymbol, renameinstrument.Instrument.Symbol);
							}
							}
							catch(Exception ex)
							{
								// A failure in the bar-tick rename is shown to the user but does
								// not stop the file moves below.
								MessageBox.Show(ex.Message);
							}
							
							
							// The search pattern matches every file whose name starts with the old
							// symbol, so files of a longer symbol that starts with it are skipped
							// below.
							string[] files = Directory.GetFiles(dBSettings.DBFinancialPath, oldSymbol + "*", SearchOption.AllDirectories);
							
							foreach(string file in files)
							{
								string fileName = Path.GetFileName(file);
								// For example, with old symbol "AB" and another symbol "ABC", the
								// file "ABC_1" is skipped, while "AB_1" is moved to the new symbol
								// followed by "_1".
								if (instruments.Keys.Any(s => s.Length > oldSymbol.Length && s.StartsWith(oldSymbol) && fileName.StartsWith(s)))
								{
									continue;
								}
								// Only the leading symbol in the file name is swapped; directory
								// names are kept.
								string newfile = Path.Combine(Path.GetDirectoryName(file), renameinstrument.Instrument.Symbol + fileName.Substring(oldSymbol.Length));
								
								// When the target file already exists, the source file is left
								// where it is.
								if(!File.Exists(newfile))
								{
									File.Move(file, newfile);
								}
							}
							
							FinancialsManager.ChangeInstrument(oldSymbol, oldcompanyName, renameinstrument.Instrument.Symbol, renameinstrument.Instrument.Name);
							PortfoliosManager.ChangeInstrument(oldSymbol, renameinstrument.Instrument.Symbol, renameinstrument.Instrument.Name);
						}
						
						break;
					}	
					
					// If no sector exists for the listing's asset class and code, the asset class
					// is rewritten to INITIAL_PUBLIC_OFFERING and the lookup is retried. If that
					// also fails, the outer catch skips the action before anything changes.
					case InstrumentAction.ADD:
					{
						NewListing list = data.Data as NewListing;
						
						try
						{
							list.Instrument.Sector = sectors[list.Instrument.AssetClass.ToString() + list.Instrument.SectorCode];
						}
						catch
						{
							list.Instrument.AssetClass = AssetClass.INITIAL_PUBLIC_OFFERING;
							list.Instrument.Sector = sectors[list.Instrument.AssetClass.ToString() + list.Instrument.SectorCode];
						}
						
						if(!instruments.ContainsKey(list.Instrument.Symbol))
						{
							instruments.Add(list.Instrument.Symbol, list.Instrument);
						}
						else
						{
							instruments[list.Instrument.Symbol] = list.Instrument;
						}
						
						// Stored through UpdateInstrument even for a new listing, then committed
						// at once.
						db.UpdateInstrument(list.Instrument);
						db.Database.Commit();
						
						break;
					}
					
					// Update actions are accepted but have no effect.
					case InstrumentAction.UPDATE:
						break;
					case InstrumentAction.FIX_ALL_BARS:
						AllBarsUpdate barsupdate = data.Data as AllBarsUpdate;
						BarTickManager.Database.FixAllBars(barsupdate.Symbol, barsupdate.Data);
						break;
					case InstrumentAction.FIX_ALL_TICKS:
						AllTicksUpdate ticksupdate = data.Data as AllTicksUpdate;
						BarTickManager.Database.FixAllTicks(ticksupdate.Symbol, ticksupdate.Data);
						break;
					// The sector is cleared before deletion. The instrument then leaves memory,
					// its bar and tick data are removed, and its financial files are deleted.
					case InstrumentAction.DELIST:
						{
							DelistInstrument delisted = data.Data as DelistInstrument;
							Instrument delistedtInstrument = db.GetInstrumentByName(delisted.InstrumentName);
							
							if(delistedtInstrument != null)
							{
							delistedtInstrument.Sector = null;
							db.Database.Delete(delistedtInstrument); // we remove from the sector also
							db.Database.Commit();
								
							instruments.Remove(delistedtInstrument.Symbol);
						
							BarTickManager.Database.RemoveSymbol(delistedtInstrument.Symbol);
							FinancialsManager.DeleteFinancialFiles(delistedtInstrument.Symbol);
							}
							break;
						}
				// AddSector commits at once and ignores a code that already exists.
				case InstrumentAction.ADD_SECTOR:
						NewSector sectorData = data.Data as NewSector;
						AddSector(sectorData.Sector);
						break;
				case InstrumentAction.UPDATE_INS_SECTOR:
						UpdateInsSector(data);
						break;
					}
				}
				catch (Exception ex)
				{
					// The message is read and dropped, so the failing action leaves no trace.
					var vak = ex.Message;
				}
			}
		}
		
		/// <summary>
		/// Copies in 32 KB chunks until Read returns zero and leaves both streams open.
		/// </summary>
		private static void StreamCopy(Stream sourceStream, Stream destStream)
		{
		    try {
		        int bytesRead;
		        byte[] buffer = new byte[32768];
		        do { bytesRead = sourceStream.Read(buffer, 0, buffer.Length);
		            if (bytesRead > 0) destStream.Write(buffer, 0, bytesRead);
		        } while (bytesRead > 0);
		    }
		    finally { 
		    }
		}
		
		/// <summary>
		/// The new code is the combined asset-class key. The stored SectorCode drops as many
		/// leading characters as the asset class name has, so Future with "FutureABC" gives "ABC".
		/// A payload of the wrong type throws in the cast, and the caller's loop catches it.
		/// </summary>
		public static void UpdateInsSector(InstrumentActionData msg)
		{			
			UpdateInstrumentSector insecupdate = (UpdateInstrumentSector)msg.Data;
			Sector updatedSector = GetSector(insecupdate.NewSectorCode);
			Instrument update = GetInstrument(insecupdate.InstrumentSymbol);
			
			if(update != null && updatedSector != null)
			{
				update.SectorCode = insecupdate.NewSectorCode.Remove(0, update.AssetClass.ToString().Length);
				update.Sector = updatedSector;
				db.UpdateInstrument(update);
				db.Database.Commit();
			
				// Remove-then-add leaves the symbol mapped to the updated object.
				if(instruments.ContainsKey(update.Symbol))
				{
					instruments.Remove(update.Symbol);
				}
				instruments.Add(update.Symbol, update);
			}
		} // UpdateInsSector

		/// <summary>
		/// Removed from the store without a commit. Instruments that reference the sector keep that
		/// reference.
		/// </summary>
		public static void DeleteSector(Sector sector)
		{
			db.RemoveSector(sector);
			
			if(sectors.ContainsKey(sector.Code))
			{
				sectors.Remove(sector.Code);
			}
		} // DeleteSector
		
		
		/// <summary>
		/// Deletes from the store only; the in-memory dictionary still holds the instrument.
		/// </summary>
		public static void DeleteInstrument(string symbol)
		{
			db.DeleteInstrument(symbol);
		} // DeleteInstrument


		/// <summary>
		/// Built by Init, or created empty by the InstrumentTable property.
		/// </summary>
		private static InstrumentTable instrumentstable;

		public static bool IsInstrumentsTxtFileOld()
		{
			if (dbText == null) return false; else return dbText.IsInstrumentOld;
		}

		/// <summary>
		/// In the mobile flavour the list is built here, and sectorless ALMELIO instruments are
		/// still included. Other flavours use GetInstQuickSearchList, which skips them.
		/// </summary>
		public static List<InstrumentQuickSearchObject> GetInstrumentQuickSearchSource()
		{
			if (ApplicationSettings.ApplicationFlavour == AppFlavour.LivePricesMobileServer)
			{
				List<InstrumentQuickSearchObject> list = new List<InstrumentQuickSearchObject>();
				try
				{
					List<Instrument> instrumentList = new List<Instrument>();
					foreach (Instrument inst in InstrumentManager.Instruments.Values)
					{
						InstrumentQuickSearchObject obj = new InstrumentQuickSearchObject();
						obj.Symbol = inst.Symbol;
						if (inst.Sector == null)
							obj.Sector = inst.SectorName;
						else
							obj.Sector = inst.Sector.Name;

						obj.Name = inst.Name;
						// Only ALMELIO instruments go into quick-search lists. Without a sector object
						// the sector name field is used instead.
						if (inst.Exchange == Exchange.ALMELIO)
							list.Add(obj);
					}
				}
				catch (Exception ex)
				{
					// On an exception the entries collected so far are returned.
					var dd = ex.Message;
				}
				return list;
			}
			else
				return GetInstQuickSearchList();
		}

		/// <summary>
		/// Includes only ALMELIO instruments that have a Sector object. On an exception it returns
		/// null rather than a partial list.
		/// </summary>
		public static List<InstrumentQuickSearchObject> GetInstQuickSearchList()
		{
			try
			{
				List<InstrumentQuickSearchObject> comboSource = new List<InstrumentQuickSearchObject>();
				InstrumentQuickSearchObject src = new InstrumentQuickSearchObject();
				foreach (Instrument inst in InstrumentManager.Instruments.Values)
				{
					if (inst.Sector != null)
					{
						src = new InstrumentQuickSearchObject();
						src.Symbol = inst.Symbol;
						src.Sector = inst.Sector.Name;
						src.Name = inst.Name;
						if (inst.Exchange == Exchange.ALMELIO)
							comboSource.Add(src);
					}
				}

				return comboSource;
			}
			catch (Exception ex)
			{
				var dd = ex.Message;
				return null;
			}
		}
	}
}

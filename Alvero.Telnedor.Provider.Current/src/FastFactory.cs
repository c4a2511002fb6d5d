/*
 * Turns binary response messages from the stream service into domain objects, and packs a trade
 * list into a compressed buffer. GetObject picks a decoder by message number. Each decoder walks a
 * SerializationReader field by field, most of them after a Deflate decompression, and several
 * rebuild prices from a base value plus scaled integer or decimal offsets. The member and contract
 * id tables filled by the keys and contract responses are shared state: the depth, graph and
 * mark-to-market decoders use them to turn ids into names, so those two responses have to be
 * handled first. IsNewAPI chooses between two wire layouts for depth arrays, contracts and trades.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralmedex.Telnedor;
using Xceed;
using Xceed.Compression;
using Alvero.Serialization.Fast;
using Bamboo.Prevalence.Collections;

namespace Alvero.Telnedor.Provider.Current
{
    /// <summary>
    /// An instance holds the lookup tables across calls, so the same instance must decode the keys
    /// and contract responses and the messages that refer to them.
    /// </summary>
    public class FastFactory
    {
        /// <summary>
        /// Maps member id to name. Each RSP_GETKEYS response replaces the whole table, and it stays
        /// null until the first one. The depth decoders look a name up here for every bid and offer
        /// level.
        /// </summary>
        Dictionary<int, string> memberkeys;
        /// <summary>
        /// Maps contract id to name. SetContractKeys rebuilds it after each RSP_DIVCONTRACT
        /// response, and it stays null until then.
        /// </summary>
        Dictionary<int, string> contractkeys;
        /// <summary>
        /// When true, depth arrays, contract lists and new-trade messages are read in the
        /// decimal-based layout. Single depths and graphs use one layout either way.
        /// </summary>
        public bool IsNewAPI = false;

        public FastFactory()
        {
            // The licence key is a static setting of the compression library. It is set here,
            // before any Compress or Decompress call, and applies to the whole process.
            Xceed.Compression.Licenser.LicenseKey = "YOUR-XCEED-LICENSE-KEY";
        }

        /// <summary>
        /// Returns the decoded object boxed as object, or null for any message number not listed
        /// below. Callers cast the result to the type that matches the number they passed.
        /// </summary>
        public object GetObject(byte[] data, int msgnr)
        {
            switch (msgnr)
            {
                case (int)DDStreamServiceClient.en_command_id.RSP_GETKEYS:
                    // The member table is kept for later depth decoding as well as returned.
                    memberkeys = GetMemberObject(data);
                    return memberkeys;
                case (int)DDStreamServiceClient.en_command_id.RSP_ORDERDEPTHARRAY:
                    // Only the array form has two layouts; a single depth is always read by
                    // GetDepthObject.
                    if (IsNewAPI) return GetDepthObjectsNew(data);
                    return GetDepthObjects(data);
                case (int)DDStreamServiceClient.en_command_id.RSP_ORDERDEPTH:
                    return GetDepthObject(data);
                case (int)DDStreamServiceClient.en_command_id.RSP_DIVCONTRACT:
                    Contracts list = null;
                    if (IsNewAPI) list = GetContractObjectsNew(data);
                    else list = GetContractObjects(data);
                    // Contract names are stored as a side effect, replacing any earlier table,
                    // before the list is returned.
                    SetContractKeys(list);
                    return list;
                case (int)DDStreamServiceClient.en_command_id.RSP_GETGRAPH:
                    return GetGraphObject(data);
                // Graph-list and daily-graph responses share one payload layout and one decoder.
                case (int)DDStreamServiceClient.en_command_id.RSP_GETGRAPHS:
                    return GetGraphObjects(data);
                case (int)DDStreamServiceClient.en_command_id.RSP_GETDAILYGRAPH:
                    return GetGraphObjects(data);
                case (int)DDStreamServiceClient.en_command_id.RSP_MARK_TO_MARKETS:
                    return GetMTMObjects(data);
                case (int)DDStreamServiceClient.en_command_id.RSP_NEWTRADE:
                    // With IsNewAPI off, trades are read with prices rounded to two places. With
                    // it on, the decimal count comes from the payload.
                    if (IsNewAPI) return GetTradeHistoryObjectsNew(data);
                    return GetTradeHistoryObjects2(data);
            }
            return null;
        }

        /// <summary>
        /// Builds the id-to-name table from DivContracts and ContractName. Dictionary.Add throws
        /// ArgumentException if two contracts share a DivContracts value. An empty list gives an
        /// empty, non-null table.
        /// </summary>
        public void SetContractKeys(Contracts list)
        {
            contractkeys = new Dictionary<int, string>();
            foreach (Contract contract in (Bamboo.Prevalence.Collections.List)list)
            {
                contractkeys.Add((int)contract.DivContracts, contract.ContractName);
            }
        }

        /// <summary>
        /// Reads an uncompressed payload of name/id pairs until the stream ends. Each pair is a
        /// direct string followed by an optimized int, and a repeated id throws from
        /// Dictionary.Add. An empty payload gives an empty table.
        /// </summary>
        Dictionary<int, string> GetMemberObject(byte[] data)
        {
            Dictionary<int,string> keys = new Dictionary<int, string>();
            using (SerializationReader reader = new SerializationReader(data))
            {
                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    string skey = reader.ReadStringDirect();
                    int ikey = reader.ReadOptimizedInt32();
                    keys.Add(ikey, skey);
                }
                reader.Close();
            }
            return keys;
        }

        /// <summary>
        /// Decompresses the payload and reads a leading count, then reads contract records until
        /// the stream ends; the loop stops on stream length, not on the count. Integer fields are
        /// scaled as they are read: BookingFee 250 becomes 2.5, VSR 125 becomes 12.5 and
        /// StrikeInterval 50 becomes 0.5.
        /// </summary>
        Contracts GetContractObjects(byte[] data)
        {
            Contracts contracts = new Contracts();
            data = QuickCompression.Decompress(data, CompressionMethod.Deflated);
            using (SerializationReader reader = new SerializationReader(data))
            {
                int count = reader.ReadOptimizedInt32();
                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    Contract contract = new Contract();
                    contract.ContractName = reader.ReadStringDirect();
                    contract.Description = reader.ReadStringDirect();
                    // The id is stored as short; SetContractKeys widens it back to int for the
                    // table key.
                    contract.DivContracts = (short)reader.ReadOptimizedInt32();
                    contract.Nominal = reader.ReadOptimizedInt32();
                    contract.BookingFee = reader.ReadOptimizedInt32() / 100.0;
                    contract.IMR= reader.ReadOptimizedInt32();
                    contract.CSMR = reader.ReadOptimizedInt32();
                    contract.SSMR = reader.ReadOptimizedInt32();
                    contract.VSR = reader.ReadOptimizedInt32() / 10.0;
                    contract.NE = reader.ReadOptimizedInt32();
                    contract.StrikeInterval = reader.ReadOptimizedInt32() / 100.0;
                    // In this layout the settlement date arrives as a raw tick count.
                    contract.SettlementDate = new DateTime(reader.ReadOptimizedInt64());
                    contracts.Add(contract);
                }

                reader.Close();
            }
            return contracts;
        }


        /// <summary>
        /// Same record layout and scaling as GetContractObjects, except that the settlement date is
        /// read with ReadOptimizedDateTime instead of as raw ticks.
        /// </summary>
        Contracts GetContractObjectsNew(byte[] data)
        {
            Contracts contracts = new Contracts();
            data = QuickCompression.Decompress(data, CompressionMethod.Deflated);
            using (SerializationReader reader = new SerializationReader(data))
            {
                int count = reader.ReadOptimizedInt32();
                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    Contract contract = new Contract();
                    contract.ContractName = reader.ReadStringDirect();
                    contract.Description = reader.ReadStringDirect();
                    contract.DivContracts = (short)reader.ReadOptimizedInt32();
                    contract.Nominal = reader.ReadOptimizedInt32();
                    contract.BookingFee = reader.ReadOptimizedInt32() / 100.0;
                    contract.IMR = reader.ReadOptimizedInt32();
                    contract.CSMR = reader.ReadOptimizedInt32();
                    contract.SSMR = reader.ReadOptimizedInt32();
                    contract.VSR = reader.ReadOptimizedInt32() / 10.0;
                    contract.NE = reader.ReadOptimizedInt32();
                    contract.StrikeInterval = reader.ReadOptimizedInt32() / 100.0;
                    contract.SettlementDate = reader.ReadOptimizedDateTime();
                    contracts.Add(contract);
                }

                reader.Close();
            }
            return contracts;
        }

        /// <summary>
        /// Decodes a delta-encoded trade list: a decimal count and the symbol, then one absolute
        /// record followed by records relative to the previous one. Prices arrive as scaled
        /// integers, converted by GetDoubleValue with the header's decimal count.
        /// </summary>
        TradeHistoryList GetTradeHistoryObjects(byte[] data)
        {
            TradeHistoryList history = new TradeHistoryList();
            data = QuickCompression.Decompress(data, CompressionMethod.Deflated);
            using (SerializationReader reader = new SerializationReader(data))
            {
                short dec = (short)reader.ReadOptimizedInt32();
                history.Symbol = reader.ReadStringDirect();
                TradeHistory lastone = null;
                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    TradeHistory newone = new TradeHistory();
                    if (lastone == null)
                    {
                        // The first record carries the full time as ticks and the full price.
                        newone.Time = new DateTime(reader.ReadOptimizedInt64());
                        newone.Price = (float)GetDoubleValue(reader.ReadOptimizedInt32(),dec);
                        newone.Qty = reader.ReadOptimizedInt32();
                    }
                    else
                    {
                        // Later records store the gap in whole seconds from the previous trade, so
                        // 30 after 10:00:00 gives 10:00:30.
                        newone.Time = lastone.Time.AddSeconds((int)reader.ReadOptimizedInt32());
                        // The direction byte says whether the unsigned price delta is added (1) or
                        // subtracted (2). For any other byte no price is assigned and no delta is
                        // read, so the next field read is the quantity.
                        byte mod = reader.ReadByte();
                        // Example: previous price 101.50, byte 1 and delta 25 with two decimals
                        // give 101.75.
                        if (mod == 1) newone.Price = lastone.Price + (float)GetDoubleValue(reader.ReadOptimizedInt32(), dec);
                        else if (mod == 2) newone.Price = lastone.Price - (float)GetDoubleValue(reader.ReadOptimizedInt32(), dec);
                        newone.Qty = reader.ReadOptimizedInt32();
                    }
                    // Each record's time and price become the base for the next one, so one
                    // misread record shifts every later value.
                    lastone = newone;
                    history.Add(newone);
                }

                reader.Close();
            }
            return history;
        }


        /// <summary>
        /// Same delta scheme as GetTradeHistoryObjects, but the first time is a plain Int64 tick
        /// count and prices are decimals rounded to the header's decimal count, so 12.3456 with 2
        /// becomes 12.35.
        /// </summary>
        TradeHistoryList GetTradeHistoryObjectsNew(byte[] data)
        {
            TradeHistoryList history = new TradeHistoryList();
            data = QuickCompression.Decompress(data, CompressionMethod.Deflated);
            using (SerializationReader reader = new SerializationReader(data))
            {
                int dec = reader.ReadOptimizedInt32();
                history.Symbol = reader.ReadStringDirect();
                TradeHistory lastone = null;
                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    TradeHistory newone = new TradeHistory();
                    if (lastone == null)
                    {
                        newone.Time = new DateTime(reader.ReadInt64());
                        newone.Price = (float)Math.Round(reader.ReadOptimizedDecimal(), dec);
                        newone.Qty = reader.ReadOptimizedInt32();
                    }
                    else
                    {
                        newone.Time = lastone.Time.AddSeconds((int)reader.ReadOptimizedInt32());
                        byte mod = reader.ReadByte();
                        if (mod == 1) newone.Price = lastone.Price + (float)Math.Round(reader.ReadOptimizedDecimal(), dec);
                        else if (mod == 2) newone.Price = lastone.Price - (float)Math.Round(reader.ReadOptimizedDecimal(), dec);
                        newone.Qty = reader.ReadOptimizedInt32();
                    }
                    lastone = newone;
                    history.Add(newone);
                }

                reader.Close();
            }
            return history;
        }


        /// <summary>
        /// Same delta scheme with no decimal-count header: the payload starts with the symbol, and
        /// every decimal price is rounded to two places.
        /// </summary>
        TradeHistoryList GetTradeHistoryObjects2(byte[] data)
        {
            TradeHistoryList history = new TradeHistoryList();
            data = QuickCompression.Decompress(data, CompressionMethod.Deflated);
            using (SerializationReader reader = new SerializationReader(data))
            {
                history.Symbol = reader.ReadStringDirect();
                TradeHistory lastone = null;
                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    TradeHistory newone = new TradeHistory();
                    if (lastone == null)
                    {
                        newone.Time = new DateTime(reader.ReadOptimizedInt64());
                        newone.Price = (float)Math.Round(reader.ReadOptimizedDecimal(), 2);
                        newone.Qty = reader.ReadOptimizedInt32();
                    }
                    else
                    {
                        newone.Time = lastone.Time.AddSeconds((int)reader.ReadOptimizedInt32());
                        byte mod = reader.ReadByte();
                        if (mod == 1) newone.Price = lastone.Price + (float)Math.Round(reader.ReadOptimizedDecimal(), 2);
                        else if (mod == 2) newone.Price = lastone.Price - (float)Math.Round(reader.ReadOptimizedDecimal(), 2);
                        newone.Qty = reader.ReadOptimizedInt32();
                    }
                    lastone = newone;
                    history.Add(newone);
                }

                reader.Close();
            }
            return history;
        }


        /// <summary>
        /// Decodes the older depth array: uncompressed, a leading count, then records until the
        /// stream ends. Names come from contractkeys and members from memberkeys, so both tables
        /// must be loaded first. Prices are scaled integers. Low is absolute, Bid, Offer, Last and
        /// High are offsets above Low, bid levels step down from Bid and offer levels step up from
        /// Offer.
        /// </summary>
        Depths GetDepthObjects(byte[] data)
        {
            Depths depths = new Depths();
            using (SerializationReader reader = new SerializationReader(data))
            {
                int depthcount = reader.ReadOptimizedInt32();
                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    // Any exception inside a record leaves the loop through the break in the
                    // catch, and the depths collected so far are returned.
                    try
                    {
                        Depth depth = new Depth();

                        int bidcount = reader.ReadOptimizedInt32();
                        int offercount = reader.ReadOptimizedInt32();

                        int id = reader.ReadOptimizedInt32();
                        short dec = (short)reader.ReadOptimizedInt32();
                        depth.DecimalPlaces = dec;
                        // The type byte decides which extra fields follow, so it must be read
                        // before the switch.
                        depth.ContractType = (ContractTypes)reader.ReadByte();

                        string contractname = "";
                        if (contractkeys.ContainsKey(id)) contractname = contractkeys[id];

                        // Securities records are then handled as futures, including the Future
                        // naming below.
                        if (depth.ContractType == ContractTypes.Securities) // Mark to markets indicator
                            depth.ContractType = ContractTypes.Future;


                        switch (depth.ContractType)
                        {
                            case ContractTypes.SingleStockFutureOrder:
                            case ContractTypes.Future:
                            case ContractTypes.SingleStockFuture:
                            case ContractTypes.SingleStockOption:
                                // These four types all carry a strike and the cpform string, which
                                // are read for each of them so the stream stays aligned; only
                                // Future and SingleStockOption build a name from them here.
                                // Example: raw strike 1250 with dec 2 gives 12.5.
                                double striknv = GetDoubleValue(reader.ReadOptimizedInt32(), dec); // strike omzetten met dec
                                string cpform = reader.ReadString();
                                if (depth.ContractType == ContractTypes.Future)
                                {
                                    // This needs a name with at least two space-separated words.
                                    // An empty or one-word name throws, and the catch below ends
                                    // the read, so this record and the ones after it are lost.
                                    string[] delem = contractname.Split(' ');
                                    // Example: contract name "X Y", strike 12.5 and cpform "C"
                                    // give "X D Y 12.5 C".
                                    depth.Contract = delem[0]+" D "+delem[1]+" "+striknv.ToString()+" "+cpform;
                                }
                                if (depth.ContractType == ContractTypes.SingleStockOption)
                                {
                                    depth.Contract = contractname + " " + striknv.ToString() + " " + cpform;
                                }
                                break;
                            case ContractTypes.Spread:
                            case ContractTypes.SingleStockFutureSpread:
                                // Spreads carry a second contract id. If either id is missing from
                                // the table, GetSpreadFriendlyName returns an empty name and the
                                // record is dropped at the end.
                                int id2 = reader.ReadOptimizedInt32();
                                string contractname2=""; 
                                if (contractkeys.ContainsKey(id2)) contractname2 = contractkeys[id2];
                                depth.Contract = GetSpreadFriendlyName(contractname, contractname2);
                                break;
                            case ContractTypes.SingleStockOptionStrategy:
                                // Strategies carry a second contract id as well, resolved and
                                // combined in the same way through GetSplitFriendlyName.
                                int id3 = reader.ReadOptimizedInt32();
                                string contractname3 = "";
                                if (contractkeys.ContainsKey(id3)) contractname3 = contractkeys[id3];
                                depth.Contract = GetSplitFriendlyName(contractname, contractname3);
                                break;
                            default:
                                // Other types use the table name as it stands, which is empty for
                                // an unknown id.
                                depth.Contract = contractname;
                                break;
                        }

                        // Example with dec 2: Low 10000 and a Bid offset of 50 give Low 100.00 and
                        // Bid 100.50. The sums are rounded to dec places.
                        depth.Low = (float)GetDoubleValue(reader.ReadOptimizedInt32(), dec);
                        depth.Bid = (float)Math.Round(depth.Low + GetDoubleValue(reader.ReadOptimizedInt32(), dec), dec);
                        depth.Offer = (float)Math.Round(depth.Low + GetDoubleValue(reader.ReadOptimizedInt32(), dec), dec);
                        
                        // Each bid level holds a member id, a quantity, then an offset below the
                        // best Bid, so Bid 100.50 with offset 25 gives 100.25. A member id missing
                        // from the table becomes an empty string.
                        for (int iB = 0; iB < bidcount; iB++)
                        {
                            int memberkey = reader.ReadOptimizedInt32();
                            string member;
                            if (memberkeys.ContainsKey(memberkey)) member = memberkeys[memberkey];
                            else member = "";

                            int qty = reader.ReadOptimizedInt32();
                            double price = Math.Round(depth.Bid - GetDoubleValue(reader.ReadOptimizedInt32(), dec), dec);

                            depth.BidPrinciples.Add(member);
                            depth.BidQtys.Add(qty);
                            depth.BidPrices.Add(price);
                        }

                        // Offer levels mirror the bid levels but add their offset to Offer.
                        for (int iO = 0; iO < offercount; iO++)
                        {
                            int memberkey = reader.ReadOptimizedInt32();
                            string member;
                            if (memberkeys.ContainsKey(memberkey)) member = memberkeys[memberkey];
                            else member = "";
                                
                            int qty = reader.ReadOptimizedInt32();
                            double price = Math.Round(depth.Offer + GetDoubleValue(reader.ReadOptimizedInt32(), dec), dec);

                            depth.OfferPrinciples.Add(member);
                            depth.OfferQtys.Add(qty);
                            depth.OfferPrices.Add(price);
                        }

                        // BidQty and OfferQty are narrowed to short.
                        depth.BidQty = (short)reader.ReadOptimizedInt32();
                        depth.OfferQty = (short)reader.ReadOptimizedInt32();
                        depth.Last = (float)Math.Round(depth.Low + GetDoubleValue(reader.ReadOptimizedInt32(), dec), dec);
                        // LastTime joins two zero-padded integers, so 9 and 5 give 09:05.
                        depth.LastTime = reader.ReadOptimizedInt32().ToString("00") + ":" + reader.ReadOptimizedInt32().ToString("00");
                        depth.High = (float)Math.Round(depth.Low + GetDoubleValue(reader.ReadOptimizedInt32(), dec), dec);
                        depth.Volume = reader.ReadOptimizedInt32();
                        // Change is read as a fixed four-byte integer, unlike the optimized fields
                        // around it, and is scaled by dec without adding Low.
                        depth.Change = (float)GetDoubleValue(reader.ReadInt32(), dec); // als negative getal wordt verzonden: overflow geeft fake waarde
                        depth.Volatility = reader.ReadOptimizedInt32() / 100;
                        // Mid is set only when both sides are positive: Bid 100.50 and Offer
                        // 101.00 give 100.75. It is rounded to two places whatever dec is.
                        if (depth.Bid > 0f && depth.Offer > 0f)
                            depth.Mid = (float)Math.Round(((depth.Bid + depth.Offer) / 2), 2);

                        // Records whose name came out empty are read but not kept.
                        if (depth.Contract != "") depths.Add(depth);
                    }
                    catch (Exception e)
                    {
                        break;
                    }
                }

                reader.Close();

            }
            return depths;
        }

        /// <summary>
        /// Newer depth array layout. The contract name is sent as text, so contractkeys is not
        /// used, and prices are decimals rather than scaled integers. Bid levels are delta-coded
        /// downward from the first bid and offer levels upward, and the first offer may be stated
        /// relative to the first bid.
        /// </summary>
        Depths GetDepthObjectsNew(byte[] data)
        {
            Depths depths = new Depths();
            using (SerializationReader reader = new SerializationReader(data))
            {
                int depthcount = reader.ReadOptimizedInt32();
                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    // The empty catch discards the error, and the loop goes on reading from
                    // wherever the reader stopped instead of ending.
                    try
                    {
                        Depth depth = new Depth();

                        int bidcount = reader.ReadOptimizedInt32();
                        int offercount = reader.ReadOptimizedInt32();
                        depth.Contract = (string)reader.ReadStringDirect();
                        short dec = (short)reader.ReadOptimizedInt32();
                        depth.DecimalPlaces = dec;
                        depth.ContractType = (ContractTypes)reader.ReadByte();
                        depth.Low = (float)reader.ReadOptimizedDecimal();
                        depth.Bid = (float)reader.ReadOptimizedDecimal();
                        depth.Offer = (float)reader.ReadOptimizedDecimal();
                        decimal firstprice = 0;
                        double lastprice = 0;
                        // Example: first bid 100.50 followed by diffs 0.25 and 0.50 gives 100.25
                        // and 99.75, each diff being subtracted from the previous level.
                        for (int iB = 0; iB < bidcount; iB++)
                        {
                            double price;
                            if (iB == 0)
                            {
                                // firstprice is kept for the first offer, which may be stated
                                // relative to it.
                                firstprice = reader.ReadOptimizedDecimal();
                                price = (double)firstprice;
                            }
                            else
                            {
                                decimal diff = reader.ReadOptimizedDecimal();
                                price = (double)(lastprice - (double)diff);
                            }
                            lastprice = price;

                            int memberkey = reader.ReadOptimizedInt32();
                            string member;
                            if (memberkeys.ContainsKey(memberkey)) member = memberkeys[memberkey];
                            else member = "";

                            int qty = reader.ReadOptimizedInt32();

                            depth.BidPrinciples.Add(member);
                            depth.BidQtys.Add(qty);
                            depth.BidPrices.Add(price);
                        }

                        for (int iO = 0; iO < offercount; iO++)
                        {
                            double price;
                            if (iO == 0)
                            {
                                // The flag says whether the first offer diff is added to the first
                                // bid price or is itself the absolute price. With no bids,
                                // firstprice is still 0, so both readings give the diff. Example:
                                // first bid 100.50, flag true and diff 0.50 give 101.00.
                                bool isfirstprice = reader.ReadBoolean();
                                decimal diff = reader.ReadOptimizedDecimal();
                                if (isfirstprice) price = (double)(firstprice + diff);
                                else price = (double)diff;
                            }
                            else
                            {
                                decimal diff = reader.ReadOptimizedDecimal();
                                // Later offers step upward from the previous offer.
                                price = lastprice + (double)diff;
                            }
                            lastprice = price;

                            int memberkey = reader.ReadOptimizedInt32();
                            string member;
                            if (memberkeys.ContainsKey(memberkey)) member = memberkeys[memberkey];
                            else member = "";

                            int qty = reader.ReadOptimizedInt32();

                            depth.OfferPrinciples.Add(member);
                            depth.OfferQtys.Add(qty);
                            depth.OfferPrices.Add(price);
                        }

                        depth.BidQty = (short)reader.ReadOptimizedInt32();
                        depth.OfferQty = (short)reader.ReadOptimizedInt32();
                        depth.Last = (float)reader.ReadOptimizedDecimal();
                        depth.LastTime = reader.ReadOptimizedInt32().ToString("00") + ":" + reader.ReadOptimizedInt32().ToString("00");
                        depth.High = (float)reader.ReadOptimizedDecimal();
                        // Volume is sent as a decimal and cast to int, which drops any fraction.
                        depth.Volume = (int)reader.ReadOptimizedDecimal();
                        depth.Change = (float)reader.ReadOptimizedDecimal();
                        depth.Volatility = (float)reader.ReadOptimizedDecimal();
                        if (depth.Bid > 0f && depth.Offer > 0f)
                            depth.Mid = (float)Math.Round(((depth.Bid + depth.Offer) / 2), 2);

                        // As in the older layout, records with an empty name are not kept.
                        if (depth.Contract != "") depths.Add(depth);
                    }
                    catch (Exception e)
                    {
                    }
                }

                reader.Close();

            }
            return depths;
        }

        /// <summary>
        /// Decodes one uncompressed depth with the same price scheme as GetDepthObjectsNew, except
        /// that the name comes first and the counts follow it. An exception is discarded and the
        /// Depth is returned filled as far as the read got, so callers can get a partly filled
        /// object rather than null.
        /// </summary>
        Depth GetDepthObject(byte[] data)
        {
            Depth depth = null;
            using (SerializationReader reader = new SerializationReader(data))
            {
                depth = new Depth();
                try
                {
                    depth.Contract = reader.ReadStringDirect();
                    int bidcount = reader.ReadOptimizedInt32();
                    int offercount = reader.ReadOptimizedInt32();

                    short dec = (short)reader.ReadOptimizedInt32();
                    depth.DecimalPlaces = dec;
                    depth.ContractType = (ContractTypes)reader.ReadByte();
                    depth.Low = (float)reader.ReadOptimizedDecimal();
                    depth.Bid = (float)reader.ReadOptimizedDecimal();
                    depth.Offer = (float)reader.ReadOptimizedDecimal();
                    decimal firstprice = 0;
                    double lastprice = 0;
                    for (int iB = 0; iB < bidcount; iB++)
                    {
                        double price;
                        if (iB == 0)
                        {
                            firstprice = reader.ReadOptimizedDecimal();
                            price = (double)firstprice;
                        }
                        else
                        {
                            decimal diff = reader.ReadOptimizedDecimal();
                            price = (double)(lastprice - (double)diff);
                        }
                        lastprice = price;

                        int memberkey = reader.ReadOptimizedInt32();
                        string member;
                        if (memberkeys.ContainsKey(memberkey)) member = memberkeys[memberkey];
                        else member = "";

                        int qty = reader.ReadOptimizedInt32();

                        depth.BidPrinciples.Add(member);
                        depth.BidQtys.Add(qty);
                        depth.BidPrices.Add(price);
                    }

                    for (int iO = 0; iO < offercount; iO++)
                    {
                        double price;
                        if (iO == 0)
                        {
                            bool isfirstprice = reader.ReadBoolean();
                            decimal diff = reader.ReadOptimizedDecimal();
                            if (isfirstprice) price = (double)(firstprice + diff);
                            else price = (double)diff;
                        }
                        else
                        {
                            decimal diff = reader.ReadOptimizedDecimal();
                            price = lastprice + (double)diff;
                        }
                        lastprice = price;

                        int memberkey = reader.ReadOptimizedInt32();
                        string member;
                        if (memberkeys.ContainsKey(memberkey)) member = memberkeys[memberkey];
                        else member = "";

                        int qty = reader.ReadOptimizedInt32();

                        depth.OfferPrinciples.Add(member);
                        depth.OfferQtys.Add(qty);
                        depth.OfferPrices.Add(price);
                    }

                    depth.BidQty = (short)reader.ReadOptimizedInt32();
                    depth.OfferQty = (short)reader.ReadOptimizedInt32();
                    depth.Last = (float)reader.ReadOptimizedDecimal();
                    depth.LastTime = reader.ReadOptimizedInt32().ToString("00") + ":" + reader.ReadOptimizedInt32().ToString("00");
                    depth.High = (float)reader.ReadOptimizedDecimal();
                    depth.Volume = (int)reader.ReadOptimizedDecimal();
                    depth.Change = (float)reader.ReadOptimizedDecimal();
                    depth.Volatility = (float)reader.ReadOptimizedDecimal();
                    if (depth.Bid > 0f && depth.Offer > 0f)
                        depth.Mid = (float)Math.Round(((depth.Bid + depth.Offer) / 2), 2);
                }
                catch (Exception e)
                {
                }
            }
            return depth;
        }

        /// <summary>
        /// Decodes one uncompressed bar. The contract id is looked up with the indexer, so an id
        /// missing from contractkeys throws KeyNotFoundException to the caller, and a null table
        /// throws as well. Open, High and Close are offsets above Low: with dec 1, Low 995 and an
        /// Open offset of 10 give 99.5 and 100.5.
        /// </summary>
        Graph GetGraphObject(byte[] data)
        {
            Graph graph = new Graph();
            using (SerializationReader reader = new SerializationReader(data))
            {
                short dec = (short)reader.ReadOptimizedInt32();
                graph.Contract = (string)contractkeys[reader.ReadOptimizedInt32()];
                graph.Interval = (short)reader.ReadOptimizedInt32();
                graph.GraphDate = new DateTime(reader.ReadOptimizedInt64());
                graph.Low = (float)GetDoubleValue(reader.ReadOptimizedInt32(), dec);
                graph.Open = graph.Low + (float)GetDoubleValue(reader.ReadOptimizedInt32(), dec);
                graph.High = graph.Low + (float)GetDoubleValue(reader.ReadOptimizedInt32(), dec);
                graph.Close = graph.Low + (float)GetDoubleValue(reader.ReadOptimizedInt32(), dec);
                graph.Volume = (int)reader.ReadOptimizedInt32();
                reader.Close();
            }
            return graph;
        }

        /// <summary>
        /// Decompresses, reads one decimal count that applies to every bar, then reads bars in the
        /// GetGraphObject layout until the stream ends. Unlike that method, an unknown id does not
        /// throw here.
        /// </summary>
        List<Graph> GetGraphObjects(byte[] data)
        {
            List<Graph> list = new List<Graph>();
            data = QuickCompression.Decompress(data, CompressionMethod.Deflated);
            using (SerializationReader reader = new SerializationReader(data))
            {
                short dec = (short)reader.ReadOptimizedInt32();
                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    Graph graph = new Graph();
                    int key = reader.ReadOptimizedInt32();
                    graph.Contract = contractkeys.ContainsKey(key) ? (string)contractkeys[key] : "";
                    // This replaces an empty name, including one for an id missing from the map.
                    if (graph.Contract == "") graph.Contract = "UNKNOWN";
                    graph.Interval = (short)reader.ReadOptimizedInt32();
                    graph.GraphDate = new DateTime(reader.ReadOptimizedInt64());
                    graph.Low = (float)GetDoubleValue(reader.ReadOptimizedInt32(), dec);
                    graph.Open = graph.Low + (float)GetDoubleValue(reader.ReadOptimizedInt32(), dec);
                    graph.High = graph.Low + (float)GetDoubleValue(reader.ReadOptimizedInt32(), dec);
                    graph.Close = graph.Low + (float)GetDoubleValue(reader.ReadOptimizedInt32(), dec);
                    graph.Volume = (int)reader.ReadOptimizedInt32();
                    list.Add(graph);
                }
                reader.Close();
            }
            return list;
        }

        /// <summary>
        /// Decompresses and reads mark-to-market records until the stream ends. Prices and
        /// volatility are read as hundredths, so 12345 becomes 123.45, while volume and open
        /// interest are plain counts. Records whose id is not in contractkeys are read and dropped.
        /// </summary>
        MarkToMarkets GetMTMObjects(byte[] data)
        {
            MarkToMarkets list= new MarkToMarkets();
            data = QuickCompression.Decompress(data, CompressionMethod.Deflated);
            using (SerializationReader reader = new SerializationReader(data))
            {
                short dec = (short)reader.ReadOptimizedInt32();
                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    MarkToMarket mtm = new MarkToMarket();
                    int key = reader.ReadOptimizedInt32();
                    if(contractkeys.ContainsKey(key)) mtm.Contract = (string)contractkeys[key];
                    else mtm.Contract = "";
                    mtm.MarkTo = (double)reader.ReadOptimizedInt32() / 100.0;
                    mtm.LastBid = (double)reader.ReadOptimizedInt32() / 100.0;
                    mtm.LastOffer = (double)reader.ReadOptimizedInt32() / 100.0;
                    mtm.PreviousClose = (double)reader.ReadOptimizedInt32() / 100.0;
                    mtm.Volatility = (double)reader.ReadOptimizedInt32() / 100.0;
                    mtm.DaysVolume = (double)reader.ReadOptimizedInt32();
                    mtm.OpenInterest = (double)reader.ReadOptimizedInt32();
                    if(mtm.Contract != "") list.Add(mtm);
                }
                reader.Close();
            }
            return list;
        }

        /// <summary>
        /// Scales a wire integer by its decimal count: 1234 gives 123.4 with dec 1 and 12.34 with
        /// dec 2. Any other dec, including 0 or 3, returns the value unscaled, so 1234 stays 1234.
        /// Rounding trims the binary error of multiplying by 0.1 or 0.01.
        /// </summary>
        private double GetDoubleValue(int value, short dec)
        {
            switch(dec)
            {
                case 1:
                    return (double)Math.Round((double)(value * 0.1), 1);
                case 2:
                    return (double)Math.Round((double)(value * 0.01), 2);
            }
            return (double)value;
        }

        /// <summary>
        /// Builds a strategy name from two option names. Each name needs at least five characters
        /// and a space-separated second word, or Substring or the index throws. The first three
        /// characters are the symbol, the character at index 4 is the month, and the second word is
        /// the strike. Example: names starting ABC with month 0 and strikes 50 and 55 give ABC10
        /// 50-55.
        /// </summary>
        private string GetSplitFriendlyName(string pFirstName, string pSecondName)
        {
            if (pFirstName == "" || pSecondName == "") return "";
            string sFirstSymbol = pFirstName.Substring(0, 3);
            string sFirstMonth = pFirstName.Substring(4, 1);
            string sSecondSymbol = pSecondName.Substring(0, 3);
            string sSecondMonth = pSecondName.Substring(4, 1);

            string[] splis = pFirstName.Split(char.Parse(" "));
            string sStrikePrice = splis[1];

            splis = pSecondName.Split(char.Parse(" "));
            string sStrikePrice2 = splis[1];

            // Single-digit months get a leading zero and 0 stands for 10, so 3 becomes 03 and 0
            // becomes 10.
            sFirstMonth = "0" + sFirstMonth;
            sSecondMonth = "0" + sSecondMonth;
            if (sSecondMonth == "00") sSecondMonth = "10";
            if (sFirstMonth == "00") sFirstMonth = "10";

            return sFirstSymbol + sFirstMonth + " " + sStrikePrice + "-" + sStrikePrice2;
        }

        /// <summary>
        /// Builds a spread name from two contract names, parsed as in GetSplitFriendlyName. The
        /// result is the first symbol and month, a dash, the second symbol and month, then the
        /// first name's second word. Example: ABC with month 3 and ABD with month 6, second word
        /// 50, give ABC03-ABD06 50.
        /// </summary>
        private string GetSpreadFriendlyName(string pFirstName, string pSecondName)
        {
            if (pFirstName == "" || pSecondName == "") return "";
            string sFirstSymbol = pFirstName.Substring(0, 3);
            string sFirstMonth = pFirstName.Substring(4, 1);
            string sSecondSymbol = pSecondName.Substring(0, 3);
            string sSecondMonth = pSecondName.Substring(4, 1);

            string[] splis = pFirstName.Split(char.Parse(" "));
            string sStrikePrice = splis[1];

            sFirstMonth = "0" + sFirstMonth;
            sSecondMonth = "0" + sSecondMonth;
            if (sSecondMonth == "00") sSecondMonth = "10";
            if (sFirstMonth == "00") sFirstMonth = "10";

            return sFirstSymbol + sFirstMonth + "-" + sSecondSymbol + sSecondMonth + " " + sStrikePrice;
        }

        /// <summary>
        /// Encodes trades for one symbol into a Deflate-compressed buffer: the symbol, the first
        /// trade's price as an int, then for each trade a time record and a signed price change
        /// from the previous trade. The list must hold at least one trade, since trades[0] is read
        /// first.
        /// </summary>
        public byte[] GetTradeBuffer(string symbol, List<Trader.Data.Trade> trades, byte[] compare)
        {
            byte[] data;
            using (SerializationWriter writer = new SerializationWriter(100))
            {
                writer.WriteStringDirect(symbol);

                DateTime lasttime = DateTime.MinValue;
                double lasttradex100 = trades[0].Price;

                writer.WriteOptimized((int)lasttradex100);
                foreach (Alvero.Trader.Data.Trade trade in trades)
                {
                    if (lasttime == DateTime.MinValue)
                    {
                        // The first trade always gets a full timestamp, flagged 1.
                        writer.WriteOptimized((int)1);
                        writer.WriteOptimized(trade.Time);
                    }
                    else
                    {
                        TimeSpan diff = trade.Time.Subtract(lasttime);
                        // A full timestamp is also written when the gap is at least 24 hours.
                        // TotalDays is truncated, so a 23-hour gap still counts as intraday.
                        if ((int)diff.TotalDays > 0)
                        {
                            writer.WriteOptimized((int)1); // daily record
                            writer.WriteOptimized(trade.Time);
                        }
                        else
                        {
                            writer.WriteOptimized((int)0); // intraday record
                            diff = trade.Time.Subtract(lasttime);
                            // Intraday gaps are written as whole seconds, truncated, so 2.9
                            // seconds is written as 2.
                            writer.WriteOptimized((int)(diff.TotalMilliseconds / 1000));
                        }
                    }

                    // The change is written as a sign flag, 0 for zero or up and 1 for down, then
                    // its magnitude cast to int, which drops any fraction. Example: prices 100,
                    // 102 and 99 give 0 and 0, then 0 and 2, then 1 and 3.
                    double diffx100 = trade.Price - lasttradex100;
                    if (diffx100 >= 0) writer.WriteOptimized((int)0);
                    else
                    {
                        writer.WriteOptimized((int)1);
                        diffx100 = diffx100 * -1;
                    }

                    writer.WriteOptimized((int)diffx100);

                    // Each trade becomes the base for the next time gap and price delta.
                    lasttime = trade.Time;
                    lasttradex100 = trade.Price;
                }
                data = writer.ToByteArray();
                writer.Close();
            }
            // The serialized bytes are compressed at the highest level before they are returned.
            data = QuickCompression.Compress(data, CompressionMethod.Deflated, CompressionLevel.Highest);
            compare  = QuickCompression.Compress(compare, CompressionMethod.Deflated, CompressionLevel.Highest);
            return data;
        }


    }
}

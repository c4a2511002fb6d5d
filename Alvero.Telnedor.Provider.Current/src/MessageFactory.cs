/*
 * Converts between trading message objects and the compressed, framed byte blocks exchanged with
 * the server. GetBuffer picks an encoder by message number. Each encoder builds raw bytes from
 * BinaryWriter fields, BinaryFormatter, or the type's own Encode, and CompressBuffer wraps them as
 * a number, a length, Deflate data and an end marker. GetMessage goes the other way: it
 * decompresses a payload when its number needs it and decodes it into an object. The FastFactory
 * instance is shared by both directions: receiving message 240 switches later outgoing orders 20
 * and 155 to the newer format 224, and message 114 loads its contract keys.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Text;
using Alvero.Trader.Data;
using Alvero.GardeVex.Data;
using Alvero.Syvirix.API;
using System.Net.Sockets;
using Ralmedex.Telnedor;
using Alvero.Trader.Framework.LoginForm;
using System.Collections.Concurrent;
using Alvero.Serialization.Fast;
using MarkToMarket = Ralmedex.Telnedor.MarkToMarket;
using MarkToMarkets = Ralmedex.Telnedor.MarkToMarkets;
using System.IO.Compression;



namespace Alvero.Telnedor.Provider.Current
{
    /// <summary>
    /// Stateful between calls: what GetMessage receives can change how GetBuffer encodes, so
    /// sending and receiving on one connection should share a single instance.
    /// </summary>
    public class MessageFactory
    {
        /// <summary>
        /// Holds the IsNewAPI flag and the contract keys, and decodes the messages with numbers 182
        /// to 190; GetMessage updates it and GetBuffer reads IsNewAPI.
        /// </summary>
        private FastFactory fastFactory;
        public MessageFactory()
        {
            fastFactory = new FastFactory();
            // Licenser.LicenseKey is set through the class rather than an instance, so this
            // affects the whole process; it runs here so the key is in place before any compress
            // or decompress call in this class.
            Xceed.Compression.Licenser.LicenseKey="XCEED-LICENSE-KEY-PLACEHOLDER";
        }

        #region CreateMessages
        /// <summary>
        /// Message numbers listed below are the only ones encoded; any other number returns null
        /// rather than throwing. msg must already be the type its case casts to, otherwise the cast
        /// throws InvalidCastException.
        /// </summary>
        public byte[] GetBuffer(byte msgnr, object msg)
        {
            switch (msgnr)
            {
                case 1:
                    return GetLoginBuffer((LoginArgs)msg, msgnr);
                case 20:
                    // IsNewAPI starts out however FastFactory sets it and becomes true once
                    // GetMessage has seen message 240; after that a plain order (20) and a
                    // stoploss order (155) take the same path, framed as 224.
                    if (fastFactory.IsNewAPI)
                    {
                        return GetPlaceOrderBufferNew((Alvero.Trader.Data.SingleOrder)msg);
                    }
                    return GetPlaceOrderBuffer((Alvero.Trader.Data.SingleOrder)msg);
                case 155:
                    if (fastFactory.IsNewAPI)
                    {
                        return GetPlaceOrderBufferNew((Alvero.Trader.Data.SingleOrder)msg);
                    }
                    return GetStoplossOrderBuffer((Alvero.Trader.Data.SingleOrder)msg);
                case 21:
                    return GetSuspendOrderBuffer((Alvero.Trader.Data.OrderCancelRequest)msg);
                case 200:
                    return GetEchoBuffer();
                case 89:
                    return GetObjectBuffer((Ralmedex.Telnedor.Password)msg, msgnr);
                case 18:
                    return GetAddDealsBuffer((System.Collections.Generic.List<int>)msg);
                case 88:
                    return GetAddDealsBuffer((string)msg);
                case 37:
                    return GetAssignDealBuffer((Ralmedex.Telnedor.AssignDeal)msg);
                case 126:
                    return GetReportDealsBuffer((Ralmedex.Telnedor.ReportParams)msg);
                case 218:
                    return GetPlaceOrderBufferNew((Alvero.GardeVex.Data.SingleOrder)msg);
                case 234:
                    // One number carries both actions: an OrderReplaceRequest is framed as a
                    // replace, and anything else is cast to OrderCancelRequest and framed as a
                    // cancel.
                    if(msg is Alvero.Trader.Data.OrderReplaceRequest)
                    {
                        return GetOrderReplaceBuffer((Alvero.Trader.Data.OrderReplaceRequest)msg);
                    }
                    return GetOrderCancelBuffer((Alvero.Trader.Data.OrderCancelRequest)msg);
                case 230:
                    return GetSubscribeBuffer((Alvero.GardeVex.Data.Subscribe)msg);
                case 251:
                    return GetReportOnlyDealBuffer((Alvero.Syvirix.API.ReportOnlyDeal)msg);
            }
            return null;
        }



        /// <summary>
        /// Maps the trader order onto the newer order type. The IsStoploss flag in the body, not
        /// the message number, tells a stoploss from a normal order, because both are framed as
        /// 224.
        /// </summary>
        private byte[] GetPlaceOrderBufferNew(Alvero.Trader.Data.SingleOrder order)
        {
            Alvero.GardeVex.Data.TelnedorOrder so = new TelnedorOrder();
            so.BidType = TelnedorBidType.Normal;
            // Any side other than Bid, including any further enum values, becomes Sell.
            if (order.Side == Alvero.Trader.Data.Side.Bid)
                so.Side = Alvero.GardeVex.Data.Side.Buy;
            else
                so.Side = Alvero.GardeVex.Data.Side.Sell;

            so.Account = order.Account;
            so.ContractType = TelnedorContractType.Future;
            if (order.OrderType == Alvero.Trader.Data.OrderType.Stoploss)
                so.IsStoploss = true;
            else
                so.IsStoploss = false;

            so.Price = order.OrderPrice;
            so.Qty = order.OrderQty;
            so.SlipPoints = order.StoplossSlipTicks;
            so.Symbol = order.Symbol;
            so.UserCode = order.ClientOrderID;
            so.ContractType = TelnedorContractType.Future;
            byte[] buf = so.Encode();
            buf = CompressBuffer(buf, 224);
            return buf;
        }

        /// <summary>
        /// This order type already has the newer shape, so it is encoded as is and framed as 218.
        /// </summary>
        private byte[] GetPlaceOrderBufferNew(Alvero.GardeVex.Data.SingleOrder order)
        {
            byte[] buf = order.Encode();
            buf = CompressBuffer(buf, 218);
            return buf;
        }

        private byte[] GetSubscribeBuffer(Alvero.GardeVex.Data.Subscribe subscribe)
        {
            byte[] buf = subscribe.Encode();
            buf = CompressBuffer(buf, 230);
            return buf;
        }

        /// <summary>
        /// Uses the deal's own Write2 layout, which GetMessage reads back with Read2 for messages
        /// 251 and 252.
        /// </summary>
        private byte[] GetReportOnlyDealBuffer(Alvero.Syvirix.API.ReportOnlyDeal deal)
        {
            byte[] buf;
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(ms))
                {
                    deal.Write2(writer);
                }
                // ToArray is taken after the writer is disposed; a MemoryStream still returns its
                // contents once closed, so nothing is lost.
                buf = ms.ToArray();
            }
            byte[] compBuffer= CompressBuffer(buf, 251);
            return compBuffer;
        }
        /// <summary>
        /// Cancel and replace share message 234 and the CancelReplaceOrder type, told apart by
        /// IsReplace; a cancel leaves price and trigger price unset.
        /// </summary>
        private byte[] GetOrderCancelBuffer(Alvero.Trader.Data.OrderCancelRequest ocr)
        {
            Alvero.GardeVex.Data.CancelReplaceOrder cro = new Alvero.GardeVex.Data.CancelReplaceOrder();
            cro.Account = ocr.Account;
            cro.ClientID = ocr.ClientID;
            cro.ClientOrderID = ocr.ClientOrderID;
            cro.OrderId = ocr.OrderId;
            cro.OrderQuantity = ocr.OrderQuantity;
            cro.OriginalClientOrderID = ocr.OriginalClientOrderID;
            cro.Side = ocr.Side == Trader.Data.Side.Bid ? GardeVex.Data.Side.Buy : GardeVex.Data.Side.Sell;
            cro.Symbol = ocr.Symbol;
            cro.TransactTime = ocr.TransactTime;
            cro.Broker = ocr.Broker;
            // An end-of-day deal type is sent as a currency future; every other deal type is sent
            // as a plain future.
            if (ocr.DealType == Trader.Data.DealType.EndOfDay)
            {
                cro.SecurityType = GardeVex.Data.SecurityType.CurrencyFuture;
            }
            else
            {
                cro.SecurityType = GardeVex.Data.SecurityType.Future;
            }
            cro.IsReplace = false;

            byte[] buf = cro.Encode();
            buf = CompressBuffer(buf, 234);
            return buf;
        }

        /// <summary>
        /// Same field mapping as GetOrderCancelBuffer, except that the new volume and new price
        /// replace the quantity and a price, and a trigger price is added.
        /// </summary>
        private byte[] GetOrderReplaceBuffer(Alvero.Trader.Data.OrderReplaceRequest ocr)
        {
            Alvero.GardeVex.Data.CancelReplaceOrder cro = new Alvero.GardeVex.Data.CancelReplaceOrder();
            cro.Account = ocr.Account;
            cro.ClientID = ocr.ClientID;
            cro.ClientOrderID = ocr.ClientOrderID;
            cro.OrderId = ocr.OrderId;
            cro.OrderQuantity = ocr.NewVolume;
            cro.OrderPrice = ocr.NewPrice;
            cro.OriginalClientOrderID = ocr.OriginalClientOrderID;
            cro.Side = ocr.Side == Trader.Data.Side.Bid ? GardeVex.Data.Side.Buy : GardeVex.Data.Side.Sell;
            cro.Symbol = ocr.Symbol;
            cro.TransactTime = ocr.TransactTime;
            cro.Broker = ocr.Broker;
            cro.TriggerPrice = ocr.TriggerPrice;
            if (ocr.DealType == Trader.Data.DealType.EndOfDay)
            {
                cro.SecurityType = GardeVex.Data.SecurityType.CurrencyFuture;
            }
            else
            {
                cro.SecurityType = GardeVex.Data.SecurityType.Future;
            }
            // Set to true so the receiver treats this 234 message as a replace instead of a
            // cancel.
            cro.IsReplace = true;
            byte[] buf = cro.Encode();
            buf = CompressBuffer(buf, 234);
            return buf;
        }

        /// <summary>
        /// Older order format for message 20, used while IsNewAPI is false; the object is
        /// serialized with BinaryFormatter, not hand-written fields.
        /// </summary>
        private byte[] GetPlaceOrderBuffer(Alvero.Trader.Data.SingleOrder order)
        {
            Ralmedex.Telnedor.PlaceOrder po = new Ralmedex.Telnedor.PlaceOrder();
            po.BidType = 'N';
            // Takes the first letter of the side's enum name in upper case, so Side.Bid gives 'B';
            // the letter depends entirely on how the enum members are spelled.
            po.BS = char.Parse(order.Side.ToString().Substring(0, 1).ToUpper());
            po.Contract = order.Symbol;
            po.ReferenceCode = order.ClientOrderID;
            po.SYVIRIXCode = order.Account;
            po.Qty = order.OrderQty;
            // The order price is narrowed to single precision here, so digits beyond float
            // precision are dropped.
            po.Price = (float)order.OrderPrice;
            po.ContractType = ContractTypes.Future;
            return GetObjectBuffer(po, 20);
        }
        /// <summary>
        /// The deal numbers are copied into a non-generic ArrayList, so the serialized stream
        /// carries an ArrayList of ints rather than a List&lt;int&gt;.
        /// </summary>
        private byte[] GetAddDealsBuffer(System.Collections.Generic.List<int> deals)
        {
            ArrayList al = new ArrayList(deals);
            return GetObjectBuffer(al, 18);
        }
        private byte[] GetAssignDealBuffer(Ralmedex.Telnedor.AssignDeal ad)
        {
            return GetObjectBuffer(ad, 37);
        }
        /// <summary>
        /// Message 88 carries just one length-prefixed string, the account, with no object
        /// serialization.
        /// </summary>
        private byte[] GetAddDealsBuffer(string account)
        {
            byte[] buf;
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(ms))
                {
                    writer.Write(account);
                    buf = ms.ToArray();
                    writer.Close();
                }
                ms.Close();
            }
            return CompressBuffer(buf, 88);
        }
        /// <summary>
        /// An empty Echo object framed as 200; GetMessage also lists 200 among the BinaryFormatter
        /// messages.
        /// </summary>
        private byte[] GetEchoBuffer()
        {
            Ralmedex.Telnedor.Echo e = new Echo();
            return GetObjectBuffer(e, 200);
        }
		private byte[] GetReportDealsBuffer(Ralmedex.Telnedor.ReportParams msg)
		{
			return GetObjectBuffer(msg, 126);
		}

        /// <summary>
        /// Older stoploss format for message 155, used while IsNewAPI is false; unlike
        /// GetPlaceOrderBuffer, the side letter is written as a string and slip points are added.
        /// </summary>
        private byte[] GetStoplossOrderBuffer(Alvero.Trader.Data.SingleOrder order)
        {
            Ralmedex.Telnedor.StoplossOrder so = new Ralmedex.Telnedor.StoplossOrder();
            so.BidType = 'N';
            so.BuySell = order.Side.ToString().Substring(0, 1).ToUpper();
            so.Contract = order.Symbol;
            so.ReferenceCode = order.ClientOrderID;
            so.SYVIRIXCode = order.Account;
            so.Qty = order.OrderQty;
            so.Price = (float)order.OrderPrice;
            so.SlipPoints = (float)order.StoplossSlipTicks;
            so.ContractType = ContractTypes.Future;
            return GetObjectBuffer(so, 155);
        }

        /// <summary>
        /// The body layout and the message number both depend on the order type: a stoploss sends
        /// the reference as a string under 25, and every other order sends it as a four-byte int
        /// under 21.
        /// </summary>
        private byte[] GetSuspendOrderBuffer(Alvero.Trader.Data.OrderCancelRequest msg)
        {
            byte[] buf;
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(ms))
                {
                    // int.Parse throws FormatException or OverflowException when
                    // OriginalClientOrderID is not a whole number within int range, so
                    // non-stoploss references must be numeric; "123" becomes the bytes 7B 00 00
                    // 00.
                    if (msg.OrderType != Alvero.Trader.Data.OrderType.Stoploss)
                        writer.Write(int.Parse(msg.OriginalClientOrderID));
                    else
                        writer.Write(msg.OriginalClientOrderID);
                    buf = ms.ToArray();
                    writer.Close();
                }
                ms.Close();
            }
            return CompressBuffer(buf, msg.OrderType == Alvero.Trader.Data.OrderType.Stoploss ? (byte)25 : (byte)21);
        }

        /// <summary>
        /// Writes user name, password and version in that order with no separators; the receiver
        /// has to read them back in the same order.
        /// </summary>
        private byte[] GetLoginBuffer(LoginArgs msg, byte msgnr)
        {
            byte[] buf;
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(ms))
                {
                    writer.Write(msg.UserName);
                    writer.Write(msg.Password);
                    writer.Write(msg.Version);
                    buf = ms.ToArray();
                    writer.Close();
                }
                ms.Close();
            }
            return CompressBuffer(buf, msgnr);
        }
        /// <summary>
        /// Builds the frame every outgoing message uses: one byte message number, a four-byte
        /// little-endian length of the compressed data, the compressed bytes, then the five ASCII
        /// bytes of the end marker. For 100 compressed bytes the frame is 1 + 4 + 100 + 5 = 110
        /// bytes.
        /// </summary>
        private byte[] CompressBuffer(byte[] data, byte xb)
        {

            byte[] buf;
            byte[] b = Encoding.ASCII.GetBytes("#EOF#");
            // Compresses with Deflate at the highest level; GetMessage reverses this with the same
            // Deflate method.
            data = Xceed.Compression.QuickCompression.Compress(data, Xceed.Compression.CompressionMethod.Deflated, Xceed.Compression.CompressionLevel.Highest);
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(ms))
                {
                    writer.Write(xb);
                    // The length counts only the compressed data, not the number byte or the end
                    // marker.
                    writer.Write(data.Length);
                    writer.Write(data);
                    writer.Write(b);
                    buf = ms.ToArray();
                    writer.Close();
                    
                }
                ms.Close();
            }
            return buf;
        }

        #endregion

        #region ReadMessages

        /// <summary>
        /// data must start with the message body, at least length bytes of it, and msgnr says how
        /// to decode it. Cases that only pass through, such as 202 to 204, 6, 154, 160 and 170, and
        /// any number not listed return null, so callers must allow a null result.
        /// </summary>
        public object GetMessage(byte[] data, int msgnr, int length)
        {
            object msg = null;
            byte[] dataAnno;
            // This runs before decoding, so the switch to the newer order format takes effect even
            // if decoding message 240 throws.
            if (msgnr == 240)
            {
                fastFactory.IsNewAPI = true;
            }

            using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
            {
                switch (msgnr)
                {
                    #region ObjectMessages
                    case 13:
                    case 17:
                    case 19:
                    case 21:
                    case 24:
                    case 31:
                    case 34:
                    case 35:
                    case 45:
                    case 46:
                    case 75:
                    case 76:
                    case 77:
                    case 87:
                    case 88:
                    case 89:
                    case 100:
                    case 111:
                    case 113:
                    case 115:
                    case 118:
                    case 119:
                    case 120:
                    case 123:
                    case 125:
                    case 200:
                    case 210:
                    case 214:
                    case 215:
                    case 217:
                    case 220:
                    case 240:
                        // Every one of these numbers holds a BinaryFormatter object inside Deflate
                        // data; the object's type comes from the stream, so the result can be any
                        // type the binder lets through.
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        msg = GetObjectFromStream(dataAnno);
                        break;
                    case 114:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        msg = GetObjectFromStream(dataAnno);
                        // If the decoded object is not a Contracts instance, the as cast passes
                        // null to SetContractKeys; the decoded object is still returned either
                        // way.
                        fastFactory.SetContractKeys(msg as Ralmedex.Telnedor.Contracts);
                        break;
                    case 127:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        // Wraps the decoded object so that callers can tell message 127 apart from
                        // the ordinary object messages.
                        UnknownData ud = new UnknownData();
                        ud.Data = GetObjectFromStream(dataAnno);
                        msg = ud;
                        break;
                    case 30:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        Ralmedex.Telnedor.InfoMessage im = new InfoMessage();
                        // The decoded object must be a string; any other type makes this cast
                        // throw InvalidCastException.
                        string object_message = (string)GetObjectFromStream(dataAnno);
                        im.Message = object_message;
                        msg = im;
                        break;
                    
                    case 182:
                    case 183:
                    case 184:
                    case 185:
                    case 188:
                    case 190:
                        // These numbers are not Deflate-decompressed here; the raw bytes go
                        // straight to FastFactory together with the message number.
                        msg = fastFactory.GetObject(reader.ReadBytes(length), msgnr);
                        break;
                    #endregion
                    #region DepthMessage
                    case 121:
                    case 14:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        // Messages 121 and 14 share the same depth layout, which may hold several
                        // depth records one after another.
                        msg = ReadDepth(dataAnno);
                        break;

                    case 191:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        msg = ReadTrade(dataAnno);
                        break;

                    #endregion
                    #region PassMessages
                    case 202:
                    case 203:
                        break;
                    case 204:
                        break;
                    #endregion
                    #region MTMMessage
                    case 130:
                    case 65:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        msg = ReadMTM(dataAnno);
                        break;
                    #endregion
                    #region ExchangeMessage
                    case 3:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        msg = ReadExchangeStatus(dataAnno);
                        break;
                    case 4:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        msg = ReadMarketTimes(dataAnno);
                        break;
                    #endregion
                    #region LoginMessages
                    case 60:
                        // Login start and finish carry no body, so nothing is read and a fresh
                        // marker object is returned.
                        msg = new StartLogin();
                        break;
                    case 61:
                        msg = new FinishedLogin();
                        break;
                    #endregion
                    #region InfoMessages
                    case 6:
                    case 154:
                        break;

                    #endregion
                    #region Not Implemented
                    case 160:
                    case 170:
                        break;
                    #endregion
                    #region SuspendStoplossOrder
                    case 25:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        msg = ReadSuspendStoplossOrder(dataAnno);
                        break;
                    #endregion


                    #region YieldApiMessages
                    case 219:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        Alvero.GardeVex.Data.ExecutionReport execreport = new Alvero.GardeVex.Data.ExecutionReport();
                        // From here on most cases follow one pattern: decompress, create an empty
                        // object, and let its own Decode fill it from the bytes.
                        execreport.Decode(dataAnno);
                        msg = execreport;
                        break;

                    case 251:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                            Alvero.Syvirix.API.ReportOnlyDeal deal = new Alvero.Syvirix.API.ReportOnlyDeal();
                            using (MemoryStream ms = new MemoryStream(dataAnno))
                            {
                                using(BinaryReader br = new BinaryReader(ms))
                                {
                                    // Read2 must mirror Write2, which GetReportOnlyDealBuffer uses
                                    // for the outgoing 251 message.
                                    deal.Read2(br);
                                }
                            }
                        msg = deal;
                        break;

                    case 252:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                            List<Alvero.Syvirix.API.ReportOnlyDeal> deals = new List<Alvero.Syvirix.API.ReportOnlyDeal>();
                            using (MemoryStream ms = new MemoryStream(dataAnno))
                            {
                                using(BinaryReader br = new BinaryReader(ms))
                                {
                                    // A four-byte count comes first and exactly that many deal
                                    // records follow; a count of zero gives an empty list.
                                    int num = br.ReadInt32();
                                    for(int index=0; index<num; index++)
                                    {
                                        Alvero.Syvirix.API.ReportOnlyDeal rod = new Alvero.Syvirix.API.ReportOnlyDeal();
                                        rod.Read2(br);
                                        deals.Add(rod);
                                    }
                                }
                            }
                        msg = deals;
                        break;

                    case 42:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        List<Alvero.Syvirix.API.Member> members = new List<Alvero.Syvirix.API.Member>();
                        using (MemoryStream ms = new MemoryStream(dataAnno))
                        {
                            using (BinaryReader br = new BinaryReader(ms))
                            {
                                // Member records use the same layout: a four-byte count followed
                                // by that many records, each read by Member.Read.
                                int num = br.ReadInt32();
                                for (int index = 0; index < num; index++)
                                {
                                    Alvero.Syvirix.API.Member mem = new Alvero.Syvirix.API.Member();
                                    mem.Read(br);
                                    members.Add(mem);
                                }
                            }
                        }
                        msg = members;
                        break;

                    case 43:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        List<Alvero.Syvirix.API.ClientData> liClients = new List<Alvero.Syvirix.API.ClientData>();
                        using (MemoryStream ms = new MemoryStream(dataAnno))
                        {
                            using (BinaryReader br = new BinaryReader(ms))
                            {
                                // The client list for message 43 follows the same
                                // count-then-records layout.
                                int num = br.ReadInt32();
                                for (int index = 0; index < num; index++)
                                {
                                    Alvero.Syvirix.API.ClientData cli = new Alvero.Syvirix.API.ClientData();
                                    cli.Read(br);
                                    liClients.Add(cli);
                                }
                            }
                        }
                        msg = liClients;
                        break;

                    case 96:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        List<Alvero.Syvirix.API.Dealer> lidealers = new List<Alvero.Syvirix.API.Dealer>();
                        using (MemoryStream ms = new MemoryStream(dataAnno))
                        {
                            using (BinaryReader br = new BinaryReader(ms))
                            {
                                // The dealer list for message 96 follows the same
                                // count-then-records layout.
                                int num = br.ReadInt32();
                                for (int index = 0; index < num; index++)
                                {
                                    Alvero.Syvirix.API.Dealer deader = new Alvero.Syvirix.API.Dealer();
                                    deader.Read(br);
                                    lidealers.Add(deader);
                                }
                            }
                        }
                        msg = lidealers;
                        break;
                    case 225:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        Alvero.GardeVex.Data.SiloAuctionFiles silofile = new SiloAuctionFiles();
                        silofile.Decode(dataAnno);
                        msg = silofile;
                        break;
                    case 226:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        Alvero.GardeVex.Data.SiloAuctionAction silofileaction = new SiloAuctionAction();
                        silofileaction.Decode(dataAnno);
                        msg = silofileaction;
                        break;
                    case 227:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        Alvero.GardeVex.Data.SiloAuctionOrderAction silofileaorderction = new SiloAuctionOrderAction();
                        silofileaorderction.Decode(dataAnno);
                        msg = silofileaorderction;
                        break;
                    case 221:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        Alvero.GardeVex.Data.CurrencyFutureQuote quote = new Alvero.GardeVex.Data.CurrencyFutureQuote();
                        quote.Decode(dataAnno);
                        msg = quote;
                        break;
                    case 222:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        // Messages 222 and 237 both decode to ExecutionReports and return objects
                        // of the same type.
                        Alvero.GardeVex.Data.ExecutionReports reps = new Alvero.GardeVex.Data.ExecutionReports();
                        reps.Decode(dataAnno);
                        msg = reps;
                        break;
                    case 218:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        Alvero.GardeVex.Data.SingleOrder singleorder = new Alvero.GardeVex.Data.SingleOrder();
                        singleorder.Decode(dataAnno);
                        msg = singleorder;
                        break;
                    case 236:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        Alvero.GardeVex.Data.SingleOrders singleorders = new Alvero.GardeVex.Data.SingleOrders();
                        singleorders.Decode(dataAnno);
                        msg = singleorders;
                        break;
                    case 237:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        Alvero.GardeVex.Data.ExecutionReports execreports = new Alvero.GardeVex.Data.ExecutionReports();
                        execreports.Decode(dataAnno);
                        msg = execreports;
                        break;
                    case 233:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        Alvero.GardeVex.Data.Holding holding = new Alvero.GardeVex.Data.Holding();
                        holding.Decode(dataAnno);
                        msg = holding;
                        break;
                    case 238:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        Alvero.GardeVex.Data.Holdings holdings = new Alvero.GardeVex.Data.Holdings();
                        holdings.Decode(dataAnno);
                        msg = holdings;
                        break;
                    case 223:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        Alvero.GardeVex.Data.CurrencyFutureQuotes quotes = new Alvero.GardeVex.Data.CurrencyFutureQuotes();
                        quotes.Decode(dataAnno);
                        msg = quotes;
                        break;
                    case 235:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        Alvero.GardeVex.Data.Accounts accounts = new Alvero.GardeVex.Data.Accounts();
                        accounts.Decode(dataAnno);
                        msg = accounts;
                        break;
                    case 239:
                        dataAnno = Xceed.Compression.QuickCompression.Decompress(reader.ReadBytes(length), Xceed.Compression.CompressionMethod.Deflated);
                        Alvero.GardeVex.Data.Account account = new Alvero.GardeVex.Data.Account();
                        account.Decode(dataAnno);
                        msg = account;
                        break;

                    #endregion
                }
                reader.Close();
            }
            return msg;
        }

        /// <summary>
        /// Reads depth records one after another until the stream ends; an empty payload gives an
        /// empty Depths, and a record cut off part way throws EndOfStreamException.
        /// </summary>
        private Ralmedex.Telnedor.Depths ReadDepth(byte[] data)
        {
            Ralmedex.Telnedor.Depths depths = new Ralmedex.Telnedor.Depths();
            using (MemoryStream ms = new MemoryStream(data))
            {
                using (BinaryReader reader = new BinaryReader(ms))
                {
                    while (reader.BaseStream.Position < reader.BaseStream.Length)
                    {
                        Ralmedex.Telnedor.Depth depth = new Depth();
                        depth.SYVIRIXName = reader.ReadString();
                        // The bid and offer counts are single bytes, so each side can hold 0 to
                        // 255 levels, and they control the two loops below.
                        depth.NoOfBids = reader.ReadByte();
                        depth.NoOfOffers = reader.ReadByte();
                        depth.Contract = reader.ReadString();
                        // The contract type is one byte converted to the enum, with no check that
                        // the value is a defined member.
                        depth.ContractType = (ContractTypes)(int)reader.ReadByte();
                        for (int bidentry = 0; bidentry < depth.NoOfBids; bidentry++)
                        {
                            // Each level is read as principal, quantity and price, in that order,
                            // so the lists at one index describe the same level.
                            depth.BidPrinciples.Add(reader.ReadString());
                            depth.BidQtys.Add(reader.ReadInt16());
                            depth.BidPrices.Add(reader.ReadSingle());
                        }
                        for (int bidentry = 0; bidentry < depth.NoOfOffers; bidentry++)
                        {
                            depth.OfferPrinciples.Add(reader.ReadString());
                            depth.OfferQtys.Add(reader.ReadInt16());
                            depth.OfferPrices.Add(reader.ReadSingle());
                        }
                        // After the levels comes a fixed summary block; its fields must be read in
                        // exactly this order because none of them carries a tag.
                        depth.Bid = reader.ReadSingle();
                        depth.BidQty = reader.ReadInt16();
                        depth.Offer = reader.ReadSingle();
                        depth.OfferQty = reader.ReadInt16();
                        depth.Last = reader.ReadSingle();
                        depth.LastTime = reader.ReadString();
                        depth.High = reader.ReadSingle();
                        depth.Low = reader.ReadSingle();
                        depth.Volume = reader.ReadInt32();
                        depth.Change = reader.ReadSingle();
                        depth.Volatility = reader.ReadSingle();
                        depth.Mid = reader.ReadSingle();
                        depth.DecimalPlaces = reader.ReadInt16();

                        depths.Add(depth);
                    }
                    reader.Close();
                }
                ms.Close();
            }
            return depths;
        }
        /// <summary>
        /// A trade is read as symbol, time, price and size with no count or loop, so the payload
        /// holds exactly one trade.
        /// </summary>
        private TradeMessage ReadTrade(byte[] data)
        {
            TradeMessage trade = new TradeMessage();
            using (MemoryStream ms = new MemoryStream(data))
            {
                using (BinaryReader reader = new BinaryReader(ms))
                {
                    trade.Symbol = reader.ReadString();
                    trade.Trade = new Trader.Data.Trade();
                    // The time is an Int64 count of DateTime ticks, 100-nanosecond units counted
                    // from 1 January of year 1.
                    trade.Trade.Time = new DateTime(reader.ReadInt64());
                    // The single-precision price is widened to double and rounded to four places,
                    // which drops widening noise: 0.1f widens to 0.100000001490116 and becomes
                    // 0.1.
                    trade.Trade.Price = Math.Round(reader.ReadSingle(), 4);
                    trade.Trade.Size = reader.ReadInt32();
                }
            }
            return trade;
        }
        /// <summary>
        /// Reads mark-to-market records until the stream ends, each a contract string followed by
        /// seven doubles; an empty payload gives an empty list.
        /// </summary>
        private Ralmedex.Telnedor.MarkToMarkets ReadMTM(byte[] data)
        {
            Ralmedex.Telnedor.MarkToMarkets list = new MarkToMarkets();
            using (MemoryStream ms = new MemoryStream(data))
            {
                using (BinaryReader reader = new BinaryReader(ms))
                {
                    while (reader.BaseStream.Position < reader.BaseStream.Length)
                    {
                        Ralmedex.Telnedor.MarkToMarket mtm = new MarkToMarket();
                        mtm.Contract = reader.ReadString();
                        mtm.MarkTo = reader.ReadDouble();
                        mtm.Volatility = reader.ReadDouble();
                        mtm.DaysVolume = reader.ReadDouble();
                        mtm.OpenInterest = reader.ReadDouble();
                        mtm.LastBid = reader.ReadDouble();
                        mtm.LastOffer = reader.ReadDouble();
                        mtm.PreviousClose = reader.ReadDouble();
                        list.Add(mtm);
                    }
                    reader.Close();
                }
                ms.Close();
            }
            return list;
        }
        private Ralmedex.Telnedor.ExchangeStatus ReadExchangeStatus( byte[] data)
        {
            Ralmedex.Telnedor.ExchangeStatus stat;
            using (MemoryStream ms = new MemoryStream(data))
            {
                using (BinaryReader reader = new BinaryReader(ms))
                {
                    // The status is one byte cast to the enum without any range check.
                    stat = (Ralmedex.Telnedor.ExchangeStatus)reader.ReadByte();
                    reader.Close();
                }
                ms.Close();
            }
            return stat;
        }
        /// <summary>
        /// Always returns exactly two times; the strings are parsed with DateTime.Parse under the
        /// current culture, and a string it cannot parse throws FormatException.
        /// </summary>
        private System.Collections.Generic.List<DateTime> ReadMarketTimes(byte[] data)
        {
            List<DateTime> item = new List<DateTime>();
            using (MemoryStream ms = new MemoryStream(data))
            {
                using (BinaryReader reader = new BinaryReader(ms))
                {
                    
                    item.Add(DateTime.Parse(reader.ReadString()));
                    item.Add(DateTime.Parse(reader.ReadString()));
                    reader.Close();
                }
                ms.Close();
            }
            return item;
        }
        /// <summary>
        /// Message 25 returns the reference and account as two length-prefixed strings, in that
        /// order.
        /// </summary>
        private SuspendStoplossOrder ReadSuspendStoplossOrder(byte[] data)
        {
            SuspendStoplossOrder s = new SuspendStoplossOrder();
            using (MemoryStream ms = new MemoryStream(data))
            {
                using (BinaryReader reader = new BinaryReader(ms))
                {
                    s.ReferenceCode = reader.ReadString();
                    s.Account = reader.ReadString();
                    reader.Close();
                }
                ms.Close();
            }
            return s;
        }
        /// <summary>
        /// Uses the same TypesWhenNeeded and Simple assembly settings as GetObjectBuffer, so
        /// objects written by one side read back on the other.
        /// </summary>
        private object GetObjectFromStream(byte[] xb)
        {
            MemoryStream ms = new MemoryStream(xb);
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bformatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            bformatter.TypeFormat = System.Runtime.Serialization.Formatters.FormatterTypeStyle.TypesWhenNeeded;
            bformatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
            // The binder is asked for every type name in the stream before any object of that type
            // is built, so a SerializationException from it stops the whole message.
            bformatter.Binder = new TelnedorTypesBinder();
            return bformatter.Deserialize(ms);
        }

        /// <summary>
        /// Lets a received message build only the Telnedor message types and the plain values and
        /// collections they hold; any other type in the stream is refused.
        /// </summary>
        private sealed class TelnedorTypesBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the simple assembly name is kept, so version, culture and public key token
                // in the stream are ignored; a name that cannot be resolved yields null and is
                // refused below.
                Type type = Type.GetType(typeName + ", " + new System.Reflection.AssemblyName(assemblyName).Name);
                // As an example, System.Collections.ArrayList from the core library counts as
                // plain, while System.IO.FileInfo does not, because its namespace is not in the
                // list.
                bool plain = type != null && type.Assembly == typeof(object).Assembly && !typeof(Delegate).IsAssignableFrom(type)
                    && type.FullName != "System.DelegateSerializationHolder"
                    && (type.Namespace == "System" || type.Namespace == "System.Collections" || type.Namespace == "System.Collections.Generic");
                // A type passes if it comes from the assembly that defines Contracts or if it
                // meets the plain test above; everything else throws.
                if (type == null || (type.Assembly != typeof(Ralmedex.Telnedor.Contracts).Assembly && !plain))
                    throw new System.Runtime.Serialization.SerializationException("Type " + typeName + " is not allowed in a Telnedor message");
                return type;
            }
        }
        /// <summary>
        /// Serializes obj with BinaryFormatter and frames it with CompressBuffer under msgid; the
        /// receiver needs the same types available to read it back.
        /// </summary>
        private byte[] GetObjectBuffer(object obj, byte msgid)
        {
            byte[] b;
            using (MemoryStream ms = new MemoryStream())
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bformatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bformatter.TypeFormat = System.Runtime.Serialization.Formatters.FormatterTypeStyle.TypesWhenNeeded;
                bformatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                bformatter.Serialize(ms, obj);
                b = ms.ToArray();
                ms.Close();

            }
            b = CompressBuffer(b, msgid);
            return b;
        }
        #endregion

    }
    /// <summary>
    /// Carries no data; GetMessage returns it for message 60 so callers can react by checking the
    /// object's type.
    /// </summary>
    public class StartLogin
    {
        public StartLogin() { }
    }

    /// <summary>
    /// Carries the decoded object from message 127; Data holds whatever type the binder allowed.
    /// </summary>
    public class UnknownData
    {
        public object Data;
        public UnknownData() { }
    }
    /// <summary>
    /// Holds the reference and account decoded from message 25 by ReadSuspendStoplossOrder.
    /// </summary>
    public class SuspendStoplossOrder
    {
        private string referenceCode;
        private string account;
        public SuspendStoplossOrder() { }
        public string ReferenceCode { get { return referenceCode; } set { referenceCode = value; } }
        public string Account { get { return account; } set { account = value; } }
    }

    /// <summary>
    /// Result of message 191: the symbol together with one trade, built by ReadTrade.
    /// </summary>
    public class TradeMessage
    {
        public string Symbol;
        public Trader.Data.Trade Trade;
        public TradeMessage() { }
    }

    /// <summary>
    /// Volume-weighted average price: the sum of price times size over all trades, divided by the
    /// total size.
    /// </summary>
    public class VWAP
    {
        private decimal pricevolumetotal = 0;
        private decimal volumetotal = 0;
        public VWAP()
        {

        }
        /// <summary>
        /// Adds one trade to the running totals kept from earlier calls.
        /// </summary>
        public void AddTrade(Trader.Data.Trade tr)
        {
            pricevolumetotal += (decimal)(tr.Price * tr.Size);
            volumetotal += (decimal)tr.Size;
        }
        /// <summary>
        /// Clears both totals first, so the result covers only this list and drops trades added
        /// before.
        /// </summary>
        public void AddTrades(List<Trader.Data.Trade> trades)
        {
            pricevolumetotal = 0;
            volumetotal = 0;
            foreach (Trader.Data.Trade tr in trades)
            {
                pricevolumetotal += (decimal)(tr.Price * tr.Size);
                volumetotal += (decimal)tr.Size;
            }
        }
        /// <summary>
        /// Requires a nonzero total size. Trades 10.00 x 100 and 10.50 x 300 give 4150 / 400 =
        /// 10.375, and Math.Round on decimal rounds half to even, which gives 10.38.
        /// </summary>
        public double Price { get { return (double)Math.Round(pricevolumetotal / volumetotal, 2); } }
    }

    /// <summary>
    /// Lets a type write and read its own fields through the Fast serialization writer and reader,
    /// with a context object passed in from outside.
    /// </summary>
    public interface IOwnedDataSerializable
    {
        void SerializeOwnedData(SerializationWriter writer, object context);

        void DeserializeOwnedData(SerializationReader reader, object context);
    }
}

/*
 * Turns messages into length-prefixed byte frames and back. GetBuffer maps the message's type to a
 * MessageNumber, serializes the message, compresses the body with QuickCompression unless the type
 * is exempt, and prepends a 4-byte length and a header. GetMessage works on data that begins at
 * the header, without the length prefix. It reads the header, inflates the body if the header says
 * so, and lets CreateMessage pick the type to fill. Validate is a separate check on the first two
 * bytes of a raw buffer, and GetMessageNumber and CreateMessage must list the same types.
 */
using System;
using System.IO;
using Alvero.Serialization.Fast;
using Xceed.Compression;

namespace Alvero.ALMELIO.API.Data
{
    public class InstanceMessageFactory
    {
        #region Ctor

        /// <summary>
        /// Sets the compression library's license key through a static property before any compress
        /// or decompress call; each new factory sets it again.
        /// </summary>
        public InstanceMessageFactory()
        {
            Licenser.LicenseKey = "XXXXX-XXXXX-XXXXX-XXXX";
        }

        #endregion
        /// <summary>
        /// Reads the first two bytes as a message type and accepts 1 to 23. When length is 500 or
        /// more, only types 3, 6 and 7 pass. Buffers shorter than 4 bytes pass without a check. For
        /// example, type 9 with length 600 fails, and type 7 with length 600 passes. The ref array
        /// is never reassigned.
        /// </summary>
        public bool Validate(ref byte[] stream, int length)
        {
            //validate the message first.
            bool res = true;
            if (stream.Length >= 4)
            {
                short MsgType = BitConverter.ToInt16(stream, 0);
                res = MsgType > 0 && MsgType <= 23;
                if (length >= 500 && MsgType != 6 && MsgType != 7)
                    res = MsgType == 3;
            }

            return res;
        }

        /// <summary>
        /// Returns null when the message's type has no mapping, so callers must check before
        /// sending. The frame is an Int32 length, then an Int16 message number, the compressed flag
        /// and the encrypted flag (one byte each), then the body. The length is the body size plus
        /// 4, which is the header size, so it counts everything after the length field. Example: a
        /// 100-byte body gives a prefix of 104 and a 108-byte frame.
        /// </summary>
        public byte[] GetBuffer(IMessage message)
        {
            byte[] buffer = null;

            using (SerializationWriter sw = new SerializationWriter(false))
            {
                MessageHeader header = new MessageHeader();

                header.MessageNumber = GetMessageNumber(message);

                if (header.MessageNumber != MessageNumber.Unknown)
                {
                    //must we compress
                    header.Compressed = MustCompress(message);
                    header.Encrypted = false; //none right now.
                    message.Write(sw);

                    buffer = sw.ToArray();

                    if (header.Compressed)
                    {
                        // The compressed bytes replace the body, so the length prefix written
                        // below is the compressed size.
                        buffer = QuickCompression.Compress(buffer, CompressionMethod.Deflated, CompressionLevel.Highest);
                    }

                    using (MemoryStream ms = new MemoryStream())
                    {
                        using (BinaryWriter bw = new BinaryWriter(ms))
                        {
                            bw.Write((Int32)(buffer.Length + 4));     //Length of the go.

                            header.Write(bw);
                            bw.Write(buffer);
                            // Copied out before the writer is disposed, since disposing it also
                            // closes the memory stream.
                            buffer = ms.ToArray();
                            ms.Close();
                        }
                    }
                }
                sw.Close();
            }
            return buffer;
        }

        /// <summary>
        /// Everything after the 4 header bytes is taken as the body. A body that throws during Read
        /// yields an UnknownMessage instead of an exception, but errors while reading the header or
        /// decompressing are not caught here.
        /// </summary>
        public IMessage GetMessage(byte[] data)
        {
            IMessage message = null;

            MemoryStream ms = new MemoryStream(data);
            using (BinaryReader br = new BinaryReader(ms))
            {
                MessageHeader header = new MessageHeader();
                header.Read(br);

                data = br.ReadBytes((int)(ms.Length - ms.Position));


                if (header.Compressed)
                {
                    data = QuickCompression.Decompress(data, CompressionMethod.Deflated);
                }

                ms = new MemoryStream(data);
                using (SerializationReader sr = new SerializationReader(ms, false))
                {
                    // An unmapped number yields an UnknownMessage, and the body is still passed to
                    // its Read.
                    message = CreateMessage(header.MessageNumber);

                    try
                    {
                        //return no message if it throws an exception
                        message.Read(sr);
                    }
                    catch (Exception)
                    {
                        message = new UnknownMessage();
                    }

                    sr.Close();
                }
            }
            return message;
        }

        #region Implementation

        /// <summary>
        /// FullQuote, Trade and UncrossingPrice messages go out uncompressed; every other mapped
        /// type is compressed.
        /// </summary>
        private bool MustCompress(IMessage message)
        {
            if (message is FullQuoteMessage || message is TradeMessage ||
                message is UncrossingPriceMessage)
                return false;

            return true;
        }

        /// <summary>
        /// Inverse of GetMessageNumber: returns an empty instance for Read to fill. Unknown and any
        /// unlisted number give an UnknownMessage, so a new message type needs a case here and a
        /// test in GetMessageNumber.
        /// </summary>
        private IMessage CreateMessage(MessageNumber messagenumber)
        {
            switch (messagenumber)
            {
                case MessageNumber.Login:
                    return new Login();

                case MessageNumber.LoginReply:
                    return new LoginReply();

                case MessageNumber.RequestData:
                    return new RequestData();

                case MessageNumber.RequestDataReply:
                    return new RequestDataReply();

                case MessageNumber.Subscribe:
                    return new Subscribe();

                case MessageNumber.Unsubscribe:
                    return new Unsubscribe();

                case MessageNumber.SubscribeReply:
                    return new SubscribeReply();

                case MessageNumber.OrderBook:
                    return new OrderBookMessage();

                case MessageNumber.Trade:
                    return new TradeMessage();

                case MessageNumber.FullQuote:
                    return new FullQuoteMessage();

                case MessageNumber.HeartBeat:
                    return new MessageHearbeat();

                case MessageNumber.LogOut:
                    return new MessageLogout();

                case MessageNumber.SingleSubscribe:
                    return new SingleSubscribeMessage();

                case MessageNumber.SingleUnsubscribe:
                    return new SingleUnsubscribeMessage();

                case MessageNumber.TradeList:
                    return new TradeListMessage();

                case MessageNumber.SENS:
                    return new SENSMessage();

                case MessageNumber.SENSList:
                    return new SENSListMessage();

                case MessageNumber.FIXMarketData:
                    return new FIXMarketDataMessage();

                case MessageNumber.UncrossingPrice:
                    return new UncrossingPriceMessage();
            }

            return new UnknownMessage();
        }

        /// <summary>
        /// The is-tests run in order and the first match wins, so a subclass of a listed type takes
        /// the number of the earlier match. An unlisted type returns Unknown, which makes GetBuffer
        /// return null.
        /// </summary>
        private MessageNumber GetMessageNumber(IMessage message)
        {
            if (message is Login)
                return MessageNumber.Login;

            if (message is LoginReply)
                return MessageNumber.LoginReply;

            if (message is RequestData)
                return MessageNumber.RequestData;

            if (message is RequestDataReply)
                return MessageNumber.RequestDataReply;

            if (message is Subscribe)
                return MessageNumber.Subscribe;

            if (message is Unsubscribe)
                return MessageNumber.Unsubscribe;

            if (message is SubscribeReply)
                return MessageNumber.SubscribeReply;

            if (message is OrderBookMessage)
                return MessageNumber.OrderBook;

            if (message is TradeMessage)
                return MessageNumber.Trade;

            if (message is FullQuoteMessage)
                return MessageNumber.FullQuote;

            if (message is MessageHearbeat)
                return MessageNumber.HeartBeat;

            if (message is MessageLogout)
                return MessageNumber.LogOut;

            if (message is SingleSubscribeMessage)
                return MessageNumber.SingleSubscribe;

            if (message is SingleUnsubscribeMessage)
                return MessageNumber.SingleUnsubscribe;

            if (message is TradeListMessage)
                return MessageNumber.TradeList;

            if (message is FIXMarketDataMessage)
                return MessageNumber.FIXMarketData;

            if (message is SENSMessage)
                return MessageNumber.SENS;

            if (message is SENSListMessage)
                return MessageNumber.SENSList;

            if (message is UncrossingPriceMessage)
                return MessageNumber.UncrossingPrice;

            return MessageNumber.Unknown;
        }

        #endregion
    }
}

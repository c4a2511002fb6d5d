/*
 * Decodes a compressed daily trend for one instrument into a list of trades. Read takes every
 * remaining byte of the stream, unpacks it with LZH, reads a 20-wide instrument name, and copies
 * instrument details from Helper onto this object. It then reads Trade records until the unpacked
 * data ends or a trade with zero quantity marks the last trade. MessageNumber always reports
 * RequestDailyTrend, whatever is assigned to it.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Alvero.Syvirix.API
{
    public class DailyTrend : SyvirixInstrument, IMessage
    {
        #region Private Fields

        private List<Trade> trades;

        private SyvirixMessageNumber messagenumber;

        bool hasLastTrade = false;

        #endregion

        #region Properties

        
        public List<Trade> Trades
        {
            get { return trades; }
            set { trades = value; }
        }

        public bool HasLastTrade
        {
            get { return hasLastTrade; }
            set { hasLastTrade = value; }
        }

        #endregion

        #region IMessage Members

        public void Write(BinaryWriter bw)
        {
        }

        public void Read(BinaryReader br)
        {
            // Everything from the current position to the end is taken, so a daily trend must be
            // the last thing in the stream.
            int size = (int)br.BaseStream.Length - (int)br.BaseStream.Position;
            byte[] bytes = br.ReadBytes(size);
            LZH lzh = new LZH();
            bytes = lzh.LZHUnpack(bytes);

            using (MemoryStream stream = new MemoryStream(bytes))
            {
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    // An existing list is kept, so reading again into the same object appends to
                    // the earlier trades.
                    if (trades == null)
                    {
                        trades = new List<Trade>();
                    }

                    string instrumentName = Helper.ReadString(reader, 20);

                    // An empty name leaves the instrument fields unchanged and reads no trades;
                    // Trades is still an empty list rather than null.
                    if (!String.IsNullOrEmpty(instrumentName))
                    {
                        SyvirixInstrument instrument = Helper.GetSyvirixInstrument(instrumentName);
                        if (instrument != null)
                        {
                            this.InstrumentClass = instrument.InstrumentClass;
                            this.InstrumentType = instrument.InstrumentType;
                            this.Symbol = instrument.Symbol;
                            this.SyvirixName = instrument.SyvirixName;
                        }
                        else
                        {
                            // This fallback path copies no InstrumentClass, so that property keeps
                            // its previous value.
                            instrument = Helper.GetInstrumentDetails(instrumentName, "");
                            this.InstrumentType = instrument.InstrumentType;
                            this.Symbol = instrument.Symbol;
                            this.SyvirixName = instrument.SyvirixName;
                        }
                        while (reader.BaseStream.Position < reader.BaseStream.Length)
                        {
                            Trade trade = new Trade();
                            // Each trade is tagged with the instrument symbol resolved above
                            // before its own fields are read.
                            trade.Symbol = this.Symbol;
                            trade.Read(reader);

                            // A zero-quantity trade acts as the end marker: it sets HasLastTrade,
                            // is not added, and any bytes after it are left unread.
                            if (trade.Quantity == 0)
                            {
                                hasLastTrade = true;
                                break;
                            }

                            trades.Add(trade);
                        }

                    }
                }
            }
        }

        public SyvirixMessageNumber MessageNumber
        {
            get
            {
                return SyvirixMessageNumber.RequestDailyTrend;
            }
            set
            {
                messagenumber = value;
            }
        }
        #endregion
    }
}

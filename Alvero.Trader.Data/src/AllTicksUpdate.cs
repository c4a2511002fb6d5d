/*
 * Carries a symbol and its list of Trade ticks through a binary stream. Write puts out the symbol,
 * the tick count and then each tick, and Read takes them back in exactly that order.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Alvero.Trader.Data
{
    public class AllTicksUpdate : IInstrumentActionData
    {
        private string symbol;
        private System.Collections.Generic.List<Alvero.Trader.Data.Trade> data;

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        public System.Collections.Generic.List<Alvero.Trader.Data.Trade> Data
        {
            get { return data; }
            set { data = value; }
        }

        public void Write(System.IO.BinaryWriter bw)
        {
            bw.Write(symbol);
            bw.Write(data.Count);
            foreach (Trade t in data)
                t.Write(bw);
        }

        public void Read(System.IO.BinaryReader br)
        {
            symbol = br.ReadString();
            int count = br.ReadInt32();
            // Read always builds a new list, so a count of 0 gives an empty list rather than null,
            // and any earlier list is dropped.
            data = new List<Trade>();
            for (int i = 0; i < count; i++)
            {
                Trade t = new Trade();
                t.Read(br);
                data.Add(t);
            }
        }

    } // EoF
}

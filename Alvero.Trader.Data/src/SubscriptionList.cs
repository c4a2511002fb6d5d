/*
 * Serializes a list of symbols as an Int32 count followed by each string, and reads that layout
 * back into a new list.
 */
using System;
using System.Collections.Generic;
using Alvero.Serialization.Fast;
using System.IO;

namespace Alvero.Trader.Data
{
    public class SubscriptionList
    {
        private List<string> symbols;

        public List<string> Symbols
        {
            get { if (symbols == null) symbols = new List<string>(); return symbols; }
            set { symbols = value; }
        }

        public void Write(BinaryWriter bw)
        {
            // The count goes through the Symbols getter, which creates the list if missing, so the
            // loop over the field never sees null.
            bw.Write(Symbols.Count);
            foreach (var s in symbols)
            {
                bw.Write(s);
            }
        }

        public void Read(BinaryReader br)
        {
            int count = br.ReadInt32();
            symbols = new List<string>();
            for (int i = 0; i < count; i++)
                symbols.Add(br.ReadString());
        }
    }
}

/*
 * Serializes one symbol's market data entries in the compact binary format. Write emits the symbol
 * as a type-coded string, then the entry count, then each entry's type as an int and its value as
 * a decimal. Read consumes the same sequence in the same order. The stream has no field markers,
 * so both methods must change together.
 */
using System.Collections.Generic;
using Alvero.Serialization.Fast;

namespace Alvero.ALMELIO.API.Data
{
    /// <summary>
    /// Market data entries of one symbol as the FIX feed gives them: an entry type with its value.
    /// </summary>
    public class FIXMarketDataMessage : IMessage
    {
        private string symbol;
        private Dictionary<FIXMarketDataEntryType, decimal> entries = new Dictionary<FIXMarketDataEntryType, decimal>();

        #region IMessage Members

        public void Write(SerializationWriter sw)
        {
            sw.WriteStringDirect(symbol);
            sw.WriteOptimized(entries.Count);
            foreach (KeyValuePair<FIXMarketDataEntryType, decimal> item in entries)
            {
                // The enum goes out as its int, so renumbering FIXMarketDataEntryType changes what
                // previously written bytes decode to.
                sw.WriteOptimized((int)item.Key);
                sw.WriteOptimized(item.Value);
            }
        }

        public void Read(SerializationReader sr)
        {
            symbol = sr.ReadStringDirect();
            int count = sr.ReadOptimizedInt32();
            // Read replaces the dictionary instead of adding to it, so entries from an earlier
            // Read don't survive; a type repeated in the stream keeps its last value, because the
            // indexer overwrites.
            entries = new Dictionary<FIXMarketDataEntryType, decimal>();
            for (int i = 0; i < count; i++)
            {
                FIXMarketDataEntryType type = (FIXMarketDataEntryType)sr.ReadOptimizedInt32();
                entries[type] = sr.ReadOptimizedDecimal();
            }
        }

        #endregion
    }
}

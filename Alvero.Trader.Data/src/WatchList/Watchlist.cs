using System;
using System.Collections.Generic;

namespace Alvero.Trader.Data.WatchList
{
    /// <summary>
    /// A named list of instrument symbols. The object database indexes and queries the field
    /// "name", so it must keep that name.
    /// </summary>
    public class Watchlist
    {
        private string name;
        private string description;
        private DateTime created;
        private List<InstrumentSymbol> instrumentSymbols;

        public Watchlist(string name, string description, DateTime created)
        {
            this.name = name;
            this.description = description;
            this.created = created;
        }

        public string Name { get { return name; } set { name = value; } }

        public List<InstrumentSymbol> InstrumentSymbols
        {
            get { if (instrumentSymbols == null) { instrumentSymbols = new List<InstrumentSymbol>(); } return instrumentSymbols; }
            set { instrumentSymbols = value; }
        }

        public override string ToString()
        {
            return name;
        }
    }
}

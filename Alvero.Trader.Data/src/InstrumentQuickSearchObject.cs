namespace Alvero.Trader.Data
{
    /// <summary>
    /// One row of the quick symbol search: symbol, sector and name of an instrument.
    /// </summary>
    public class InstrumentQuickSearchObject
    {
        private string symbol;
        private string sector;
        private string name;

        public string Symbol { get { return symbol; } set { symbol = value; } }
        public string Sector { get { return sector; } set { sector = value; } }
        public string Name { get { return name; } set { name = value; } }
    }
}

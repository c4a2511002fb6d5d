namespace Alvero.Trader.Data.WatchList
{
    /// <summary>
    /// One instrument of a watch list. The object database queries the fields "listname" and
    /// "code", so they must keep those names.
    /// </summary>
    public class InstrumentSymbol
    {
        private string listname;
        private string code;
        private string name;

        public InstrumentSymbol(string listname, string code, string name)
        {
            this.listname = listname;
            this.code = code;
            this.name = name;
        }

        public string ListName { get { return listname; } set { listname = value; } }
        public string Code { get { return code; } set { code = value; } }
        public string Name { get { return name; } set { name = value; } }
    }
}

using System;

namespace Alvero.Telnedor.Provider.Current
{
    /// <summary>
    /// One bar of a contract's intraday or daily graph.
    /// </summary>
    public class Graph
    {
        public string Contract;
        public short Interval;
        public DateTime GraphDate;
        public float Low;
        public float Open;
        public float High;
        public float Close;
        public int Volume;
    }
}

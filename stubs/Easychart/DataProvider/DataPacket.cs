// Stands in for Easychart.Finance.DataProvider.DataPacket, one live trade for a chart.
using System;

namespace Easychart.Finance.DataProvider
{
    public class DataPacket
    {
        public string Symbol;
        /// <summary>The trade's time in OLE Automation days, as the DATE series holds it.</summary>
        public double DoubleDate;
        public double Open;
        public double Close;
        public double Volume;

        public DataPacket(string symbol, DateTime time, double price, int size)
        {
            Symbol = symbol;
            DoubleDate = time.ToOADate();
            Open = price;
            Close = price;
            Volume = size;
        }
    }
}

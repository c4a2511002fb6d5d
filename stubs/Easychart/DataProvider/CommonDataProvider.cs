// Stands in for Easychart.Finance.DataProvider.CommonDataProvider, bars held in memory as columns.
using System;
using System.Collections.Generic;

namespace Easychart.Finance.DataProvider
{
    public class CommonDataProvider : IDataProvider
    {
        private static readonly string[] columns = { "OPEN", "HIGH", "LOW", "CLOSE", "VOLUME", "DATE" };
        private readonly Dictionary<string, double[]> data = new Dictionary<string, double[]>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> strings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly DataManagerBase manager;

        public CommonDataProvider(DataManagerBase manager)
        {
            this.manager = manager;
            BaseDataCycle = new DataCycle(DataCycleBase.DAY, 1);
        }

        /// <summary>The period of one bar; Merge starts a new bar when a trade falls in the next period.</summary>
        public DataCycle BaseDataCycle { get; set; }

        public double[] this[string name]
        {
            get { return data[name]; }
        }

        /// <summary>Keeps a text value of the data, such as its "Code".</summary>
        public void SetStringData(string name, string value)
        {
            strings[name] = value;
        }

        /// <summary>
        /// Takes the columns by position: open, high, low, close, volume, date (OLE Automation
        /// days). Columns after these have no name a formula asks for and are not kept.
        /// </summary>
        public void LoadBinary(double[][] values)
        {
            for (int i = 0; i < columns.Length && i < values.Length; i++)
                data[columns[i]] = values[i];
        }

        /// <summary>
        /// Adds the trade to the last bar when it falls in that bar's period (high, low, close,
        /// volume), else appends a bar dated at the start of the trade's period.
        /// </summary>
        public void Merge(DataPacket packet)
        {
            double start = BaseDataCycle.Start(DateTime.FromOADate(packet.DoubleDate)).ToOADate();
            double[] date = data["DATE"];
            int last = date.Length - 1;
            if (last >= 0 && BaseDataCycle.CycleBase != DataCycleBase.TICK && start <= date[last])
            {
                data["HIGH"][last] = Math.Max(data["HIGH"][last], packet.Close);
                data["LOW"][last] = Math.Min(data["LOW"][last], packet.Close);
                data["CLOSE"][last] = packet.Close;
                data["VOLUME"][last] += packet.Volume;
                return;
            }
            double[] bar = { packet.Close, packet.Close, packet.Close, packet.Close, packet.Volume, start };
            for (int i = 0; i < columns.Length; i++)
            {
                double[] column = data[columns[i]];
                Array.Resize(ref column, last + 2);
                column[last + 1] = bar[i];
                data[columns[i]] = column;
            }
        }
    }
}

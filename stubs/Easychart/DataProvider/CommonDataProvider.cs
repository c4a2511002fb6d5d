// Stands in for Easychart.Finance.DataProvider.CommonDataProvider, bars held in memory as columns.
using System;
using System.Collections.Generic;

namespace Easychart.Finance.DataProvider
{
    public class CommonDataProvider : IDataProvider
    {
        private static readonly string[] columns = { "OPEN", "HIGH", "LOW", "CLOSE", "VOLUME", "DATE" };
        private readonly Dictionary<string, double[]> data = new Dictionary<string, double[]>(StringComparer.OrdinalIgnoreCase);
        private readonly DataManagerBase manager;

        public CommonDataProvider(DataManagerBase manager)
        {
            this.manager = manager;
        }

        public double[] this[string name]
        {
            get { return data[name]; }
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
    }
}

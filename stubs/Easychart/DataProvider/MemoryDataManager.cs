// Stands in for Easychart.Finance.DataProvider.MemoryDataManager, which keeps the bars another manager loaded and merges live trades into them.
using System.Collections.Generic;

namespace Easychart.Finance.DataProvider
{
    public class MemoryDataManager : DataManagerBase
    {
        private readonly DataManagerBase inner;
        private readonly Dictionary<string, IDataProvider> loaded = new Dictionary<string, IDataProvider>();

        public MemoryDataManager(DataManagerBase inner)
        {
            this.inner = inner;
        }

        /// <summary>The manager the history comes from.</summary>
        public DataManagerBase InnerMemoryManager
        {
            get { return inner; }
        }

        /// <summary>The symbol's bars: loaded from the inner manager once, then kept with the trades added since.</summary>
        public override IDataProvider GetData(string code, int count)
        {
            lock (loaded)
            {
                IDataProvider data;
                if (!loaded.TryGetValue(code, out data))
                    loaded[code] = data = inner.GetData(code, count);
                return data;
            }
        }

        /// <summary>Drops the loaded bars.</summary>
        public void Destroy()
        {
            lock (loaded)
                loaded.Clear();
        }

        /// <summary>Merges the trade into the bars of its symbol when they are loaded.</summary>
        public void AddNewPacket(DataPacket packet)
        {
            lock (loaded)
            {
                IDataProvider data;
                if (loaded.TryGetValue(packet.Symbol, out data) && data is CommonDataProvider)
                    ((CommonDataProvider)data).Merge(packet);
            }
        }
    }
}

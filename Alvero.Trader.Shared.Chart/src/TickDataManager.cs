using System;
using System.Collections.Generic;
using Easychart.Finance;
using Easychart.Finance.DataProvider;
using Alvero.Trader.Data;
using Alvero.Trader.Managers;

namespace Alvero.Trader.Shared.Chart
{
	/// <summary>
	/// Builds chart data from a security's trades of today, merged into bars of the base cycle.
	/// </summary>
	public class TickDataManager : IntraDataManagerBase
	{
		private int _count;
		private DataCycle _baseCycle;

		public TickDataManager(int count, DataCycle baseCycle)
		{
			_count = count;
			_baseCycle = baseCycle;
		}

        /// <summary>
        /// Uses the count given to the constructor.
        /// </summary>
        public IDataProvider GetData(string Code)
        {
            return GetData(Code, _count);
        }

        /// <summary>
        /// Takes the latest count trades, oldest first.
        /// </summary>
		public override IDataProvider GetData(string Code, int count)
		{
			CommonDataProvider d = new CommonDataProvider(this);
			d.BaseDataCycle = _baseCycle;
			d.SetStringData("Code", Code);
			d.LoadBinary(new double[][] { new double[0], new double[0], new double[0], new double[0], new double[0], new double[0] });

			// BarTickManager gives the trades newest first.
			List<Trade> list = BarTickManager.GetTradesToday(Code);
			for (int index = Math.Min(count, list.Count) - 1; index >= 0; index--)
			{
				Trade trade = list[index];
				d.Merge(new DataPacket(Code, trade.Time, trade.Price, trade.Size));
			}
			return d;
		}
	}
}

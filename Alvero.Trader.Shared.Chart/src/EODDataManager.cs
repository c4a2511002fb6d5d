/*
 * Builds a chart data provider from the end-of-day rows that BarTickManager.GetEODDataWeb fetches
 * for one code. GetData(string) forwards the count set at construction, 0 by default, to
 * GetData(string, int), which copies each row into parallel double arrays and loads them into a
 * CommonDataProvider.
 */
using System;
using System.Collections.Generic;
using Easychart.Finance;
using Easychart.Finance.DataProvider;
using Alvero.Trader.Data;
using Alvero.Trader.Managers;

namespace Alvero.Trader.Shared.Chart
{
	public class EODDataManager : IntraDataManagerBase
	{
		private string _datapath;
		private int _count = 0;

		public EODDataManager() { }

		public EODDataManager(int count)
		{
			_count = count;
		}

        public IDataProvider GetData(string Code)
        {
            return GetData(Code, _count);
        }
		public override IDataProvider GetData(string Code, int count)
		{
			CommonDataProvider d = new CommonDataProvider(this);
			try
			{
                List<Daily> list = BarTickManager.GetEODDataWeb(Code);
                // An empty list gives zero-length arrays and a provider with no bars.
                int size = list.Count;
                double[]  openPrice = new double[size];
                double[] closePrice = new double[size];
                double[] highPrice = new double[size];
                double[] lowPrice = new double[size];
                double[] volumePrice = new double[size];
                double[] timePrice = new double[size];
                double[] fairValueYield = new double[size];
				
                double[] yearYield = new double[size];
				double[] dividendYield = new double[size];
				double[] pricePerformance = new double[size];
               
                for (int index = 0; index < size; index++)
                {
                    Daily row = list[index];
                  	// Dates become OLE Automation date doubles so they fit the double columns.
                  	timePrice[index]=row.Date.ToOADate();
                	openPrice[index]=row.Open;
                	highPrice[index]=row.High;
                	lowPrice[index]=row.Low;
                	closePrice[index]=row.Close;
                	volumePrice[index]=row.Volume;
                  
                  	fairValueYield[index]=row.Close;
                	yearYield[index]=row.EarningsYield;
                	dividendYield[index]=row.DividendYield;
                	pricePerformance[index]=row.PriceEarnings;
              	}

                   d.SetStringData("Code", Code);
                  	// LoadBinary gets the columns in this order: open, high, low, close, volume,
                  	// date, then the four extra series, the first of which repeats the close.
                  	d.LoadBinary(new double[][] { openPrice, highPrice,lowPrice ,closePrice, volumePrice, timePrice, fairValueYield, yearYield, dividendYield, pricePerformance });

			return d;
            }
            catch (Exception ex)
            {
                // Any failure, including one from the web fetch, propagates to the caller instead
                // of returning a partly filled provider.
                throw ex;
            }
		}
	}
}

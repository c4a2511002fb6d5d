/*
 * Event data carrying one SingleOrder report, set by the constructor and read-only afterwards.
 */
using System;

namespace Alvero.Trader.Data
{
	public class OrderReportEventArgs : System.EventArgs
	{
        public OrderReportEventArgs(SingleOrder report)
            : base()
        {
            this.report = report;
        }

        private SingleOrder report;
		public SingleOrder Report 
		{
			get{ return report;}
		}
	}
}

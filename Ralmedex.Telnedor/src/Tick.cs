/*
 * Serializable price tick: contract, timestamp, double price and volume.
 */
using System;

namespace Ralmedex.Telnedor
{
	[Serializable]
	public class Tick
	{
		public string Contract;		
		public DateTime TickDate;
		public double Price;
		public int Volume;
	}
}

/*
 * Records a cash amount for a date; both properties read and write their private fields directly,
 * with no checks.
 */
using System;

namespace Alvero.GardeVex.Data
{
	public class PortfolioCashHolding
	{
		private DateTime _Date;
		private decimal _Cash;

		public DateTime Date
		{
			get { return _Date; }
			set { _Date = value; }
		}

		public decimal Cash
		{
			get { return _Cash; }
			set { _Cash = value; }
		}
	}
}

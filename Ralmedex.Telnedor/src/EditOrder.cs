/*
 * Serializable edit request carrying a quantity and price for the order named by ReferenceCode;
 * the properties store values without any validation.
 */
using System;
namespace Ralmedex.Telnedor{
	/// <summary>
	/// Summary description for EditOrder.
	/// </summary>
	[Serializable] public class EditOrder
	{
		private int _Qty;
		private double _Price;
		private string _ReferenceCode;
		
		public int Qty
		{
			get{ return _Qty ;}
			set{ _Qty = value;}

		}

		public double Price
		{
			get{ return _Price ;}
			set{ _Price = value;}

		}

		public string ReferenceCode
		{
			get{ return _ReferenceCode ;}
			set{ _ReferenceCode = value;}

		}
	}
}

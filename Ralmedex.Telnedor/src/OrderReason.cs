/*
 * Defines a serializable reason with a code and text, and OrderReasons, a plain ArrayList for
 * them. The list adds no type checks, so any object can be stored.
 */
using System;
using System.Collections;

namespace Ralmedex.Telnedor
{

	[Serializable()]
	public class OrderReason
	{

		private string _ReasonCode;
		private string _Reason;

		public OrderReason() : base()
		{
		}

		public string ReasonCode
		{
			get
			{
				return _ReasonCode;
			}
			set
			{
				_ReasonCode = value;
			}
		}

		public string Reason
		{
			get
			{
				return _Reason;
			}
			set
			{
				_Reason = value;
			}
		}
	}

	[Serializable()]
	public class OrderReasons : ArrayList
	{

		public OrderReasons() : base()
		{
		}

	}

}

/*
 * Keeps a named integer counter: AddID adds to it with overflow checking and returns the new
 * total, and ResetID sets it to 1.
 */
using System;

namespace Ralmedex.Telnedor
{
	/// <summary>
	/// Summary description for GlobalIntegerID.
	/// </summary>
	[Serializable]
	public class GlobalIntegerID
	{		
		/// <summary>
		/// Starts at 0 until ResetID runs, so a first AddID(1) returns 1 before any reset and 2
		/// after one.
		/// </summary>
		private int _ID;
		private string _Name;

		public GlobalIntegerID()
		{}

		public int AddID(int NumberToAdd)
		{
			_ID = checked(_ID + NumberToAdd);
			return _ID;
		}

		public void ResetID()
		{
			_ID = 1;
		}

		public string Name
		{
			get
			{
				return _Name;
			}

			set
			{
				_Name = value;
			}
		}
	}
}

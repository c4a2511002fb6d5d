using System;

namespace Ralmedex.Telnedor
{
	/// <summary>
	/// Summary description for ATSWarning.
	/// </summary>
	[Serializable] public class ATSWarning
	{
		/// <summary>
		/// Warning type together with its display text.
		/// </summary>
		public MarketWarnings Msg;
		public string Message;
	}
}

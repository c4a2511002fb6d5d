using System;
namespace Ralmedex.Telnedor{
	/// <summary>
	/// Summary description for AddReportyOnlyDeals.
	/// </summary>
    [Serializable]
    public class AddReportyOnlyDeal
	{
        /// <summary>
        /// Wraps one unmatched deal that is reported only.
        /// </summary>
        public UnmatchedDeal ReportOnly;
    }
}

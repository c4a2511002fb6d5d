/*
 * A report-only deal whose constructor sets the TriPartDealEntry message number.
 */
namespace Alvero.Syvirix.API
{
	public class TriPartDealEntry : ReportOnlyDeal
	{
		public TriPartDealEntry() { this.MessageNumber = SyvirixMessageNumber.TriPartDealEntry; }
	}
}

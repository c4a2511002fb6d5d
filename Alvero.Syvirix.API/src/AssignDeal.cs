/*
 * Reuses ReportOnlyDeal's Read and Write under its own message number; the members are declared
 * with new, so a call through a ReportOnlyDeal reference reaches the base versions.
 */
using System.IO;

namespace Alvero.Syvirix.API {
	public class AssignDeal : ReportOnlyDeal, IIncomingMessage {
		SyvirixMessageNumber messagenumber;
		public new SyvirixMessageNumber MessageNumber { get { return messagenumber; } set { messagenumber = value; } }

		public AssignDeal() {
			this.messagenumber = SyvirixMessageNumber.AssignDeal;
		}
		public new void Read(BinaryReader br) {
			base.Read(br);
		}
		public new void Write(BinaryWriter bw) {
			base.Write(bw);
		}
	}
}

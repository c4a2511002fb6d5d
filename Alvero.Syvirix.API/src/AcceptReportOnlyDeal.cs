/*
 * Models an outgoing message that carries a sequence number and a symbol; Read consumes nothing,
 * so only Write produces data.
 */
using System.IO;

namespace Alvero.Syvirix.API {
	public class AcceptReportOnlyDeal : IIncomingMessage {
		SyvirixMessageNumber messagenumber;
		public SyvirixMessageNumber MessageNumber { get { return messagenumber; } set { messagenumber = value; } }

		public AcceptReportOnlyDeal() {
			this.messagenumber = SyvirixMessageNumber.AcceptReportOnlyDeal;
		}
		int sequencenumber;
		public int SequenceNumber { get { return sequencenumber; } set { sequencenumber = value; } }

		string safexsymbol;
		public string SyvirixSymbol { get { return safexsymbol; } set { safexsymbol = value; } }
		public void Read(BinaryReader br) {
		}
		public void Write(BinaryWriter bw) {
			// The four-byte sequence number goes first, then the symbol is passed to
			// Helper.WriteString with width 20.
			bw.Write((int)sequencenumber);
			Helper.WriteString(bw, safexsymbol, 20);
		}
	}
}

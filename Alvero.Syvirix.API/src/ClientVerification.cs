/*
 * Sends a client's verification status; Write is the only serializer and Read consumes nothing.
 */
using System.IO;

namespace Alvero.Syvirix.API {
	public class ClientVerification:IMessage {
		SyvirixMessageNumber messagenumber;
		public SyvirixMessageNumber MessageNumber { get { return messagenumber; } set { messagenumber = value; } }

		int clientSequenceNumber;
		string clientCode;
		bool clientStatus;
		string memberCode;

		public ClientVerification() {
			messagenumber = SyvirixMessageNumber.ClientVerification;
		}

		public int ClientSequenceNumber { get { return clientSequenceNumber; } set { clientSequenceNumber = value; } }
		public string ClientCode { get { return clientCode; } set { clientCode = value; } }
		public bool ClientStatus { get { return clientStatus; } set { clientStatus = value; } }
		public string MemberCode { get { return memberCode; } set { memberCode = value; } }

		public void Read(BinaryReader br) {
		}
		/// <summary>
		/// Order: four-byte sequence number, client code at width 8, then the status as a single
		/// byte (BinaryWriter writes bool as one byte, 1 for true), then the member code at width
		/// 6.
		/// </summary>
		public void Write(BinaryWriter bw) {
			bw.Write(clientSequenceNumber);
			Helper.WriteString(bw, clientCode, 8);
			bw.Write(clientStatus);
			Helper.WriteString(bw, memberCode, 6);
		}
	}
}

/*
 * Carries a member's limit changes out to the wire. Write emits a fixed order that the receiver
 * must parse the same way, and Read consumes nothing.
 */
using System.IO;

namespace Alvero.Syvirix.API {
	public class ChangeMemberLimits : IMessage {
		SyvirixMessageNumber messagenumber;
		public SyvirixMessageNumber MessageNumber { get { return messagenumber; } set { messagenumber = value; } }

		int riskValueSequenceNumber;
		string member;
		string dealer;
		string instrumenttypecode;
		double limitsonscreen;
		double limitsoptions;
		double limitsreportonly;
		public ChangeMemberLimits() {
			this.MessageNumber = SyvirixMessageNumber.ChangeMemberLimits;
		}
		public int RiskValueSequenceNumber { get { return riskValueSequenceNumber; } set { riskValueSequenceNumber = value; } }
		public string Member { get { return member; } set { member = value; } }
		public string Dealer { get { return dealer; } set { dealer = value; } }
		public string InstrumentTypeCode { get { return instrumenttypecode; } set { instrumenttypecode = value; } }
		public double LimitsOnScreen { get { return limitsonscreen; } set { limitsonscreen = value; } }
		public double LimitsOptions { get { return limitsoptions; } set { limitsoptions = value; } }
		public double LimitsReportOnly { get { return limitsreportonly; } set { limitsreportonly = value; } }

		public void Read(BinaryReader br) {
		}
		/// <summary>
		/// Layout: four-byte sequence number, member at width 6, dealer at width 4, instrument type
		/// code at width 10, then the on-screen, options and report-only limits as eight-byte
		/// doubles. Widening a string field shifts every later value.
		/// </summary>
		public void Write(BinaryWriter bw) {
			bw.Write(riskValueSequenceNumber);
			Helper.WriteString(bw, member, 6);
			Helper.WriteString(bw, dealer, 4);
			Helper.WriteString(bw, instrumenttypecode, 10);
			bw.Write(limitsonscreen);
			bw.Write(limitsoptions);
			bw.Write(limitsreportonly);
		}
	}
}

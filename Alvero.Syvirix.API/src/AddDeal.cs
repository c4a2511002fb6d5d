/*
 * Defines deal-related message types. Only AddDeals serializes anything, writing a deal count, the
 * symbol and then each listed sequence number; the other two classes have empty Read and Write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Alvero.Syvirix.API {
	public class AddDeals : IIncomingMessage {
		SyvirixMessageNumber messagenumber;
		public SyvirixMessageNumber MessageNumber { get { return messagenumber; } set { messagenumber = value; } }

		public AddDeals() {
			this.messagenumber = SyvirixMessageNumber.AddDeals;
		}

		string safexsymbol;
		public string SyvirixSymbol { get { return safexsymbol; } set { safexsymbol = value; } }

		List<int> dealsequencenumbers;
		/// <summary>
		/// The list is created on first get, so callers can Add to it without assigning one.
		/// </summary>
		public List<int> DealSequenceNumbers { get { if (dealsequencenumbers == null) dealsequencenumbers = new List<int>(); return dealsequencenumbers; } set { dealsequencenumbers = value; } }
		public void Read(BinaryReader br) {
		}
		/// <summary>
		/// Write uses the field, not the property, so the list must already exist. For three deals
		/// the output is a two-byte count of 3, the symbol at width 20, then three four-byte
		/// integers.
		/// </summary>
		public void Write(BinaryWriter bw) {
			bw.Write((short)dealsequencenumbers.Count);
			Helper.WriteString(bw, safexsymbol, 20);
			foreach (int seqnumber in dealsequencenumbers) {
				bw.Write(seqnumber);
			}
		}
	}
	public class AddPhysicalDelivery : IMessage {
		SyvirixMessageNumber messagenumber;
		public SyvirixMessageNumber MessageNumber { get { return messagenumber; } set { messagenumber = value; } }
		public void Read(BinaryReader br) {
		}
		public void Write(BinaryWriter bw) {
		}
	}
	public class AddDealsAccount : IIncomingMessage {
		SyvirixMessageNumber messagenumber;
		public SyvirixMessageNumber MessageNumber { get { return messagenumber; } set { messagenumber = value; } }
		string account;
		public string Account { get { return account; } set { account = value; } }
		public AddDealsAccount() {
			this.messagenumber = SyvirixMessageNumber.AddDeals;
		}
		public void Read(BinaryReader br) {
		}
		public void Write(BinaryWriter bw) {
		}
	}
}

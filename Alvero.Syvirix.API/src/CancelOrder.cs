/*
 * Serializes an order cancellation as the symbol at width 20, then the flag, then the buy/sell
 * character; Read consumes nothing.
 */
using System;
using System.IO;

namespace Alvero.Syvirix.API {
	public class CancelOrder : IIncomingMessage {
		SyvirixMessageNumber messagenumber;
		public SyvirixMessageNumber MessageNumber { get { return messagenumber; } set { messagenumber = value; } }
		string safexsymbol;
		public string SyvirixSymbol { get { return safexsymbol; } set { safexsymbol = value; } }

		CancelOrderFlag cancelflag;
		public CancelOrderFlag CancelFlag { get { return cancelflag; } set { cancelflag = value; } }

		char buysell;
		public char BuySell { get { return buysell; } set { buysell = value; } }

		public CancelOrder() {
			this.messagenumber = SyvirixMessageNumber.CancelOrder;
		}
		public void Read(BinaryReader br) {
		}
		public void Write(BinaryWriter bw) {
			Helper.WriteString(bw, safexsymbol, 20);
			// The cast to Int16 fixes the flag at two bytes; the char after it is encoded with the
			// writer's encoding.
			bw.Write((Int16)cancelflag);
			bw.Write(buysell);
		}
	}
}

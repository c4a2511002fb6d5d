/*
 * Outbound request naming one futures symbol: Write sends only that symbol, and Read ignores
 * input.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
	public class OptionSubscription :  IMessage
	{
		private SyvirixMessageNumber messagenumber;

		public SyvirixMessageNumber MessageNumber { get { return messagenumber; } set { messagenumber = value; } }

		public OptionSubscription()
		{
            messagenumber = SyvirixMessageNumber.OptionSubscription;
		}

		private string futuresafexsymbol;

		public string FutureSyvirixSymbol { get { return futuresafexsymbol; } set { futuresafexsymbol = value; } }

		public void Write(BinaryWriter bw)
		{
			// Written into a 20-character field; the message number is fixed by the constructor,
			// not by Write.
			Helper.WriteString(bw, futuresafexsymbol, 20);
		}

		public void Read(BinaryReader br)
		{
			// Empty block, not expecting any structured message from syvirix server
		}
	}
}

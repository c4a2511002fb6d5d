/*
 * Sends a subscription for a list of symbols: Write emits the count as a 2-byte value and then
 * each symbol in a 20-wide field. The list is created on first access, so an unset list sends a
 * count of 0.
 */
using System.IO;
using System.Collections.Generic;
namespace Alvero.Syvirix.API
{ 
	public class FutureSubscription : IMessage
	{
		private SyvirixMessageNumber messagenumber;
		public SyvirixMessageNumber MessageNumber
		{
			get { return this.messagenumber; }
			set { this.messagenumber = value; }
		}

		public FutureSubscription() { this.messagenumber = SyvirixMessageNumber.FutureSubscription; }

		private List<string> safexsymbols;
		public List<string> SyvirixSymbols
		{
			get {
				if (this.safexsymbols == null)
				{
					this.safexsymbols = new List<string>();
				}
				return this.safexsymbols; 
			}
			set { this.safexsymbols = value; }
		}

		public void Write(BinaryWriter bw)
		{
			bw.Write((short)this.SyvirixSymbols.Count);
			foreach (string s in this.SyvirixSymbols)
			{
				Helper.WriteString(bw, s, 20);
			}
		}
		public void Read(BinaryReader br) { }
	}
}

/*
 * Wraps a Deals collection as a message whose number is always File; the setter ignores its value,
 * and Read and Write do nothing.
 */
using Alvero.Syvirix.API;
using System.IO;

namespace Alvero.Syvirix.API
{
	public class SyvirixDealsMessage : IRequest, IMessage 
	{
		private Deals deals;
		public Deals Deals {
			get { return this.deals; }
			set { this.deals = value; }
		}

		public void Write(BinaryWriter bw)
		{
		}

		public void Read(BinaryReader br) 
		{
		}

		public SyvirixMessageNumber MessageNumber 
		{
			get
			{
				return SyvirixMessageNumber.File;
			}
			set { }
		}
	}
}

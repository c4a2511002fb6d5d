/*
 * Carries only the HeartBeat message number; Read and Write do nothing, so the message has no
 * body.
 */
using System.IO;
namespace Alvero.Syvirix.API
{
	public class HeartBeat : IMessage
	{
		private SyvirixMessageNumber messagenumber;
		public SyvirixMessageNumber MessageNumber
		{
			get { return this.messagenumber; }
			set { this.messagenumber = value; }
		}
		public HeartBeat() { this.messagenumber = SyvirixMessageNumber.HeartBeat; }
		public void Write(BinaryWriter bw) { }
		public void Read(BinaryReader br) { }
	}
}

/*
 * Reads Member records to the end of the stream, keyed by SequenceNumber. Nothing is caught, so a
 * failed read or Add stops the load.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
	public class Members : FileMessage
	{
		public Members()
		{
			this.MessageNumber = SyvirixMessageNumber.File;
		}

		public override void Read(BinaryReader br)
		{
			while (br.BaseStream.Position < br.BaseStream.Length)
			{
				Member member = new Member();
				member.Read(br);
				base.Add((long)member.SequenceNumber, member);
			}
		}

		public override void Write(BinaryWriter bw)
		{
		}
	}
}

using System.IO;

namespace Alvero.Syvirix.API
{
	/// <summary>
	/// Collection class of type Dealers
	/// </summary>
	public class Dealers : FileMessage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Dealers"/> class.
		/// </summary>
		public Dealers()
		{
			MessageNumber=SyvirixMessageNumber.File;
		}

		#region IMessage Members

		/// <summary>
		/// Read method for dealers.
		/// </summary>
		/// <param name="br">br.</param>
		public override void Read(System.IO.BinaryReader br)
		{
			// Records are read back to back until the stream ends. A truncated final record makes
			// BinaryReader throw EndOfStreamException partway through that dealer.
			while(br.BaseStream.Position<br.BaseStream.Length)
			{
				Dealer d=new Dealer();
				d.Read(br);
				// Dealers are stored keyed by the file sequence number read from each record.
				Add(d.SequenceNumber,d);
			}
		}

		/// <summary>
		/// Write method for dealers currently not implemented
		/// </summary>
		/// <param name="bw">Basic read encoding binary.</param>
		public override void Write(System.IO.BinaryWriter bw)
		{
			//not implemented
		}
		#endregion
	}
}

using System.IO;

namespace Alvero.Syvirix.API
{
	/// <summary>
	/// Collection class of type Deal
	/// </summary>
	public class Deals : FileMessage, IOrderMessage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Deals"/> class.
		/// </summary>
		public Deals()
		{
			MessageNumber=SyvirixMessageNumber.File;
		}
     
		#region IMessage Members

		/// <summary>
		/// Read method for deals.
		/// </summary>
		/// <param name="br">br.</param>
		public override void Read(System.IO.BinaryReader br)
		{
			// The stream is consumed one Deal record at a time until its end.
			while(br.BaseStream.Position<br.BaseStream.Length)
			{
				Deal d=new Deal();
				d.Read(br);
				// When a sequence number repeats, the first deal read is kept and later ones are
				// dropped.
				if(!ContainsKey(d.SequenceNumber))
					Add(d.SequenceNumber,d);
			}
		}

		/// <summary>
		/// Empty method.
		/// </summary>
		/// <param name="bw">Binary writer.</param>
		public override void Write(System.IO.BinaryWriter bw)
		{
			//not implemented
		}

		#endregion
	}
}

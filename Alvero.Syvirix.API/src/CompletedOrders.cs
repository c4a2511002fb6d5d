using System.IO;

namespace Alvero.Syvirix.API
{
	/// <summary>
	/// Collection class of type CompletedOrder
	/// </summary>
	public class CompletedOrders : FileMessage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CompletedOrders"/> class.
		/// </summary>
		public CompletedOrders()
		{
			MessageNumber=SyvirixMessageNumber.File;
		}

		#region IMessage Members

		/// <summary>
		/// Read method for completed orders.
		/// </summary>
		/// <param name="br">br.</param>
		public override void Read(System.IO.BinaryReader br)
		{
			// Records are read until the stream ends. Each CompletedOrder.Read call must consume
			// exactly one record for the loop to stay aligned.
			while(br.BaseStream.Position<br.BaseStream.Length)
			{
				CompletedOrder d=new CompletedOrder();
				d.Read(br);
				// Orders are stored keyed by their file sequence number.
				Add(d.SequenceNumber,d);
			}
		}

		/// <summary>
		/// Write method for completed orders currently not implemented
		/// </summary>
		/// <param name="bw">Basic read encoding binary.</param>
		public override void Write(System.IO.BinaryWriter bw)
		{
			//not implemented
		}
		#endregion
	}
}

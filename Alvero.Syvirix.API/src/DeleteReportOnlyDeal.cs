using System.IO;

namespace Alvero.Syvirix.API
{
	/// <summary>
	/// Deletes a ReportOnly deal on the VAFCOM
	/// </summary>
	public class DeleteReportOnlyDeal:IMessage,IIncomingMessage
	{
		/// <summary>
		/// The SYVIRIX message number
		/// </summary>
		private SyvirixMessageNumber messagenumber=SyvirixMessageNumber.DeleteReportOnlyDeal;

		/// <summary>
		/// The message number
		/// </summary>
		public SyvirixMessageNumber MessageNumber{get{return messagenumber;}set{messagenumber=value;}}

		/// <summary>
		/// Initializes a new instance of the <see cref="DeleteReportOnlyDeal"/> class.
		/// </summary>
		public DeleteReportOnlyDeal()
		{
			messagenumber=SyvirixMessageNumber.DeleteReportOnlyDeal;
		}

		/// <summary>
		/// The sequence number of the deal on the system (SeqNum).
		/// </summary>
		private int sequencenumber;
		private string safexsymbol;


		/// <summary>
		/// The sequence number of the deal on the system (SeqNum).
		/// </summary>
		public int SequenceNumber{get{return sequencenumber;}set{sequencenumber = value;}}
		/// <summary>
		/// The SYVIRIX symbol for the instrument
		/// </summary>
		public string SyvirixSymbol{get{return safexsymbol;}set{safexsymbol = value;}}
     
		#region IMessage Members
		/// <summary>
		/// Not used
		/// </summary>
		/// <param name="br">br.</param>
		public void Read(System.IO.BinaryReader br)
		{
		}

		/// <summary>
		/// Writes the message to a BinaryWriter
		/// </summary>
		/// <param name="bw">The bw.</param>
		public void Write(System.IO.BinaryWriter bw)
		{
			// The message body is 24 bytes: the Int32 sequence number followed by the 20-byte
			// symbol. No reply body is read.
			bw.Write(sequencenumber);
			Helper.WriteString(bw,safexsymbol,20);
		}
		#endregion
	}
}

using System.IO;

namespace Alvero.Syvirix.API
{
	/// <summary>
	/// A dealer defined on BSE SYVIRIX
	/// </summary>
	public class Dealer : IMessage
	{
		/// <summary>
		/// The message number
		/// </summary>
		[FieldTransient]
		private SyvirixMessageNumber messagenumber=SyvirixMessageNumber.RequestDataDownload;

		/// <summary>
		/// The message number
		/// </summary>
		public SyvirixMessageNumber MessageNumber{get{return messagenumber;}set{messagenumber=value;}}

		/// <summary>
		/// Initializes a new instance of the <see cref="Dealer"/> class.
		/// </summary>
		public Dealer()
		{
			// Dealer records arrive inside a data download, so the message number is
			// RequestDataDownload.
			messagenumber=SyvirixMessageNumber.RequestDataDownload;
		}

		/// <summary>
		/// The File Sequence number
		/// </summary>
		private int sequencenumber;

		/// <summary>
		/// The File Sequence number.
		/// </summary>
		public int SequenceNumber{get{return sequencenumber;}set{sequencenumber=value;}}
		/// <summary>
		/// The member sequence
		/// </summary>
		public int MemberSequence{get;set;}
		/// <summary>
		/// The dealer's code
		/// </summary>
		public string DealerCode{get;set;}
		/// <summary>
		/// The dealer's name
		/// </summary>
		public string FullName{get;set;}
		/// <summary>
		/// Dealer's role - e.g. Dealer, Clerk, etc.
		/// </summary>
		public string Position{get;set;}
		/// <summary>
		/// The telephone number
		/// </summary>
		public string TelephoneNumber{get;set;}
		/// <summary>
		/// The fax number
		/// </summary>
		public string FaxNumber{get;set;}
		/// <summary>
		/// The email address
		/// </summary>
		public string Email{get;set;}
     
		#region IMessage Members
		/// <summary>
		/// Reads the specified BinaryReader.
		/// </summary>
		/// <param name="br">The br.</param>
		public void Read(System.IO.BinaryReader br)
		{
			// One dealer record is 4+4+4+4+32+50+24+24+50+77 = 273 bytes. Read and Write must
			// agree on this size so that consecutive records in a file stay aligned.
			sequencenumber=br.ReadInt32();
 			// This Int32 is consumed and discarded. Write emits a zero in its place.
 			br.ReadInt32();
			MemberSequence=br.ReadInt32();
			DealerCode=Helper.ReadString(br,4);
			FullName=Helper.ReadString(br,32);
			Position=Helper.ReadString(br,50);
			TelephoneNumber=Helper.ReadString(br,24);
			FaxNumber=Helper.ReadString(br,24);
			Email=Helper.ReadString(br,50);
			// The 77 trailing bytes are consumed so the next record in the stream starts at its
			// own sequence number.
			br.ReadBytes(77);
		}
		/// <summary>
		/// Writes the message to the BinaryWriter
		/// </summary>
		/// <param name="bw">The BinaryWriter.</param>
		public void Write(System.IO.BinaryWriter bw)
		{
			bw.Write(sequencenumber);
			// A zero fills the Int32 slot that Read discards.
			bw.Write(0);
			bw.Write(MemberSequence);
			Helper.WriteString(bw,DealerCode,4);
			Helper.WriteString(bw,FullName,32);
			Helper.WriteString(bw,Position,50);
			Helper.WriteString(bw,TelephoneNumber,24);
			Helper.WriteString(bw,FaxNumber,24);
			Helper.WriteString(bw,Email,50);
			// The 77 zero bytes complete the 273-byte record.
			bw.Write(new byte[77]);
		}
		#endregion
	}
}

using System.IO;

namespace Alvero.Syvirix.API
{
	/// <summary>
	/// A message sent to the exchange to cancel an oustanding order by user reference.
	/// </summary>
	public class CancelActiveOrderByReference:IMessage,IIncomingMessage
	{
		/// <summary>
		/// The SYVIRIX message number
		/// </summary>
		[FieldTransient]
		private SyvirixMessageNumber messagenumber=SyvirixMessageNumber.CancelActiveOrderByUserReference;

		/// <summary>
		/// The message number
		/// </summary>
		public SyvirixMessageNumber MessageNumber{get{return messagenumber;}set{messagenumber=value;}}

		/// <summary>
		/// Initializes a new instance of the <see cref="CancelActiveOrderByReference"/> class.
		/// </summary>
		public CancelActiveOrderByReference()
		{
			messagenumber=SyvirixMessageNumber.CancelActiveOrderByUserReference;
		}

		private string symbol;
		private char buySell;
		private string userReference;
		private string dealerCode;
		private string memberCode;

		/// <summary>
		/// The SYVIRIX's code for the instrument.
		/// </summary>
		public string Symbol{get{return symbol;}set{symbol = value;}}
		/// <summary>
		/// B or S.
		/// </summary>
		public char BuySell{get{return buySell;}set{buySell = value;}}
		/// <summary>
		/// The reference supplied by the user (required).
		/// </summary>
		public string UserReference{get{return userReference;}set{userReference = value;}}
		/// <summary>
		/// This field can be used by members with multiple dealers in order to ensure that dealt orders go to the correct dealer. Set this to null to clear the dealer.
		/// </summary>
		public string DealerCode{get{return dealerCode;}set{dealerCode = value;}}
		/// <summary>
		/// Leave blank to use the logged in member's member.
		/// </summary>
		public string MemberCode{get{return memberCode;}set{memberCode = value;}}
     
		#region IMessage Members
		/// <summary>
		/// Writes the message to the BinaryWriter
		/// </summary>
		/// <param name="bw">The BinaryWriter.</param>
		public void Write(System.IO.BinaryWriter bw)
		{
			// The field order is symbol (20), buy/sell char, dealer (4), member (6), then user
			// reference. The exchange reads these by position.
			Helper.WriteString(bw,symbol,20);
			// BinaryWriter writes a char using its encoding. With the default UTF-8 encoding, 'B'
			// or 'S' takes one byte.
			bw.Write(buySell);
			Helper.WriteString(bw,dealerCode,4);
			Helper.WriteString(bw,memberCode,6);
			// The user reference is 10 bytes, or 25 on GardeVex. CompletedOrder.Read makes the same
			// switch for its reference code, so both must change together.
			if(Helper.Exchange!=OrionExchange.GardeVex)
				Helper.WriteString(bw,userReference,10);
			else
				Helper.WriteString(bw,userReference,25);
		}

		/// <summary>
		/// Not Used
		/// </summary>
		/// <param name="br">Not Used.</param>
		public void Read(System.IO.BinaryReader br)
		{
			//doesn't return anything in response						
		}
		#endregion
	}
}

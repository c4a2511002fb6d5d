/*
 * Reads and writes the fixed header that precedes messages. Its fields are sequence number, user
 * member and dealer, user number, market, a 4-byte time, message number, and member and dealer
 * codes. Write puts the message length, encoded by Helper.ToBytes, in front of these fields. Read
 * starts at the sequence number and reads no length.
 */
using System;
using System.IO;

namespace Alvero.Syvirix.API
{
	public class Header {
		private int sequencenumber;
		private string usermember;
		private string userdealer;
		private int usernumber;
		private MarketNumber market;
		private SyvirixMessageNumber messagenumber;
		private string membercode;
		private string dealercode;
		private short messagelength;
		private byte[] time = new byte[4];
		private const byte ByteFF = 0xFF;
		private const byte ByteZero = 0x00;

		/// <summary>
		/// 34 matches the sum of the field widths that Read consumes: 4 + 6 + 4 + 4 + 1 + 4 + 1 + 6
		/// + 4.
		/// </summary>
		public Header() { this.messagelength = 34; }

		/// <summary>
		/// Copies every field from another header and resets the length to 34. The time array is
		/// shared rather than copied, so setting Time on either header changes both.
		/// </summary>
		protected void Init(Header value) {
			this.messagelength = 34;
			this.sequencenumber = value.sequencenumber;
			this.usermember = value.usermember;
			this.userdealer = value.userdealer;
			this.usernumber = value.usernumber;
			this.market = value.market;
			this.time = value.time;
			this.messagenumber = value.messagenumber;
			this.membercode = value.membercode;
			this.dealercode = value.dealercode;
		}

		public int SequenceNumber {
			get { return this.sequencenumber; }
			set { this.sequencenumber = value; }
		}

		public string UserMember {
			get { return this.usermember; }
			set { this.usermember = value; }
		}

		public string UserDealer {
			get { return this.userdealer; }
			set { this.userdealer = value; }
		}

		public int UserNumber {
			get { return this.usernumber; }
			set { this.usernumber = value; }
		}

		public MarketNumber Market {
			get { return this.market; }
			set { this.market = value; }
		}

		public SyvirixMessageNumber MessageNumber {
			get { return this.messagenumber; }
			set { this.messagenumber = value; }
		}

		public string MemberCode {
			get { return this.membercode; }
			set { this.membercode = value; }
		}

		public string DealerCode {
			get { return this.dealercode; }
			set { this.dealercode = value; }
		}

		public short MessageLength {
			get { return this.messagelength; }
			set { this.messagelength = value; }
		}

		/// <summary>
		/// The getter joins today's date with the four time bytes, using the last one as
		/// milliseconds. The setter writes into the existing array, which Init may have shared with
		/// another header.
		/// </summary>
		public DateTime Time {
			get { return new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, this.time[0],this.time[1],this.time[2],this.time[3]); }
			set { 
				this.time[3] = (byte)value.Millisecond;
				this.time[2] = (byte)value.Second;
				this.time[1] = (byte)value.Minute;
				this.time[0] = (byte)value.Hour; 
			}
		}
		
		//// Read message
		public void Read(BinaryReader br) {
			this.sequencenumber = br.ReadInt32();
			this.usermember = Helper.ReadString(br, 6);
			this.userdealer = Helper.ReadString(br, 4);
			this.usernumber = br.ReadInt32();
			this.market = (MarketNumber)br.ReadByte();
			this.time = br.ReadBytes(4);
			this.messagenumber = (SyvirixMessageNumber)br.ReadByte();
			this.membercode = Helper.ReadString(br, 6);
			this.dealercode = Helper.ReadString(br, 4);
		}
		
		//// Write message
		public void Write(BinaryWriter bw) {
			bw.Write(Helper.ToBytes(this.messagelength));
			bw.Write(this.sequencenumber);
			Helper.WriteString(bw, this.usermember, 6);
			Helper.WriteString(bw, this.userdealer, 4);
			bw.Write(this.usernumber);
			bw.Write((byte)this.market);
			// The written time comes from the clock at send time, not from the stored time. Its
			// fourth byte is the low byte of the user number, so a user number of 300 gives 44.
			byte[] b = new byte[4] { (byte)DateTime.Now.Hour, (byte)DateTime.Now.Minute, (byte)DateTime.Now.Second, (byte)this.usernumber };
			bw.Write(b);
			bw.Write((byte)this.messagenumber);
			Helper.WriteString(bw, this.membercode, 6);
			Helper.WriteString(bw, this.dealercode, 4);
		}

		/// <summary>
		/// Builds 0xFF, the low byte, 0x00, then the high byte XORed with zero, which leaves it
		/// unchanged. On a little-endian machine, 34 gives FF 22 00 00.
		/// </summary>
		private byte[] ToBytes(short value)
		{
			byte[] original = System.BitConverter.GetBytes(value);
			byte[] result = new byte[4] { ByteFF, original[0], ByteZero, original[1] ^= ByteZero };
			return result;
		}
	}
}

/*
 * Parses the server's log-in reply from a fixed-layout binary record. Read consumes the fields
 * strictly in order, skips padding blocks, then reads a counted list of member codes. The time and
 * date properties are recomputed on every get from the stored raw values, so Read must have run
 * first.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Alvero.Syvirix.API
{
	public class LogInReply : IMessage
	{
		private SyvirixMessageNumber messagenumber;

		private int sequencenumber;

		private byte[] openingtime;

		private byte[] closingtime;

		private byte[] offlinetime;

		private short todaydate;

		private short settlementDate;

		private short previoustradingdate;

		private bool isprimarydealer;

		private Dictionary<int, string> memberCodes;

		private string countryCode;

		public SyvirixMessageNumber MessageNumber { get { return messagenumber; } set { messagenumber = value; } }

		public LogInReply()
		{
			messagenumber = SyvirixMessageNumber.LoginReply;
		}


		public int SequenceNumber { get { return sequencenumber; } set { sequencenumber = value; } }

		/// <summary>
		/// Each get converts the stored short through Helper.GetDate, so nothing is cached.
		/// </summary>
		public DateTime TodayDate { get { return Helper.GetDate(todaydate); } }
        public DateTime SettlementDate { get { return Helper.GetDate(settlementDate); } }

        public DateTime PreviousTradingDate { get { return Helper.GetDate(previoustradingdate); } }

		public bool IsPrimaryDealer { get { return isprimarydealer; } set { isprimarydealer = value; } }

        /// <summary>
        /// Built on today's local date from the hour, minute, second and millisecond bytes, then
        /// moved 10 minutes earlier: bytes 9,0,0,0 give 08:50 today.
        /// </summary>
        public DateTime OpeningTime
        {
            get
            {
                DateTime opne = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, openingtime[0], openingtime[1], openingtime[2], openingtime[3]);
                return opne.AddMinutes(-10);
            }
        }

		public DateTime ClosingTime { get { return new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, closingtime[0], closingtime[1], closingtime[2], closingtime[3]); } }

		public DateTime OfflineTime { get { return new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, offlinetime[0], offlinetime[1], offlinetime[2], offlinetime[3]); } }

		public Dictionary<int, string> MemberCodes { get { return memberCodes; } set { memberCodes = value; } }

		public string CountryCode { get { return countryCode; } set { countryCode = value; } }

		public void Read(BinaryReader br)
		{
			sequencenumber = br.ReadInt32();
			openingtime = br.ReadBytes(4);
			closingtime = br.ReadBytes(4);
			offlinetime = br.ReadBytes(4);
			// Skipped lengths must match the server layout exactly, because any mismatch shifts
			// every later field.
			br.ReadBytes(2);
			todaydate = br.ReadInt16();
			countryCode = Helper.ReadString(br, 4);
			br.ReadBytes(78);
			previoustradingdate = br.ReadInt16();
			br.ReadBytes(162);
			isprimarydealer = br.ReadBoolean();
			br.ReadBytes(8);
			// A zero or negative count leaves the dictionary empty, and a repeated member id makes
			// Dictionary.Add throw ArgumentException.
			int mcodelen = br.ReadInt32();
			memberCodes = new Dictionary<int, string>();
			for (int i = 1; i <= mcodelen; i++)
			{
				string mcode = Helper.ReadString(br, 6);
				int mId = br.ReadInt32();
				// Keyed by numeric id, so lookups go from id to member code.
				memberCodes.Add(mId, mcode);
			}
		}

		public void Write(BinaryWriter bw)
		{
		}
	}



}

/*
 * Array-based form of the file snapshot, with the message number fixed at File and empty binary
 * methods. Deals and YesterdaysDeals are public fields rather than properties, which Json.NET
 * serializes by default as well. Only ReportOnlyDeals and Members name a custom converter.
 */
using System;
using System.IO;
using Newtonsoft.Json;

namespace Alvero.Syvirix.API
{
	public class SyvirixFileMessageNew : IRequest, IMessage 
	{
		public FutureInstrument[] SyvirixInstruments { get; set; }
		public Deal[] Deals;
		public Deal[] YesterdaysDeals;
		public PriceUpdate[] Prices { get; set; }
		public MarkToMarket[] MTMs { get; set; }
		public Position[] Positions { get; set; }
		public Order[] Orders { get; set; }

		[JsonConverter(typeof(ArrayListConverter<ReportOnlyDeal[]>))]
		public ReportOnlyDeal[] ReportOnlyDeals { get; set; }
		public Position[] YesterdaysPositions { get; set; }

		[JsonConverter(typeof(ArrayListConverter<Member[]>))]
		public Member[] Members { get; set; }

		public DateTime StartTime { get; set; }
		public DateTime CloseTime { get; set; }
		public DateTime OfflineTime { get; set; }

		public Trade[] Trades { get; set; }

		public SyvirixMessageNumber MessageNumber 
		{
			get
			{
				return SyvirixMessageNumber.File;
			}
			set { }
		}

		public void Write(BinaryWriter bw)
		{
		}

		public void Read(BinaryReader br) 
		{
		}
	}
}

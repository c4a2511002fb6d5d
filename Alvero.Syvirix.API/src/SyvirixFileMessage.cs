/*
 * Holds a full snapshot of market and account data in memory. It groups collection types for
 * instruments, deals, positions, prices, orders, reference data and trades, together with the
 * session's start, close and offline times. Every property is a plain settable slot with no
 * default, so any collection not assigned stays null. Read and Write are empty, so none of this
 * data passes through the binary methods. The message number is fixed at File.
 */
using Alvero.Syvirix.API;
using System;
using System.Collections.Generic;
using System.IO;

namespace Alvero.Syvirix.API
{
	public class SyvirixFileMessage : IRequest, IMessage 
	{
		private FutureInstruments syvirixInstruments;
		public FutureInstruments SyvirixInstruments {
			get { return this.syvirixInstruments; }
			set { this.syvirixInstruments = value; }
		}

		private Deals deals;
		public Deals Deals {
			get { return this.deals; }
			set { this.deals = value; }
		}

		private Dictionary<string, PriceUpdate> prices; 
		public Dictionary<string, PriceUpdate> Prices {
			get { return this.prices; }
			set { this.prices = value; }
		}

		private Deals yesterdaysdeals;
		public Deals YesterdaysDeals {
			get { return this.yesterdaysdeals; }
			set { this.yesterdaysdeals = value; }
		}

		private MarkToMarkets mTMs;
		public MarkToMarkets MTMs {
			get { return this.mTMs; }
			set { this.mTMs = value; }
		}

		private Positions positions;
		public Positions Positions {
			get { return this.positions; }
			set { this.positions = value; }
		}

		private Orders orders;
		public Orders Orders {
			get { return this.orders; }
			set { this.orders = value; }
		}

		private ReportOnlyDeals reportOnlyDeals;
		public ReportOnlyDeals ReportOnlyDeals {
			get { return this.reportOnlyDeals; }
			set { this.reportOnlyDeals = value; }
		}

		private Positions yesterdaysPositions;
		public Positions YesterdaysPositions {
			get { return this.yesterdaysPositions; }
			set { this.yesterdaysPositions = value; }
		}

		private Members members;
		public Members Members
		{
			get { return this.members; }
			set { this.members = value;}
		}

		public ClientDatas Clients { get; set; }

		public Dealers Dealers { get; set; }

		private DateTime startTime;
		public DateTime StartTime {
			get { return this.startTime; }
			set { this.startTime = value; }
		}

		private DateTime closeTime;
		public DateTime CloseTime {
			get { return this.closeTime; }
			set { this.closeTime = value; }
		}

		private DateTime offlineTime;
		public DateTime OfflineTime {
			get { return this.offlineTime; }
			set { this.offlineTime = value; }
		}

		private List<Trade> trades;
		public List<Trade> Trades {
			get { return this.trades; }
			set { this.trades = value; }
		}

		public void Write(BinaryWriter bw)
		{
		}

		public void Read(BinaryReader br) 
		{
		}

		/// <summary>
		/// The setter ignores its value, so the number stays File whatever a caller assigns.
		/// </summary>
		public SyvirixMessageNumber MessageNumber 
		{
			get
			{
				return SyvirixMessageNumber.File;
			}
			set { }
		}
	}

	/// <summary>
	/// Plain array holders for report-only deals, members, client data and dealers, with no
	/// behavior.
	/// </summary>
	public class SyvirixExtraData
	{
		public ReportOnlyDeal[] ReportOnlyDeals { get; set; }
		public Member[] Members { get; set; }
		public ClientData[] ClientData { get; set; }
		public Dealer[] Dealers { get; set; }
	}
}

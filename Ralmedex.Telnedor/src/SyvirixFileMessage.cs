/*
 * Groups into one message the arrays of contracts, mark-to-market entries, current and previous
 * deals and positions, orders, members, prices, trades and unmatched deals, with three DateTime
 * fields.
 */
using System;

namespace Ralmedex.Telnedor
{
	public class SyvirixFileMessage
    {
        public Contract[] Contracts;
		public MarkToMarket[] MTM;
		public Deal[] Deals;
		public Position[] Positions;
        public Order[] Orders;
        public Position[] YesterdaysPositions;
        public Deal[] YesterdaysDeals;
        public Member[] Members;
        public DepthNew[] Prices;
        public DateTime StartTime;
        public DateTime CloseTime;
        public DateTime OfflineTime;
        public Trade[] Trades;
        public UnmatchedDeal[] UnmatchedDeals;
        
    }
}

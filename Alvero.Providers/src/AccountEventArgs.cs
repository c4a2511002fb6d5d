/*
 * Records and event arguments that providers use to hand accounts, positions, orders, deals,
 * report-only deals, member, dealer and client lists, and silo auction data to their subscribers.
 * Most classes take their payload in the constructor and expose it read-only; the ones with public
 * setters are filled with object initializers instead. No constructor checks or copies what it is
 * given, so a handler gets the very list object the provider passed. Single-item futures changes
 * carry an ActionEnum, while silo auction changes carry a GardeVex Action.
 */
using System;
using System.Collections.Generic;
using Alvero.GardeVex.Data;
using Alvero.Syvirix.API;
using Alvero.Trader.Data;

namespace Alvero.Providers
{
    /// <summary>
    /// A trading account as the order screens list it.
    /// </summary>
    public class AccountInfo
    {
        private string code;
        private string name;
        private Alvero.Trader.Data.Exchange exchange;

        /// <summary>
        /// No argument is checked, so a null code or name is stored as given.
        /// </summary>
        public AccountInfo(string code, string name, Alvero.Trader.Data.Exchange exchange)
        {
            this.code = code;
            this.name = name;
            this.exchange = exchange;
        }

        public string Code { get { return code; } }
        public string Name { get { return name; } }
        public Alvero.Trader.Data.Exchange Exchange { get { return exchange; } }

        /// <summary>
        /// Only the code is returned, so anything that shows the object through ToString shows the
        /// code, never the name or exchange; if the code is null, the result is null.
        /// </summary>
        public override string ToString()
        {
            return code;
        }
    }

    /// <summary>
    /// A client of a PerFIX link with the accounts and rights it trades with.
    /// </summary>
    public class PerFixClient
    {
        /// <summary>
        /// A plain settable record: nothing ties the CanTrade flags to the account strings, so a
        /// flag can be true while its account is null or empty.
        /// </summary>
        public string Name { get; set; }
        public bool CanTradeEquity { get; set; }
        public bool CanTradeSSF { get; set; }
        public bool CanTradeCFD { get; set; }
        public bool CanTradeAlgo { get; set; }
        public string PELNETIXAccount { get; set; }
        public string SyvirixAccount { get; set; }
        public string CFDAccount { get; set; }
        public string IxbezoCFDAccount { get; set; }
        public bool IxbezoDefaultCounterparty { get; set; }
    }

    /// <summary>
    /// Used by both OrderSubmitError and OrderCancelSubmitError on IPerFIXProvider, so the event
    /// raised, not these args, tells a failed submission from a failed cancel.
    /// </summary>
    public class OrderSubmitErrorEventArgs : EventArgs
    {
        public string OrderID { get; set; }
        public string Message { get; set; }
    }

    /// <summary>
    /// Carries one futures account together with the action that applies to it; the list form is
    /// AccountListEventArgs, which NewAccountList raises.
    /// </summary>
    public class AccountEventArgs : EventArgs
    {
        private FuturesAccount account;
        private ActionEnum action;

        public AccountEventArgs(FuturesAccount account, ActionEnum action)
        {
            this.account = account;
            this.action = action;
        }

        public FuturesAccount Account { get { return account; } }
        public ActionEnum Action { get { return action; } }
    }

    public class AccountListEventArgs : EventArgs
    {
        private FuturesAccounts list;

        public AccountListEventArgs(FuturesAccounts list)
        {
            this.list = list;
        }

        public FuturesAccounts List { get { return list; } }
    }

    public class PositionEventArgs : EventArgs
    {
        private FuturesPosition position;
        private ActionEnum action;

        public PositionEventArgs(FuturesPosition position, ActionEnum action)
        {
            this.position = position;
            this.action = action;
        }

        public FuturesPosition Position { get { return position; } }
        public ActionEnum Action { get { return action; } }
    }

    public class PositionListEventArgs : EventArgs
    {
        private FuturesPositions list;

        public PositionListEventArgs(FuturesPositions list)
        {
            this.list = list;
        }

        public FuturesPositions List { get { return list; } }
    }

    public class OrderListEventArgs : EventArgs
    {
        private FuturesOrders list;

        public OrderListEventArgs(FuturesOrders list)
        {
            this.list = list;
        }

        public FuturesOrders List { get { return list; } }
    }

    /// <summary>
    /// The single-deal event (NewDeal) carries an ExecutionReport, whereas the list event carries
    /// FuturesDeals, so handlers of the two see different types for the same kind of data.
    /// </summary>
    public class DealEventArgs : EventArgs
    {
        private Alvero.Trader.Data.ExecutionReport data;
        private ActionEnum action;

        public DealEventArgs(Alvero.Trader.Data.ExecutionReport data, ActionEnum action)
        {
            this.data = data;
            this.action = action;
        }

        public Alvero.Trader.Data.ExecutionReport Data { get { return data; } }
        public ActionEnum Action { get { return action; } }
    }

    public class ExecutionReportListEventArgs : EventArgs
    {
        private FuturesDeals list;

        public ExecutionReportListEventArgs(FuturesDeals list)
        {
            this.list = list;
        }

        public FuturesDeals List { get { return list; } }
    }

    /// <summary>
    /// Unlike the futures args, this and the list classes below have no action, so a handler can't
    /// tell a new deal from a changed one by the args alone.
    /// </summary>
    public class ReportOnlyDealEventArgs : EventArgs
    {
        public ReportOnlyDeal ReportOnlyDeal { get; set; }
    }

    public class ReportOnlyDealListEventArgs : EventArgs
    {
        public List<ReportOnlyDeal> ReportOnlyDeals { get; set; }
    }

    public class MemberListEventArgs : EventArgs
    {
        public List<Member> Members { get; set; }
    }

    public class DealerListEventArgs : EventArgs
    {
        public List<Dealer> Dealers { get; set; }
    }

    public class ClientListEventArgs : EventArgs
    {
        public List<ClientData> Clients { get; set; }
    }

    public class SiloAuctionListEventArgs : EventArgs
    {
        private List<SiloAuction> auctionList;

        public SiloAuctionListEventArgs(List<SiloAuction> auctionList)
        {
            this.auctionList = auctionList;
        }

        public List<SiloAuction> AuctionList { get { return auctionList; } }
    }

    public class SiloAuctionOrderListEventArgs : EventArgs
    {
        private List<SiloAuctionOrder> auctionOrderList;

        public SiloAuctionOrderListEventArgs(List<SiloAuctionOrder> auctionOrderList)
        {
            this.auctionOrderList = auctionOrderList;
        }

        public List<SiloAuctionOrder> AuctionOrderList { get { return auctionOrderList; } }
    }

    public class SiloAuctionActionEventArgs : EventArgs
    {
        /// <summary>
        /// Written out in full because the file imports both System and Alvero.GardeVex.Data, and
        /// each has a type named Action, so the bare name would be ambiguous.
        /// </summary>
        private Alvero.GardeVex.Data.Action action;
        private SiloAuction auction;

        public SiloAuctionActionEventArgs(Alvero.GardeVex.Data.Action action, SiloAuction auction)
        {
            this.action = action;
            this.auction = auction;
        }

        public Alvero.GardeVex.Data.Action Action { get { return action; } }
        public SiloAuction Auction { get { return auction; } }
    }

    public class SiloAuctionOrderActionEventArgs : EventArgs
    {
        private Alvero.GardeVex.Data.Action action;
        private SiloAuctionOrder auctionOrder;

        public SiloAuctionOrderActionEventArgs(Alvero.GardeVex.Data.Action action, SiloAuctionOrder auctionOrder)
        {
            this.action = action;
            this.auctionOrder = auctionOrder;
        }

        public Alvero.GardeVex.Data.Action Action { get { return action; } }
        public SiloAuctionOrder AuctionOrder { get { return auctionOrder; } }
    }
}

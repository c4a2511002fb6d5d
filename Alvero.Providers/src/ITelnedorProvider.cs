/*
 * The Telnedor link joins the futures-account and instrument contracts and adds positions, orders,
 * deals, report-only deals, silo auctions and the member, dealer and client lists. Each kind of
 * data arrives as a list event, and positions, orders, deals, report-only deals and silo auctions
 * also have single-item events. For positions, deals and silo auctions, the single-item args carry
 * the action that applies. Calls such as AddDeals, AssignDeal and SendReportOnlyDeal return
 * nothing, so any outcome has to come back through these events.
 */
using System;
using System.Collections.Generic;
using Alvero.Syvirix.API;
using Alvero.Trader.Data;

namespace Alvero.Providers
{
    /// <summary>
    /// The Telnedor trading link: futures accounts with their positions, orders and deals,
    /// report-only deals, silo auctions and the member, dealer and client lists.
    /// </summary>
    public interface ITelnedorProvider : IFuturesAccountProvider, IInstrumentProvider
    {
        Exchange Exchange { get; }
        double SSFBorrowingRate { get; }
        /// <summary>
        /// It has the same signature as IExecutionProvider.DefaultBroker, but this interface
        /// doesn't derive from that one, so a class that implements both meets both with one public
        /// property unless it implements one of them explicitly.
        /// </summary>
        string DefaultBroker { get; }
        bool AutoReconnect { get; set; }

        /// <summary>
        /// The two overloads pick deals either by their numbers or by every deal of one account
        /// string.
        /// </summary>
        void AddDeals(List<int> deals);
        void AddDeals(string account);
        void AssignDeal(ExecutionReport er, string toaccount, int qty, double price, string subaccount);
        void SendReportOnlyDeal(ReportOnlyDeal deal);

        /// <summary>
        /// It uses the same args type as the inherited InstrumentDefinition event, so one handler
        /// can serve both.
        /// </summary>
        event EventHandler<InstrumentDefinitionEventArgs> OtherInstrumentDefinition;
        event EventHandler<PositionListEventArgs> NewPositionList;
        event EventHandler<PositionEventArgs> NewPosition;
        event EventHandler<OrderListEventArgs> NewOrderList;
        event EventHandler<OrderEventArgs> NewOrder;
        event EventHandler<ExecutionReportListEventArgs> NewExecutionReportList;
        event EventHandler<DealEventArgs> NewDeal;
        event EventHandler<EventArgs> MTMReceived;
        event EventHandler<EventArgs> MustChangePassword;
        event EventHandler<SiloAuctionListEventArgs> SiloAuctionList;
        event EventHandler<SiloAuctionOrderListEventArgs> SiloAuctionOrderList;
        event EventHandler<SiloAuctionActionEventArgs> SiloAuctionAction;
        event EventHandler<SiloAuctionOrderActionEventArgs> SiloAuctionOrderAction;
        event EventHandler<ReportOnlyDealEventArgs> NewReportOnlyDeal;
        event EventHandler<ReportOnlyDealListEventArgs> NewReportOnlyDealList;
        event EventHandler<MemberListEventArgs> NewMemberList;
        event EventHandler<DealerListEventArgs> NewDealerList;
        event EventHandler<ClientListEventArgs> NewClientList;
    }
}

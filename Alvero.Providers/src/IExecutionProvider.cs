/*
 * The contract for providers that take orders. It declares what they accept (exchanges, asset
 * classes, order types, brokers, counterparties, accounts) and the defaults for new orders. Orders
 * go out through the three Send methods, which return nothing, so execution reports, order reports
 * and cancel rejections reach the caller only through the three events.
 */
using System;
using System.Collections.Generic;
using Alvero.Trader.Data;

namespace Alvero.Providers
{
    /// <summary>
    /// A provider that takes orders and reports on them.
    /// </summary>
    public interface IExecutionProvider : IProvider
    {
        bool ShowTradeAlerts { get; }
        List<Exchange> SupportedExchanges { get; }
        List<AssetClass> SupportedAssetClasses { get; }
        List<AssetSubClass> SupportedAssetSubClasses { get; }
        List<OrderType> SupportedOrderTypes { get; }
        /// <summary>
        /// The default account, quantity and broker are read-only here, so whatever code fills a
        /// new order from them can't change them through this interface.
        /// </summary>
        string DefaultAccount { get; }
        int DefaultOrderQuantity { get; }
        string DefaultBroker { get; }
        List<string> Brokers { get; }
        List<CounterParty> CounterParties { get; }
        List<AccountInfo> Accounts { get; }

        /// <summary>
        /// A result, including a rejection, is not returned by the call; it arrives later on
        /// ExecutionReport, OrderReport or OrderCancelReject.
        /// </summary>
        void SendNewOrderSingle(SingleOrder order);
        void SendOrderCancelRequest(OrderCancelRequest request);
        void SendOrderReplaceRequest(OrderReplaceRequest request);

        event EventHandler<ExecutionReportEventArgs> ExecutionReport;
        event EventHandler<OrderReportEventArgs> OrderReport;
        event EventHandler<OrderCancelRejectEventArgs> OrderCancelReject;
    }
}

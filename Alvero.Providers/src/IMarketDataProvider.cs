using System;
using Alvero.Trader.Data;

namespace Alvero.Providers
{
    /// <summary>
    /// A provider of live prices: quotes, trades and uncrossing prices for the symbols it is asked
    /// to subscribe to.
    /// </summary>
    public interface IMarketDataProvider : IProvider
    {
        void SendSubscribeRequest(SubscribeRequest request);
        void SendSubscribeRequestOnLogon(SubscribeRequest request);
        void SendUnsubscribeRequest(SubscribeRequest request);

        event EventHandler<FullQuoteEventArgs> NewFullQuote;
        event EventHandler<FullQuoteSnapshotEventArgs> NewFullQuoteSnapshot;
        event EventHandler<TradeEventArgs> NewTrade;
        event EventHandler<TradeListEventArgs> NewTradeList;
        event EventHandler<UncrossingPriceEventArgs> NewUncrossingPrice;
    }
}

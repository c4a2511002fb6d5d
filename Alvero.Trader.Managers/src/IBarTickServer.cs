/*
 * Per-symbol market data store with no open or close step: trades are saved singly and loaded by
 * count, daily bars load with or without a count, full quotes save singly or in bulk and load
 * singly or as a string-keyed dictionary, plus one subscription list.
 */
using System.Collections.Generic;
using Alvero.Trader.Data;
using Db4objects.Db4o;
using Db4objects.Db4o.Config;
using Db4objects.Db4o.Query;

namespace Alvero.Trader.Managers
{
    public interface IBarTickServer
    {
        void SaveTrade(string symbol, Trade trade);
        List<Trade> LoadTrades(string symbol, int noof);
        List<Daily> LoadDailyBars(string symbol);
        List<Daily> LoadDailyBars(string symbol, int noof);

        void SaveFullQuote(string symbol, FullQuote quote);
        void BulkSaveFullQuotes(List<FullQuote> quotes);

        Dictionary<string, FullQuote> LoadFullQuotes();
        FullQuote LoadFullQuote(string symbol);

        void SaveSubscriptionList(SubscriptionList list);
        SubscriptionList LoadSubscriptionList();
    }
}

/*
 * Keeps two shared in-memory chart data stores, one for end-of-day data and one for tick data in
 * one-minute cycles, and fills the tick store from incoming trades. The static constructor builds
 * both stores, starts a pooled trade bus subscribed to every topic, and hooks the bar tick
 * manager's RefreshTrades event. Each trade arriving on the bus becomes a packet, with the message
 * topic used as the symbol, and is added to the tick store. NewTrade is raised only after that, so
 * listeners see the trade already stored.
 */
using System;

using Easychart.Finance;
using Easychart.Finance.DataProvider;

using Alvero.Trader.Managers;
using Alvero.Trader.Data;

using Alvero.Providers;

using Retlang;

namespace Alvero.Trader.Shared.Chart
{
    public static class ChartDataManager
    {
        public static MemoryDataManager EODDataManager;
        public static MemoryDataManager TickDataManager;

        public static event EventHandler<SymbolEventArgs> NewTrade;
        public static event EventHandler<SymbolEventArgs> RefreshTrades;
        
        private static IProcessBus tradeBus;

        static ChartDataManager()
        {
            EODDataManager = new MemoryDataManager(new Alvero.Trader.Shared.Chart.EODDataManager(10000));
            TickDataManager = new MemoryDataManager(new Alvero.Trader.Shared.Chart.TickDataManager(50000, new DataCycle(DataCycleBase.MINUTE, 1)));
            
            // trade bus creation and subscription
            tradeBus = BarTickManager.TradeBusFactory.CreatePooledAndStart();
            // MatchAll accepts any topic, so trades for every symbol reach TradeReceived.
            tradeBus.Subscribe<Trade>(new TopicSelector<string>(MatchAll), TradeReceived);

            BarTickManager.RefreshTrades += new EventHandler<TradeListEventArgs>(OnRefreshTrades);
        }

        /// <summary> 
        /// New trade message arrived
        /// </summary>
        private static void TradeReceived(IMessageHeader header, Trade trade)
        {
            // The topic is cast to string, so a non-string topic throws here before anything is
            // stored or raised.
            var symbol = (string)header.Topic;

            var packet = new DataPacket(symbol, trade.Time, trade.Price, trade.Size);
            TickDataManager.AddNewPacket(packet);

            if (NewTrade != null)
            {
                // The sender is null because the class is static; listeners only get the symbol.
                NewTrade(null, new SymbolEventArgs(symbol));
            }
        }

        private static bool MatchAll(string topic) { return true; }

        private static void OnTrade(object sender, TradeEventArgs e)
        {
            var packet = new DataPacket(e.Instrument.Symbol, e.Trade.Time, e.Trade.Price, e.Trade.Size);
            TickDataManager.AddNewPacket(packet);

            if (NewTrade != null)
            {
                NewTrade(null, new SymbolEventArgs(e.Instrument.Symbol));
            }
        }

        /// <summary>
        /// GetData on the inner tick manager runs before RefreshTrades is raised, so it has
        /// finished by the time listeners run.
        /// </summary>
        private static void OnRefreshTrades(object sender, InstrumentEventArgs e)
        {
            ((Alvero.Trader.Shared.Chart.TickDataManager)TickDataManager.InnerMemoryManager).GetData(e.Instrument.Symbol);
            
            if (RefreshTrades != null)
            {
                RefreshTrades(null, new SymbolEventArgs(e.Instrument.Symbol));
            }
        }
    }
}

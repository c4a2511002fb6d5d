/*
 * Lists the kinds of market data entry as int values, each fixed explicitly, so reordering the
 * members does not change the number that each kind carries.
 */
namespace Alvero.ALMELIO.API.Data
{
    public enum FIXMarketDataEntryType: int
    {
        Unknown = 0,
        Bid = 1,
        Offer = 2,
        Trade = 3,
        IndexValue = 4,
        OpeningPrice = 5,
        ClosingPrice = 6,
        SettlementPrice = 7,
        TradingSessionHighPrice = 8,
        TradingSessionLowPrice = 9,
        TradingSessionVWAPPrice = 10,
        Imbalance = 11,
        TradeVolume = 12,
        OpenInterest = 13,
        UncrossingPrice = 14,
        TradeTime = 15,
        ALMELIOTradeSeqNr = 16,
        MDSSessionTradeId = 17,
        MDSTradeTime =18        
    }
}

/*
 * Short-sized message identifiers, numbered implicitly from zero in declaration order, so
 * inserting a member shifts every later number; Max comes last and equals 23, the count of members
 * before it.
 */
namespace Alvero.ALMELIO.API.Data
{
    public enum MessageNumber : short
    {
        Unknown,
        Login, 
        RequestData,
        Subscribe,           
        Unsubscribe,        
        LoginReply,
        RequestDataReply,        
        SubscribeReply,        
        OrderBook,
        Trade,
        FullQuote,
        TradeList,               
        SingleSubscribe,
        SingleUnsubscribe,
        LogOut,
        HeartBeat,
        FIXMarketData,
        SENS,
        SENSList,
        Logon,
        LogonReply,
        SubscribeNew,
        UncrossingPrice,
        Max
    }
}

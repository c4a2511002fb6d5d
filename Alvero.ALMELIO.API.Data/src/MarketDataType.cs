/*
 * Names two market data views as int values that follow declaration order.
 */
namespace Alvero.ALMELIO.API.Data
{
    public enum MarketDataType
    {
        OrderBook,        
        TopLine,
    }
   
}

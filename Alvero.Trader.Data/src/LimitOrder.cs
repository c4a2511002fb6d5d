/*
 * Adds a private price field to SingleOrder and nothing else.
 */
namespace Alvero.Trader.Data
{
    public class LimitOrder : SingleOrder
    {
        private double price;
    }
}

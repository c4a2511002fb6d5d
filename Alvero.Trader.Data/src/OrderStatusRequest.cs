/*
 * Declares an order status request type that has no members.
 */
namespace Alvero.Trader.Data
{
    public class OrderStatusRequest
    {
    }
}

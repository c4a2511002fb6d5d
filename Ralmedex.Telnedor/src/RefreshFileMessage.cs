/*
 * Carries arrays of deals, positions and orders in one message.
 */
namespace Ralmedex.Telnedor
{
    public class RefreshFileMessage
    {        
        public Deal[] Deals;
        public Position[] Positions;
        public Order[] Orders;

    }
}

/*
 * Plain record of one order's fields, with side, type and status from the trading data namespace;
 * no field is validated.
 */
using Alvero.Trader.Data;

namespace Alvero.Trader.UserControls.EasyChart
{
    internal class OrderDetail
    {
        public string Symbol;
        public string ID;
        public double Price;
        public double TriggerPrice; // for stop limit orders
        public Side Side;
        public OrderType Type;
        public OrderStatus Status;
        public int Qty;
        public string Account;
    }
}

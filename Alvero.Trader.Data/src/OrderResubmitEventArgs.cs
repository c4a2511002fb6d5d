/*
 * Event data that carries the single order to resubmit, as a public field.
 */
using System;

namespace Alvero.Trader.Data
{
    public class OrderResubmitEventArgs : EventArgs
    {
        public SingleOrder Order;

        public OrderResubmitEventArgs(SingleOrder order)
        {
            this.Order = order;
        }
    }
}

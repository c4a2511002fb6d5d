/*
 * Event data carrying one OrderNotification, set by the constructor and replaceable through the
 * Notification property.
 */
using System;

namespace Alvero.Trader.Data
{
    public class OrderNotificationEventArgs : EventArgs
    {
        private OrderNotification notification;

        public OrderNotification Notification
        {
            get { return notification; }
            set { notification = value; }
        }

        public OrderNotificationEventArgs(OrderNotification orderNotification)
        {
            this.notification = orderNotification;
        }
    }
}

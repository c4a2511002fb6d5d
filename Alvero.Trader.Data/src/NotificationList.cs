/*
 * Keeps order notifications in a bindable list and looks them up by Id. Find sorts a copy of the
 * items by Id and binary-searches it, and both Remove(int) and Update build on Find, while
 * NotificationIcon summarises read state per order. The two comparers order notifications by Id or
 * by OrderId.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;

namespace Alvero.Trader.Data
{
    public class NotificationList : BindingList<OrderNotification>
    {
        public OrderNotification Find(int id)
        {
            // The list keeps its own order because only a copy is sorted, so every lookup pays for
            // a full sort. With duplicate Ids any one match may be returned, and no match gives
            // null.
            List<OrderNotification> OrderNotificationList = new List<OrderNotification>(this.Items);
            OrderNotificationList.Sort(new OrderNotificationComparerById());
            OrderNotification Fetcher = new OrderNotification();
            Fetcher.Id = id;
            int pos = OrderNotificationList.BinarySearch(Fetcher, new OrderNotificationComparerById());
            if (pos >= 0)
            {
                return (OrderNotification)OrderNotificationList[pos];
            }
            else
            {
                return null;
            }
        }

        public void Remove(int id)
        {
            OrderNotification orderNotification = Find(id);
            if (orderNotification != null)
            {
                // The object overload of Remove is chosen here, removing the found instance from
                // the list.
                this.Remove(orderNotification);
            }
        }

        public void Update(OrderNotification on)
        {
            Update(on, false);
        }

        /// <summary>
        /// Adds the notification when its Id is unknown, otherwise copies its fields onto the
        /// existing one. MessageRead can only go from false to true here, so a read notification
        /// stays read, and the one-argument overload never marks one read.
        /// </summary>
        public void Update(OrderNotification on, bool notificationStatus)
        {
            OrderNotification currnotification = Find(on.Id);
            if (currnotification == null)
            {
                this.Add(on);
            }
            else
            {
                currnotification.CreationDate = on.CreationDate;
                currnotification.Message = on.Message;
                if(!currnotification.MessageRead)
                    currnotification.MessageRead = notificationStatus;
                
                currnotification.OrderId = on.OrderId;
                currnotification.OrderStatusId = on.OrderStatusId;
                currnotification.Priority = on.Priority;
                currnotification.PriorityDescription = on.PriorityDescription;
                currnotification.UserId = on.UserId;
            }
        }

        public int NotificationIcon(int orderId)
        {
            // Returns 0 when no notification belongs to the order, 1 when any is unread and 2 when
            // all are read; an unread one wins whatever its position in the list.
            int WorstCase = 0;
            foreach (OrderNotification orderNotification in this.Items)
            {
                if (orderNotification.OrderId == orderId)
                {
                    if (orderNotification.MessageRead)
                    {//message read
                        //Set best case
                        if (WorstCase != 1)
                            WorstCase = 2;
                    }
                    if(!orderNotification.MessageRead)
                    { //message unread
                        WorstCase = 1;
                    }
                }
            }
            return WorstCase;
        }

    }
    public class OrderNotificationComparerById : IComparer<OrderNotification>
    {
        public int Compare(OrderNotification x, OrderNotification y)
        {
            return x.Id.CompareTo(y.Id);
        }
    }
    public class OrderNotificationComparerByOrderId : IComparer<OrderNotification> 
    {
        public int Compare(OrderNotification x, OrderNotification y)
        {
            return x.OrderId.CompareTo(y.OrderId);
        }
    }
}

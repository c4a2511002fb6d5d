/*
 * Keeps orders in a BindingList for data binding and looks them up by ClientOrderID or GroupID.
 * Find builds and sorts a copy of the list on every call and binary-searches it. Remove and Update
 * both go through Find, so each call sorts the whole list. Update either adds a new order or
 * copies fields onto the existing instance, keeping that reference in the list.
 */
using System;
using System.Collections.Generic;

namespace Alvero.Trader.Data
{
    public class OrderList : System.ComponentModel.BindingList<SingleOrder>
    {
        public SingleOrder Find(string id)
        {
            // Sorting a copy leaves the bound list's order untouched. The same OrderComparer sorts
            // and searches, so both use one string order. With duplicate ids any one of the
            // matches may be returned.
            List<SingleOrder> lst = new List<SingleOrder>(Items);
            lst.Sort(new OrderComparer());
            // The probe order carries only the id, since OrderComparer compares nothing else.
            SingleOrder str = new SingleOrder();
            str.ClientOrderID = id;
            int result = lst.BinarySearch(str, new OrderComparer());
            if (result >= 0)
            {
                return lst[result];
            }

            return null;
        }


        public SingleOrder FindAlgoOrderPair(SingleOrder orderleg)
        {
            List<SingleOrder> lst = new List<SingleOrder>(Items);
            foreach (SingleOrder t in lst)
            {
                // Returns the first other order in list order that shares GroupID, or null if
                // there is none. GroupID defaults to an empty string, so orders whose group was
                // never set pair with any other such order.
                if (t.GroupID == orderleg.GroupID && t.OrderID != orderleg.OrderID)
                {
                    return t;
                }
            }

            return null;
        }



        public void Remove(string id)
        {
            SingleOrder so = Find(id);
            if (so != null)
            {
                // Calls the inherited Remove(SingleOrder) overload, which removes this exact
                // instance.
                Remove(so);
            }
        }

        public void Update(SingleOrder so)
        {
            SingleOrder op = Find(so.ClientOrderID);
            if (op == null)
            {
                Add(so);
            }
            else
            {
                // Copies property by property so the bound instance stays the same, and each
                // setter that sees a change raises PropertyChanged. Capacity, OpenClose,
                // CounterParty, Trader and the other unlisted properties keep their old values.
                op.Account = so.Account;
                op.Broker = so.Broker;
                op.AverageFillPrice = so.AverageFillPrice;
                op.ClientOrderID = so.ClientOrderID;
                op.Exchange = so.Exchange;
                op.Symbol = so.Symbol;
                op.SymbolName = so.SymbolName;
                op.TransactTime = so.TransactTime;
                op.OrderID = so.OrderID;
                op.GroupID = so.GroupID;
                op.OrderStatus = so.OrderStatus;
                op.ExpiryDate = so.ExpiryDate;

                op.OrderType = so.OrderType;
                op.OrderPrice = so.OrderPrice;
                op.OrderQty = so.OrderQty;
                op.RemainingQty = so.RemainingQty;
                op.Side = so.Side;
                op.Comment = so.Comment;
                op.DealType = so.DealType;
                op.UserName = so.UserName;
                op.AlgoType = so.AlgoType;
                op.ExtraProperties = so.ExtraProperties;
            }
        }
    }



    public class OrderComparer : IComparer<SingleOrder>
    {
        public int Compare(SingleOrder x, SingleOrder y)
        {
            // Uses string.CompareTo, which is culture-sensitive. A null ClientOrderID on x throws
            // NullReferenceException.
            return x.ClientOrderID.CompareTo(y.ClientOrderID);
        }
    }
    public class OrderGroupIdComparer : IComparer<SingleOrder>
    {
        public int Compare(SingleOrder x, SingleOrder y)
        {
            return x.GroupID.CompareTo(y.GroupID);
        }
    }
}

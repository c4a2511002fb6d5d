/*
 * Keeps auction orders in a bindable list and finds, removes and upserts them by OrderSequence.
 * Find sorts a copy of the items by OrderSequence and binary-searches it, so the displayed order
 * is untouched. Remove and Update both go through Find.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Alvero.Trader.Data;
using Alvero.GardeVex.Data;

namespace Alvero.Trader.Managers
{
    public class SiloAuctionOrderList : BindingList<SiloAuctionOrder>
    {
        public SiloAuctionOrderList()
        {
        }

        public SiloAuctionOrderList(List<SiloAuctionOrder> list)
        {
            foreach (SiloAuctionOrder silo in list)
            {
                base.Add(silo);
            }
        }

        public SiloAuctionOrder Find(int id)
        {
            // Sorting a copy on every call keeps the bound list's order intact but costs a full
            // sort per lookup. For sequences [9,2,4] the copy is [2,4,9], and searching 4 returns
            // index 1.
            List<SiloAuctionOrder> temp = new List<SiloAuctionOrder>(Items);
            temp.Sort(new SiloAuctionOrderComparerById());
            SiloAuctionOrder st = new SiloAuctionOrder();
            st.OrderSequence =id;
            // A negative result means no order has that sequence number, and null is returned.
            // With duplicate sequences, any match may come back.
            int loc = temp.BinarySearch(st, new SiloAuctionOrderComparerById());
            if (loc >= 0)
                return temp[loc];
            else
                return null;
        }

        /// <summary>
        /// Overloads the inherited Remove(SiloAuctionOrder) with a lookup by sequence number. It is
        /// silent when nothing matches.
        /// </summary>
        public void Remove(int id)
        {
            SiloAuctionOrder obj = Find(id);
            if (obj != null)
                base.Remove(obj);
        }

        public void Update(SiloAuctionOrder obj)
        {
            // A known sequence is updated in place through the order's own Update. An unknown one
            // is appended at the end.
            SiloAuctionOrder curObj = Find(obj.OrderSequence);
            if (curObj == null)
                base.Add(obj);
            else
                curObj.Update(obj);
        }
    }

    public class SiloAuctionOrderComparerById : IComparer<SiloAuctionOrder>
    {
        #region IComparer<SiloAuctionOrder> Members

        public int Compare(SiloAuctionOrder x, SiloAuctionOrder y)
        {
            return x.OrderSequence.CompareTo(y.OrderSequence);
        }

        #endregion
    }
}

/*
 * Keeps auction items in a bindable list and finds, removes and upserts them by integer Id. Find
 * sorts a copy of the items by Id and binary-searches it, so the list's own order never changes.
 * Remove and Update both go through Find.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Alvero.Trader.Data;
using Alvero.GardeVex.Data;

namespace Alvero.Trader.Managers
{
    public class SiloAuctionList : BindingList<SiloAuction>
    {
        public SiloAuctionList()
        {
        }

        public SiloAuctionList(List<SiloAuction> list)
        {
            foreach (SiloAuction silo in list)
            {
                base.Add(silo);
            }
        }

        public SiloAuction Find(int id)
        {
            // A fresh sorted copy is built on each call, costing a full sort per lookup. For Ids
            // [7,3,5] the copy is [3,5,7], and searching 5 returns index 1.
            List<SiloAuction> temp = new List<SiloAuction>(Items);
            temp.Sort(new SiloAuctionComparerById());
            SiloAuction st = new SiloAuction();
            st.Id = id;
            // A negative result means no item has that Id. With duplicate Ids, any one of them may
            // be returned.
            int loc = temp.BinarySearch(st, new SiloAuctionComparerById());
            if (loc >= 0)
                return temp[loc];
            else
                return null;
        }

        /// <summary>
        /// Takes an Id, unlike the inherited Remove(SiloAuction), and does nothing when no item has
        /// it.
        /// </summary>
        public void Remove(int id)
        {
            SiloAuction obj = Find(id);
            if (obj != null)
                base.Remove(obj);
        }

        public void Update(SiloAuction obj)
        {
            // An existing item is changed in place through its own Update method, so bindings see
            // the same object. Only unknown Ids are appended.
            SiloAuction curObj = Find(obj.Id);
            if (curObj == null)
                base.Add(obj);
            else
                curObj.Update(obj);
        }
    }

    public class SiloAuctionComparerById : IComparer<SiloAuction>
    {
        #region IComparer<SiloAuction> Members

        public int Compare(SiloAuction x, SiloAuction y)
        {
            return x.Id.CompareTo(y.Id);
        }

        #endregion
    }
}

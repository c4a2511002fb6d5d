/*
 * Keeps LimitOrder objects in an inherited list and looks them up by ReferenceCode with linear
 * scans. Add does not reject duplicates, so every lookup, replace and remove acts on the first
 * match only.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
using Bamboo.Prevalence.Collections;

namespace Ralmedex.Telnedor
{
    [Serializable]
    public class LimitOrders : ReaderWriterList
    {
        public LimitOrders()
        {

        }
        public LimitOrder Add(LimitOrder value)
        {
            base.Add(value);
            return value;
        }
        /// <summary>
        /// Operators.CompareString with false compares in binary, case-sensitive order and treats
        /// null as an empty string, so a null RefCode matches an order whose ReferenceCode is null
        /// or empty.
        /// </summary>
        public bool Contains(string RefCode)
        {
            int i = 0;
            int loopTo = base.Count - 1;
            for (i = 0; i <= loopTo; i++)
            {
                if (Operators.CompareString(((LimitOrder)base[i]).ReferenceCode, RefCode, false) == 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returning right after the first removal keeps the loop from reading past the shortened
        /// list; no match leaves the list unchanged.
        /// </summary>
        public void Remove(string RefCode)
        {
            int i = 0;
            int loopTo = base.Count - 1;
            for (i = 0; i <= loopTo; i++)
            {
                LimitOrder item = (LimitOrder)base[i];
                if (Operators.CompareString(item.ReferenceCode, RefCode, false) == 0)
                {
                    base.Remove(item);
                    return;
                }
            }
        }
        public LimitOrder this[string RefCode]
        {
            get
            {
                int i = 0;
                int loopTo = base.Count - 1;
                for (i = 0; i <= loopTo; i++)
                {
                    LimitOrder item = (LimitOrder)base[i];
                    if (Operators.CompareString(item.ReferenceCode, RefCode, false) == 0)
                    {
                        return item;
                    }
                }
                return null;
            }
            // The setter only replaces an existing match in place; an unknown RefCode adds
            // nothing, and the getter returns null for it.
            set
            {
                int i = 0;
                int loopTo = base.Count - 1;
                for (i = 0; i <= loopTo; i++)
                {
                    if (Operators.CompareString(((LimitOrder)base[i]).ReferenceCode, RefCode, false) == 0)
                    {
                        base[i] = value;
                        return;
                    }
                }
            }
        }
    }
}

/*
 * Keeps StoplossOrder objects in an inherited list and finds them by ReferenceCode with linear
 * scans. Add accepts duplicates, so lookups, replacement and removal reach only the first match.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
using Bamboo.Prevalence.Collections;

namespace Ralmedex.Telnedor
{
    [Serializable]
    public class StoplossOrders : ReaderWriterList
    {
        public StoplossOrders()
        {

        }
        public StoplossOrder Add(StoplossOrder value)
        {
            base.Add(value);
            return value;
        }
        public bool Contains(string RefCode)
        {
            int i = 0;
            int loopTo = base.Count - 1;
            for (i = 0; i <= loopTo; i++)
            {
                // CompareString with false is a binary, case-sensitive comparison that treats null
                // as empty, so a null RefCode matches a null or empty ReferenceCode. A
                // non-StoplossOrder element reached in the scan throws InvalidCastException on the
                // cast.
                if (Operators.CompareString(((StoplossOrder)base[i]).ReferenceCode, RefCode, false) == 0)
                {
                    return true;
                }
            }
            return false;
        }
        public void Remove(string RefCode)
        {
            int i = 0;
            int loopTo = base.Count - 1;
            for (i = 0; i <= loopTo; i++)
            {
                StoplossOrder item = (StoplossOrder)base[i];
                if (Operators.CompareString(item.ReferenceCode, RefCode, false) == 0)
                {
                    // Returning straight after removal deletes one match only and stops the loop
                    // reading past the shortened list.
                    base.Remove(item);
                    return;
                }
            }
        }
        public StoplossOrder this[string RefCode]
        {
            get
            {
                int i = 0;
                int loopTo = base.Count - 1;
                for (i = 0; i <= loopTo; i++)
                {
                    StoplossOrder item = (StoplossOrder)base[i];
                    if (Operators.CompareString(item.ReferenceCode, RefCode, false) == 0)
                    {
                        return item;
                    }
                }
                return null;
            }
            // An unknown RefCode leaves the list unchanged here, and the getter returns null for
            // it.
            set
            {
                int i = 0;
                int loopTo = base.Count - 1;
                for (i = 0; i <= loopTo; i++)
                {
                    if (Operators.CompareString(((StoplossOrder)base[i]).ReferenceCode, RefCode, false) == 0)
                    {
                        base[i] = value;
                        return;
                    }
                }
            }
        }
    }
}

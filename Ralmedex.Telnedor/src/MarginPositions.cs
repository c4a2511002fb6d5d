/*
 * Keeps MarginPosition objects in an inherited list keyed by the pair of Contract and OpenPrice,
 * so one contract can appear several times at different open prices. Each lookup is a linear scan
 * that stops at the first match, and Add does not check for an existing key.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
using Bamboo.Prevalence.Collections;

namespace Ralmedex.Telnedor
{
    [Serializable]
    public class MarginPositions : ReaderWriterList
    {
        public MarginPositions()
        {

        }
        public MarginPosition Add(MarginPosition value)
        {
            base.Add(value);
            return value;
        }
        public bool Contains(string Contract, double OpenPrice)
        {
            int i = 0;
            int loopTo = base.Count - 1;
            for (i = 0; i <= loopTo; i++)
            {
                MarginPosition item = (MarginPosition)base[i];
                // Both tests run because & does not short-circuit. OpenPrice must match exactly as
                // a double, so 10.5 matches 10.5 but not 10.4999, and CompareString treats a null
                // Contract as empty.
                if (item.OpenPrice == OpenPrice & Operators.CompareString(item.Contract, Contract, false) == 0)
                {
                    return true;
                }
            }
            return false;
        }
        public MarginPosition this[string Contract, double OpenPrice]
        {
            get
            {
                int i = 0;
                int loopTo = base.Count - 1;
                for (i = 0; i <= loopTo; i++)
                {
                    MarginPosition item = (MarginPosition)base[i];
                    if (item.OpenPrice == OpenPrice & Operators.CompareString(item.Contract, Contract, false) == 0)
                    {
                        return item;
                    }
                }
                return null;
            }
            // Replaces the first matching entry in place and does nothing when no entry matches;
            // the getter returns null in that case.
            set
            {
                int i = 0;
                int loopTo = base.Count - 1;
                for (i = 0; i <= loopTo; i++)
                {
                    MarginPosition item = (MarginPosition)base[i];
                    if (item.OpenPrice == OpenPrice & Operators.CompareString(item.Contract, Contract, false) == 0)
                    {
                        base[i] = value;
                        return;
                    }
                }
            }
        }
        public void Remove(string Contract, double OpenPrice)
        {
            int i = 0;
            int loopTo = base.Count - 1;
            for (i = 0; i <= loopTo; i++)
            {
                MarginPosition item = (MarginPosition)base[i];
                if (item.OpenPrice == OpenPrice & Operators.CompareString(item.Contract, Contract, false) == 0)
                {
                    // Returning at once removes only the first match and avoids reading past the
                    // list after it shrinks.
                    base.Remove(item);
                    return;
                }
            }
        }
    }
}

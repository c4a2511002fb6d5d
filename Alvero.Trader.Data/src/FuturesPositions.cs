/*
 * Holds futures positions keyed by each position's Key and answers account and symbol questions by
 * scanning them. The account-based methods first copy that account's positions into a new
 * FuturesPositions through GetPositions, then search the copy by symbol. MustRecalcMargins is true
 * when any held position has MustRecalcMargin set, and false when empty.
 */
using System;
using System.Collections.ObjectModel;

namespace Alvero.Trader.Data
{
    public class FuturesPositions : KeyedCollection<string, FuturesPosition>
    {
        public FuturesPositions()
        {
        }

        protected override string GetKeyForItem(FuturesPosition item)
        {
            return item.Key;
        }

        public bool HasPosition(string account, string symbol)
        {
            FuturesPositions s = GetPositions(account);
            if (s.Count > 0)
                return s.HasPosition(symbol);
            return false;
        }

        public FuturesPosition GetPosition(string account, string symbol)
        {
            FuturesPositions s = GetPositions(account);
            if (s.Count > 0)
            {
                foreach (FuturesPosition p in s.Items)
                {
                    if (p.Symbol == symbol)
                        return p;
                }
                return null;
            }
            else
                return null;
        }

        public bool HasPosition(string symbol)
        {
            foreach (FuturesPosition p in Items)
            {
                if (p.Symbol == symbol)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Case-sensitive substring match, so a short code matches every position whose symbol
        /// contains it, whereas HasPosition needs the whole symbol.
        /// </summary>
        public bool ContainsPosition(string symbol)
        {
            foreach (FuturesPosition p in Items)
            {
                if (p.Symbol.Contains(symbol))
                    return true;
            }
            return false;
        }

        public FuturesPositions GetPositions(string account)
        {
            // Adding here cannot meet a duplicate key, since the items come from this collection
            // whose keys are already unique; an account with no positions gives an empty
            // collection.
            FuturesPositions ps = new FuturesPositions();
            foreach (FuturesPosition p in Items)
            {
                if (p.Account == account)
                    ps.Add(p);
            }
            return ps;
        }

        public bool MustRecalcMargins
        {
            get
            {
                foreach (FuturesPosition p in Items)
                {
                    if (p.MustRecalcMargin)
                        return true;
                }
                return false;
            }
        }

    } // EoF
}

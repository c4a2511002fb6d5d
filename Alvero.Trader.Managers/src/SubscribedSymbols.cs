/*
 * Tracks which symbols each controller ID has subscribed to, and keeps a flattened union of them
 * in allSymbols. Calls without a controller ID use the "Generic" key. Adding or removing a single
 * symbol rebuilds the union at once, while the list overloads add every symbol first and rebuild
 * once at the end. Each rebuild compares the new union with a copy of the old one and records the
 * result in SymbolListChanged.
 */
using System;
using System.Collections.Generic;

namespace Alvero.Trader.Managers
{
    /// <summary>
    /// SubscriptionList by Controller ID
    /// </summary>
    public class SubscribedSymbols
    {
        public Dictionary<string, List<string>> ControlSymbols
        {
            get { return controlSymbols; }
        }

        public List<string> AllSymbols
        {
            get { return allSymbols; }
            set { allSymbols = value; }
        }

        public bool SymbolListChanged
        {
            get { return symbolListChanged; }
            set { symbolListChanged = value; }
        }

        /// <summary>
        /// Each controller's list holds a symbol at most once, because AddSymbol checks Contains
        /// before adding.
        /// </summary>
        private Dictionary<string, List<string>> controlSymbols = new Dictionary<string, List<string>>();
        /// <summary>
        /// Holds the copy of the union taken just before the most recent rebuild.
        /// </summary>
        private List<string> tmpSymbols = new List<string>();
        private List<string> allSymbols = new List<string>();
        private bool symbolListChanged = true; 

        public void AddSymbol(Alvero.Trader.Data.SubscriptionList sublist)
        {
            AddSymbol("Generic", sublist);
        }

        public void AddSymbol(string cntrlID, Alvero.Trader.Data.SubscriptionList sublist)
        {
            foreach (string symb in sublist.Symbols)
            {
                AddSymbol(cntrlID, symb, false);
            }
            UpdateAllSymbols();
        }

        public void AddSymbol(string cntrlID, List<string> sublist)
        {
            foreach (string symb in sublist)
            {
                AddSymbol(cntrlID, symb, false);
            }
            UpdateAllSymbols();
        }

        public void AddSymbol(string symbol)
        {
            AddSymbol("Generic", symbol, true);
        }

        public void AddSymbol(string cntrlID, string symbol)
        {
            AddSymbol(cntrlID, symbol, true);
        }

        /// <summary>
        /// With updtSymbols false, the union and SymbolListChanged stay stale until
        /// UpdateAllSymbols runs.
        /// </summary>
        public void AddSymbol(string cntrlID, string symbol, bool updtSymbols)
        {
            if (controlSymbols.ContainsKey(cntrlID))
            {
                if (!controlSymbols[cntrlID].Contains(symbol))
                    controlSymbols[cntrlID].Add(symbol);
            }
            else
            {
                controlSymbols.Add(cntrlID, new List<string>(new string[] { symbol }));
            }
            if (updtSymbols)
                UpdateAllSymbols();
        }

        public void RemoveSymbol(string symbol)
        {
            RemoveSymbol("Generic", symbol);
        }

        /// <summary>
        /// The controller key stays in the dictionary even when its list becomes empty. The rebuild
        /// runs even if nothing was removed, which then leaves SymbolListChanged false.
        /// </summary>
        public void RemoveSymbol(string cntrlID, string symbol)
        {
            if (controlSymbols.ContainsKey(cntrlID))
            {
                if (controlSymbols[cntrlID].Contains(symbol))
                    controlSymbols[cntrlID].Remove(symbol);
            }
            UpdateAllSymbols();
        }

        /// <summary>
        /// An unknown ID leaves the union and the flag untouched.
        /// </summary>
        public void RemoveControl(string cntrlID)
        {
            if (controlSymbols.ContainsKey(cntrlID))
            {
                controlSymbols.Remove(cntrlID);
                UpdateAllSymbols();
            }
        }

        public void UpdateAllSymbols()
        {
            // The copy must be taken first, because allSymbols is cleared in place on the next
            // line.
            tmpSymbols = GetSymbolList();
            // Because the list is cleared in place, a caller holding the list from AllSymbols sees
            // the rebuilt contents. The union keeps first-seen order across the controllers'
            // lists.
            allSymbols.Clear();
            foreach (List<string> symbs in controlSymbols.Values)
            {
                foreach (string symb in symbs)
                    if (!allSymbols.Contains(symb))
                        allSymbols.Add(symb);
            }
            symbolListChanged = GetSymbolListChanged(tmpSymbols, allSymbols);
        }

        public bool GetSymbolListChanged(List<String> before)
        {
            return GetSymbolListChanged(before, AllSymbols);
        }

        /// <summary>
        /// The comparison ignores order: lists of equal length where every new symbol is already in
        /// the old list count as unchanged. For example, [A,B] then [B,A] gives false, while [A,B]
        /// then [A,C] gives true because C is new.
        /// </summary>
        public bool GetSymbolListChanged(List<String> before, List<String> after)
        {
            if (before.Count != after.Count)
            {
                return true;
            }
            else if (after.Count == 0 && before.Count == 0)
            {
                return false;
            }
            else if (after.Count == 0)
            {
                return true;
            }
            else
            {
                foreach (String symNew in after)
                {
                    if (!before.Contains(symNew))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Returns a copy, so later rebuilds of allSymbols do not change a list already handed out.
        /// </summary>
        public List<string> GetSymbolList()
        {
            List<String> retList = new List<string>();

            foreach (String instr in allSymbols)
            {
                retList.Add(instr);
            }
            return retList;
        }
    }
}

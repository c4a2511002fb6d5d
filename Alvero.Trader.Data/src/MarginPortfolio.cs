using System;
using System.Collections.Generic;

namespace Alvero.Trader.Data
{
    public class MarginPortfolioItem
    {
        public double IMR;
        public double CSMR;
        public double SSMR;
        /// <summary>
        /// Not allocated here; this stays null until it is assigned.
        /// </summary>
        public double[] ContractResidualExposures;
        public bool IsOption = false;

        private string _ContractName;
        public string ContractName
        {
            get { return _ContractName; }
            // Needs at least two space-separated parts, or parts[1] throws; the first two parts
            // become UnderlyingName and the second becomes Group.
            set
            {
                _ContractName = value;
                string[] parts = _ContractName.Split(' ');
                UnderlyingName = parts[0] + " " + parts[1];
                Group = parts[1];
                // A name longer than ten characters whose last part is "P" or "C" counts as an
                // option: the last part is PutCall and the one before it is Strike. For example
                // "MAR14 WEAT 3000 C" gives strike 3000 and "C".
                if (_ContractName.Length > 10)
                {
                    if (parts[parts.Length - 1] == "P" | parts[parts.Length - 1] == "C")
                    {
                        IsOption = true;
                        PutCall = parts[parts.Length - 1];
                        // double.Parse uses the current culture and throws on text that is not a
                        // number.
                        Strike = double.Parse(parts[parts.Length - 2]);
                    }

                }
            }
        }

        public string UnderlyingName;
        public int ClosePos;
        public double FuturesPrice;
        public string PutCall;
        public double Volatility;
        public DateTime SettlementDate;
        public int Nominal;
        public int NE;
        public double VSR;
        public double Strike;
        public string Group;
        public double Premium;

        public string Client;
    }

    /// <summary>
    /// Keyed by string and kept in ordinal-by-comparer key order by SortedDictionary.
    /// </summary>
    public class MarginPortfolio : SortedDictionary<string, MarginPortfolioItem>
    {
    }
}

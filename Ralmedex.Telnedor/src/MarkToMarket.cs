/*
 * Holds a contract's end-of-day marking values, and a collection type that stores them in a
 * ReaderWriterList.
 */
using System;
using Bamboo.Prevalence.Collections;

namespace Ralmedex.Telnedor
{
    /// <summary>
    /// End-of-day mark-to-market price and statistics of one contract.
    /// </summary>
    [Serializable]
    public class MarkToMarket
    {
        public string Contract;
        public double MarkTo;
        public double Volatility;
        public double DaysVolume;
        public double OpenInterest;
        public double LastBid;
        public double LastOffer;
        public double PreviousClose;
    }

    [Serializable]
    public class MarkToMarkets : ReaderWriterList
    {
        public MarkToMarkets()
        {
        }

        /// <summary>
        /// Returns the item passed in, so a caller can add it and keep using it in one expression.
        /// </summary>
        public MarkToMarket Add(MarkToMarket value)
        {
            base.Add(value);
            return value;
        }
    }
}

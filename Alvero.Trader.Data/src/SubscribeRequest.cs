/*
 * Carries what a market data subscription asks for: the exchange, a provider ID, the highest SENS
 * number already seen, the instruments with their last update times, and a map of asset class
 * groups. The two collection getters create empty collections on first read, so callers can add to
 * them without a null check.
 */
using System;
using System.Collections.Generic;

namespace Alvero.Trader.Data
{
    /// <summary>
    /// SubscribeRequest is a object that holds symbols and last dates for subscribed
    /// symbols.
    /// </summary>
    public class SubscribeRequest
    {
        private Exchange exchange;
        private byte marketDataProviderID;
        private int highestSENSNumber;
        private List<SubscriptionInstrument> subscriptions;
        private Dictionary<AssetClass, AssetClass> subscriptionGroups;

        public Exchange Exchange
        {
            get { return exchange; }
            set { exchange = value; }
        }
        public byte MarketDataProviderID
        {
            get { return marketDataProviderID; }
            set { marketDataProviderID = value; }
        }
        public int HighestSENSNumber
        {
            get { return highestSENSNumber; }
            set { highestSENSNumber = value; }
        }
        public List<SubscriptionInstrument> Subscriptions
        {
            // Assigning null through the setter does not stick for readers: the next get creates a
            // new empty list.
            get { if (subscriptions == null) subscriptions = new List<SubscriptionInstrument>(); return subscriptions; }
            set { subscriptions = value; }
        }
        public Dictionary<AssetClass, AssetClass> SubscriptionGroups
        {
            // Adding the same AssetClass key twice throws, as with any Dictionary.
            get { if (subscriptionGroups == null) subscriptionGroups = new System.Collections.Generic.Dictionary<AssetClass, AssetClass>(); return subscriptionGroups; }
            set { subscriptionGroups = value; }
        }
    }

    /// <summary>
    /// Holds Symbol and Last trade updates time
    /// </summary>
    public class SubscriptionInstrument
    {
        // Symbol
        public string Symbol;
        public Exchange Exchange;
        public DateTime LastUpdateTime;
       
        public SubscriptionInstrument(string symbol, Exchange exchange, DateTime lastupdated)
        {
            Symbol = symbol;
            Exchange = exchange;
            LastUpdateTime = lastupdated;
        }        

        /// <summary>
        /// Leaves Symbol null, Exchange at its default and LastUpdateTime at DateTime.MinValue, for
        /// callers that fill the public fields afterwards.
        /// </summary>
        public SubscriptionInstrument()
        {
        }
    }
}

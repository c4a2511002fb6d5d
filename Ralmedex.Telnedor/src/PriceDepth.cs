/*
 * Holds bid and offer depth for one ID: two byte counts and six untyped lists, all public fields,
 * so nothing ties NoOfBids or NoOfOffers to the list lengths.
 */
using System;
using System.Collections;

namespace Ralmedex.Telnedor
{
    /// <summary>
    /// Summary description for PriceDepth Class.
    /// </summary>
    [Serializable()]
    public class PriceDepth
    {

        public short ID;
        public byte NoOfBids;
        public byte NoOfOffers;
        public ArrayList BidPrinciples;
        public ArrayList BidQtys;
        public ArrayList BidPrices;
        public ArrayList OfferPrinciples;
        public ArrayList OfferQtys;
        public ArrayList OfferPrices;

        /// <summary>
        /// The constructor creates every list empty, so callers can Add without a null check.
        /// </summary>
        public PriceDepth()
        {
            this.BidPrinciples = new ArrayList();
            this.BidQtys = new ArrayList();
            this.BidPrices = new ArrayList();
            this.OfferPrinciples = new ArrayList();
            this.OfferQtys = new ArrayList();
            this.OfferPrices = new ArrayList();
        }
    }
}

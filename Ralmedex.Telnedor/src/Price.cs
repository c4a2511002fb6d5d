/*
 * Serializable set of quote values held in public fields: bid and offer with their quantities,
 * last, high, low, change, volume, volatility, and a last hour and minute.
 */
using System;

namespace Ralmedex.Telnedor
{
    [Serializable()]
    public class Price
    {
        public short FutureID;
        public short ID;
        public float BidPrice;
        public short BidQty;
        public float OfferPrice;
        public short OfferQty;
        public float Last;
        public float High;
        public float Low;
        public float Change;
        public int Volume;
        public float Volatility;
        public byte LastHour;
        public byte LastMinute;
    }
}

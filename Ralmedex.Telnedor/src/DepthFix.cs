/*
 * Holds order-book depth and quote values for one contract. It carries the bid and offer counts
 * and lists that PriceDepth also carries, the single bid, offer, last, high, low, volume, change
 * and volatility values that Price also carries, and adds Mid and DecimalPlaces. The contract
 * comes from ContractBase, and CompareTo orders instances by its Contract string, so sorting a
 * collection of these sorts by contract. Each field-backed property is a plain get/set with no
 * checks or derived values.
 */
using System;
using System.Collections;

namespace Ralmedex.Telnedor
{
    /// <summary>
    /// Summary description for DepthFix Class.
    /// </summary>
    [Serializable()]
    public class DepthFix : ContractBase, IComparable
    {

        /// <summary>
        /// The counts are stored on their own: nothing here sets them from, or checks them against,
        /// the Count of the bid and offer lists, so a value of 3 beside a list of 5 entries is
        /// accepted as is.
        /// </summary>
        private byte _NoOfBids;
        private byte _NoOfOffers;
        /// <summary>
        /// These are untyped lists, so any object can be added and readers must cast each element.
        /// The setters accept null or a list shared with another object, and the getters then hand
        /// back that same reference.
        /// </summary>
        private ArrayList _BidPrinciples;
        private ArrayList _BidQtys;
        private ArrayList _BidPrices;
        private ArrayList _OfferPrinciples;
        private ArrayList _OfferQtys;
        private ArrayList _OfferPrices;
        private float _Bid;
        /// <summary>
        /// Quantities are 16-bit, holding -32768 to 32767; assigning a larger int needs an explicit
        /// cast, which wraps, so 40000 becomes -25536.
        /// </summary>
        private short _BidQty;
        private float _Offer;
        private short _OfferQty;
        private float _Last;
        /// <summary>
        /// Hour and minute are separate bytes with no range check, so any value from 0 to 255 is
        /// kept; nothing combines them into a time.
        /// </summary>
        private byte _LastHour;
        private byte _LastMinute;
        private float _High;
        private float _Low;
        private int _Volume;
        private float _Change;
        private float _Volatility;
        /// <summary>
        /// Mid is stored as assigned; it is not computed from Bid and Offer.
        /// </summary>
        private float _Mid;
        private short _DecimalPlaces;

        public DepthFix()
        {
            // Creating the six lists here means a new instance can be filled with Add straight
            // away without null checks.
            this._BidPrinciples = new ArrayList();
            this._BidQtys = new ArrayList();
            this._BidPrices = new ArrayList();
            this._OfferPrinciples = new ArrayList();
            this._OfferQtys = new ArrayList();
            this._OfferPrices = new ArrayList();
        }

        public byte NoOfBids
        {
            get { return _NoOfBids; }
            set { _NoOfBids = value; }
        }
        public byte NoOfOffers
        {
            get { return _NoOfOffers; }
            set { _NoOfOffers = value; }
        }
        public ArrayList BidPrinciples
        {
            get { return _BidPrinciples; }
            set { _BidPrinciples = value; }
        }
        public ArrayList BidQtys
        {
            get { return _BidQtys; }
            set { _BidQtys = value; }
        }
        public ArrayList BidPrices
        {
            get { return _BidPrices; }
            set { _BidPrices = value; }
        }
        public ArrayList OfferPrinciples
        {
            get { return _OfferPrinciples; }
            set { _OfferPrinciples = value; }
        }
        public ArrayList OfferQtys
        {
            get { return _OfferQtys; }
            set { _OfferQtys = value; }
        }
        public ArrayList OfferPrices
        {
            get { return _OfferPrices; }
            set { _OfferPrices = value; }
        }
        public float Bid
        {
            get { return _Bid; }
            set { _Bid = value; }
        }
        public short BidQty
        {
            get { return _BidQty; }
            set { _BidQty = value; }
        }
        public float Offer
        {
            get { return _Offer; }
            set { _Offer = value; }
        }
        public short OfferQty
        {
            get { return _OfferQty; }
            set { _OfferQty = value; }
        }
        public float Last
        {
            get { return _Last; }
            set { _Last = value; }
        }
        public byte LastHour
        {
            get { return _LastHour; }
            set { _LastHour = value; }
        }
        public byte LastMinute
        {
            get { return _LastMinute; }
            set { _LastMinute = value; }
        }
        public float High
        {
            get { return _High; }
            set { _High = value; }
        }
        public float Low
        {
            get { return _Low; }
            set { _Low = value; }
        }
        public int Volume
        {
            get { return _Volume; }
            set { _Volume = value; }
        }
        public float Change
        {
            get { return _Change; }
            set { _Change = value; }
        }
        public float Volatility
        {
            get { return _Volatility; }
            set { _Volatility = value; }
        }
        public float Mid
        {
            get { return _Mid; }
            set { _Mid = value; }
        }
        public short DecimalPlaces
        {
            get { return _DecimalPlaces; }
            set { _DecimalPlaces = value; }
        }

        /// <summary>
        /// Casts obj to DepthFix and orders by Contract; passing another type
        /// throws InvalidCastException, and a null Contract throws NullReferenceException.
        /// </summary>
        public int CompareTo(object obj)
        {
            DepthFix c = (DepthFix)obj;
            return (Contract.CompareTo(c.Contract));
        }

        public bool IsComplete
        {
            get
            {
                return true;
            }
        }
    }
}

/*
 * Holds one limit order's fields on top of ContractBase, which supplies the Contract that
 * IsComplete checks. Entry and expiry dates are DateTime values with no validation. CompareTo
 * orders orders by ReferenceCode.
 */
using System;

namespace Ralmedex.Telnedor
{
    /// <summary>
    /// Summary description for LimitOrder.
    /// </summary>
    [Serializable()]
    public class LimitOrder : ContractBase, IComparable
    {
        /// <summary>
        /// Qty is signed, and IsComplete rejects only zero, so a negative quantity passes
        /// validation.
        /// </summary>
        private int _Qty;
        private string _BuySell;
        private float _Price;
        private string _SYVIRIXCode;
        private float _SlipPoints;
        private DateTime _EntryDateTime;
        private DateTime _ExpiryDateTime;
        private string _ReferenceCode;
        /// <summary>
        /// An unset BidType is '\0', which IsComplete reports as a missing bid type.
        /// </summary>
        private char _BidType;
        /// <summary>
        /// Dealer is carried as a plain reference; nothing in this class reads or checks it.
        /// </summary>
        private TelnedorDealer _Dealer;

        public LimitOrder()
        {

        }

        public TelnedorDealer Dealer
        {
            get { return _Dealer; }
            set { _Dealer = value; }
        }
        public string ReferenceCode
        {
            get { return _ReferenceCode; }
            set { _ReferenceCode = value; }
        }
        public char BidType
        {
            get { return _BidType; }
            set { _BidType = value; }
        }
        public int Qty
        {
            get { return _Qty; }
            set { _Qty = value; }
        }
        public string BuySell
        {
            get { return _BuySell; }
            set { _BuySell = value; }
        }
        public float Price
        {
            get { return _Price; }
            set { _Price = value; }
        }
        public string SYVIRIXCode
        {
            get { return _SYVIRIXCode; }
            set { _SYVIRIXCode = value; }
        }
        public float SlipPoints
        {
            get { return _SlipPoints; }
            set { _SlipPoints = value; }
        }
        /// <summary>
        /// Unlike StoplossOrder, dates are held as DateTime directly, so an unset value is
        /// DateTime.MinValue.
        /// </summary>
        public DateTime ExpiryDateTime
        {
            get { return _ExpiryDateTime; }
            set { _ExpiryDateTime = value; }
        }
        public DateTime EntryDateTime
        {
            get { return _EntryDateTime; }
            set { _EntryDateTime = value; }
        }

        /// <summary>
        /// Orders by ReferenceCode; throws if obj is not a LimitOrder or this ReferenceCode is
        /// null.
        /// </summary>
        public int CompareTo(object obj)
        {
            LimitOrder c = (LimitOrder)obj;
            // The comparison is culture-sensitive. If obj's ReferenceCode is null,
            // string.CompareTo returns a positive value, so this order sorts after it and no
            // exception is thrown.
            return (this.ReferenceCode.CompareTo(c.ReferenceCode));
        }

        /// <summary>
        /// Returns the first failing rule as a message, or "" when complete; Price and dates are
        /// not checked.
        /// </summary>
        public string IsComplete
        {
            get
            {
                // Checks run in a fixed order and only the first failure is returned. For example,
                // Qty 0 with an empty BuySell yields only the quantity message, and the BuySell
                // message appears once Qty is nonzero.
                if (_Qty == 0)
                    return ("Quantity can not be zero!");
                else if (mOM.IsStringEmpty(_BuySell))
                    return ("Buy/Sell can not be empty!");
                else if (mOM.IsStringEmpty(_SYVIRIXCode))
                    return ("You must select an account!");
                else if (_BidType == '\0' || mOM.IsStringEmpty(_BidType.ToString()))
                    return ("You must select a bid type!");
                else if (mOM.IsStringEmpty(this.Contract))
                    return ("You must select a contract!");
                else
                    return ("");
            }
        }

    }
}

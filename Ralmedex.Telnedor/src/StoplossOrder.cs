/*
 * Holds an order for a contract with quantity, side, price, slip points, account code, bid type,
 * reference code, dealer, and entry and expiry times. CompareTo orders instances by ReferenceCode.
 * IsComplete returns the message for the first failed check, or an empty string when every check
 * passes.
 */
using System;

namespace Ralmedex.Telnedor
{
    /// <summary>
    /// Summary description for StoplossOrder.
    /// </summary>
    [Serializable()]
    public class StoplossOrder : ContractBase, IComparable
    {
        private int _Qty;
        private string _BuySell;
        private float _Price;
        private string _SYVIRIXCode;
        private float _SlipPoints;
        /// <summary>
        /// Both times are kept as tick counts. The getters rebuild a DateTime with Kind
        /// Unspecified, so a Utc or Local Kind is not kept, and an unset field reads back as
        /// DateTime.MinValue.
        /// </summary>
        private long _EntryDateTime;
        private long _ExpiryDateTime;
        private string _ReferenceCode;
        private char _BidType;
        private TelnedorDealer _Dealer;

        public StoplossOrder()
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
        public DateTime ExpiryDateTime
        {
            get { return new DateTime(_ExpiryDateTime); }
            set { _ExpiryDateTime = value.Ticks; }
        }
        public DateTime EntryDateTime
        {
            get { return new DateTime(_EntryDateTime); }
            set { _EntryDateTime = value.Ticks; }
        }

        /// <summary>
        /// string.CompareTo is culture-sensitive. A null ReferenceCode on this instance throws
        /// NullReferenceException, while a null one on obj makes this instance sort after it.
        /// </summary>
        public int CompareTo(object obj)
        {
            StoplossOrder c = (StoplossOrder)obj;
            return (this.ReferenceCode.CompareTo(c.ReferenceCode));
        }

        public string IsComplete
        {
            get
            {
                // Checks run in order and the first failure's message wins, so Qty 0 reports the
                // quantity message whatever else is set. Price, SlipPoints, Dealer and the times
                // are not checked.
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

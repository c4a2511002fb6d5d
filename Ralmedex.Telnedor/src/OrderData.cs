/*
 * Bundles an Order with its Date and a string Key. The accessors only read or write private fields
 * and do no validation.
 */
using System;

namespace Ralmedex.Telnedor
{
    public class OrderData
    {
        #region "Variables"
        private DateTime _Date;
        private Order _Order;
        private String _Key;
        #endregion "Variables"
        #region "Public Properties"
        /// <summary>
        /// Leaves Date at DateTime.MinValue and Order and Key null, so callers must assign all
        /// three before relying on them.
        /// </summary>
        public OrderData() { }

        public DateTime Date
        {
            get
            {
                return _Date;
            }
            set
            {
                _Date = value;
            }
        }
        public String Key
        {
            get
            {
                return _Key;
            }
            set
            {
                _Key = value;
            }
        }
        public Order Order
        {
            get
            {
                return _Order;
            }
            set
            {
                _Order = value;
            }
        }
        #endregion "Public Properties"

    }
}

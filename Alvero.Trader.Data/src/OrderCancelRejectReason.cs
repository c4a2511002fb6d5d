namespace Alvero.Trader.Data{
    
    /// <summary>
    /// Describes the reason that a cancel order was rejected.
    /// Used in combination with Alvero.Trader.Data.OrderCancelRejectEventArgs
    /// </summary>
    public enum OrderCancelRejectReason
    {
        /// <summary>
        /// Values are implicit from 0, so TOO_LATE_TO_CANCEL is the default value; add new reasons
        /// only at the end.
        /// </summary>
        TOO_LATE_TO_CANCEL,

        /// <summary>
        /// The passed ClientOrderID does not match to a known order.
        /// </summary>
        UNKNOWN_ORDER,

        /// <summary>
        /// The Broker doesn`t support pending order cancelling of orders that has been accepted.
        /// </summary>
        BROKER_OPTION,

        /// <summary>
        /// There is already a PendingCancel request pending.
        /// Check for OrderStatus.PendingCancel
        /// </summary>
        ALREADY_PENDING
    }
}

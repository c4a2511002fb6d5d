namespace Alvero.Trader.Data {


    #region Order Status
    /// <summary>
    /// The different stages that an order can be in. 
    /// </summary>
    /// <remarks>See <a href="http://www.fixprotocol.org/FIXimate/FIXimate3.0/en/FIX.5.0SP1/tag39.html">FIX Specification Tag 39</a></remarks>
    public enum OrderStatus : byte
    {
        /// <summary>
        /// Order was sent to trader module for clearing, margining and exchange connection module
        /// </summary>
        Submitting = 102,

        /// <summary>
        /// Status is Unknow, this status is never used!
        /// </summary>
        Unknown = 120,

        /// <summary>
        /// Order has been confirmed canceled with no remaining quantity.
        /// </summary>
        Cancelled = 52, //1 char, (ASCII '4')

        /// <summary>
        /// Order is completely filled. No remaining quantity, fully executed.
        /// </summary>
        Filled = 50, //1 char, (ASCII '2')

        /// <summary>
        /// One or more user specified time has passed without filling and the order is no longer valid, e.g. FillOrKill
        /// </summary>
        Expired = 67,

        /// <summary>
        /// A new order has been accepted by the exchange
        /// </summary>
        New = 48, //OrderEvent

        /// <summary>
        /// The order has been potentially traded or shared with a market/broker 
        /// but has received no confirmatin yet. This state is not used for PELNETIX.
        /// </summary>
        Placed = 121,

        /// <summary>
        /// The order has been trade, but it was not filled completely.
        /// </summary>
        PartiallyFilled = 49,

        /// <summary>
        /// The order has been canceled by user, and cancellation confirmation is expected.
        /// </summary>
        PendingCancel = 54,
        /// <summary>
        /// Most values are ASCII character codes, e.g. 48 is '0' for New and 65 is 'A' here; keep
        /// the byte values unique.
        /// </summary>
        PendingNew = 65, //not in use

        /// <summary>
        /// The order has been canceled by the exchange due to reasons not by user. (e.g. market conditions)
        /// </summary>
        Rejected = 56,

        /// <summary>
        /// Status is not used by NSX
        /// </summary>
        Stopped = 55,

        /// <summary>
        /// Status is not used by NSX
        /// </summary>
        Suspended = 57,

        /// <summary>
        /// Not used.
        /// </summary>
        Trade = 70,

        /// <summary>
        /// End of trading session, but order will be available for the next day.
        /// </summary>
        DoneForDay = 51,

        /// <summary>
        /// There is a replacing order request made by the user, the replacing order confirmation is expected.
        /// </summary>
        PendingReplace = 69, //1 char ASCII('E')

        /// <summary>
        /// Status is not used by NSX
        /// </summary>
        Replaced = 53,
       /// <summary>
       /// 66 is ASCII 'B'; values must stay distinct across the enum or two states will be
       /// indistinguishable.
       /// </summary>
       Calculated=66, //dis type of order is not used by NSX.
       Reported = 90, //order report deprecated, no longer used.
       /// <summary>
       /// 122 is outside the character range the earlier states use, as with Submitting at 102 and
       /// Placed at 121.
       /// </summary>
       Dealt = 122, //Broker -> Exchange: represents status when order is accepted for execution on the broker’s system, but not yet on NSX system.
        /// <summary>
        /// 103 and 104 follow Submitting at 102, keeping the local submit states together and away
        /// from the character codes.
        /// </summary>
        Error = 103, //not in use.
        SubmittingCancel = 104, //the cancel order was sent to trader module for processing. Causes PendingCancel afterwards
        Canceled = Cancelled,
        Partially_Filled = PartiallyFilled,
        PendingUpdate = PendingReplace,
        Pending = PendingNew,
        PendingPlaced = 123,
        SubmitError = 124
    }
    #endregion

}

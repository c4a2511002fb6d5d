namespace Alvero.Trader.Data {

    /// <summary>
    /// Describes the reason that an order was rejected.
    /// </summary>
    public enum OrderRejectReason
    {
        /// <summary>
        /// Passed order was rejected by broker
        /// </summary>
        BrokerOption,

        /// <summary>
        /// Some component of the passed Instrument was wrong.
        /// </summary>
        UnknownSymbol,

        /// <summary>
        /// The Exchange that the Instrument trades on is currently closed.
        /// </summary>
        ExchangeClosed,

        /// <summary>
        /// Some Break rule has been violated.
        /// Certain sizes, notional values or quantities are not allowed to be passed, in accordance of NSX rules.
        /// </summary>
        OrderExceedsLimit,

        /// <summary>
        /// The order was passed after close of Exchange.
        /// </summary>
        TooLateToEnter,

        /// <summary>
        /// Members without an explicit value continue from the one before, so these take 5 to 8.
        /// </summary>
        UnknownOrder,

        DuplicateOrder,

        DuplicateOfVerballyCommunicatedOrder,

        StaleOrder,

        /// <summary>
        /// The passed Order had a wrong account, system checked against account stored on client.
        /// </summary>
        UnknownAccount = 15,

        /// <summary>
        /// Other and InsufficientMargin have fixed values, so inserting implicit members above
        /// cannot shift them.
        /// </summary>
        Other = 99,

        /// <summary>
        /// 过程保证金不足
        /// </summary>
        InsufficientMargin = 100
    }
}

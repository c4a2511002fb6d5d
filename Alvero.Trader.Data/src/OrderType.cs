namespace Alvero.Trader.Data
{


    #region Order Types


    /// <summary>
    /// The different order types. The order types determine the conditions for matching the order.
    /// </summary>
    ///@h4 Mandatory Types
    ///<table border="0" cellpadding="3">
    ///<tr>
    ///<td>Market Order</td><td></td><td>Match the order with highest priority and highest possible volume.</td>
    ///<tr>
    ///<td>Limit Order</td><td></td><td>Match the order with at least the limit price or better, if any quantity is available.</td>
    ///</tr>
    ///</table>
    ///
    ///@h4 Optional Types
    ///<table border="0" cellpadding="3">
    ///<tr>
    ///<td>FillOrKill</td><td></td><td>Match the order with at least the limit price or better, for full quantity.</td>
    ///<tr>
    ///<td>TakeOrKill</td><td></td><td>Match the order with at least the limit price or better, for any quantity.</td>
    ///</tr>
    ///<tr>
    ///<td>AllOrNothing</td><td></td><td>Match the order; the order has to be matched as a whole. Price whatever. Post trade and option/future exercise.</td>
    ///<tr>
    ///<tr>
    ///<td>StopLoss</td><td></td><td> Match the order if the price moves through the stop price</td>
    ///</tr>
    ///<tr>
    ///<td>Trigger</td><td></td><td>Activate the order if the price moves through the trigger price</td>
    ///<tr>
    ///<tr>
    ///<td>Disclosed</td><td></td><td>Match the order for at least the limit price or better, only disclose a specified quantity. Market impact reduction.</td>
    ///<tr>
    ///<td>HoldOver</td><td></td><td>Opens/Closes the order until a signal instruct to open/close it. Used for advanced orders, e.g. stop loss orders and trigger orders.</td>
    ///</tr>
    ///</table>
    /// 
    /// See <a href="http://www.fixprotocol.org/FIXimate/FIXimate3.0/en/FIX.5.0SP1/tag40.html">FIX Specification Tag 40</a>
    /// 
    public enum OrderType : byte
    {
        /// <summary>
        /// Unknown order type.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Market order
        /// </summary>
        Market = 1,

        /// <summary>
        /// Limit order
        /// </summary>
        Limit = 2,

        /// <summary>
        /// Fill order or kill
        /// </summary>
        FillOrKill = 3,

        /// <summary>
        /// Take order or kill
        /// </summary>
        TakeOrKill = 4,

        /// <summary>
        /// All or nothing order
        /// </summary>
        AllOrNothing = 5,

        /// <summary>
        /// Stop loss order
        /// </summary>
        StopLoss = 6,

        /// <summary>
        /// Iceberg order
        /// </summary>
        Iceberg = 7,

        /// <summary>
        /// Hold over order
        /// </summary>
        HoldOver = 8,

        /// <summary>
        /// At close order
        /// </summary>
        AtClose = 9,

        /// <summary>
        /// Disclosed order
        /// </summary>
        Disclosed = 10,

        /// <summary>
        /// Trigger order
        /// </summary>
        Trigger = 11,
        PerFIXStop = 12,
        Stoploss = StopLoss,
        Stop = StopLoss,


    }

    #endregion
}

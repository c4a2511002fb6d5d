namespace Alvero.Trader.Data{

    #region Side Type
    /// <summary>
    /// The buy or sell sides of orders or trades.
    /// </summary>
    /// <remarks>See <a href="http://www.fixprotocol.org/FIXimate/FIXimate3.0/en/FIX.5.0SP1/tag54.html">FIX Specification Tag 54</a>
    /// </remarks>
    public enum Side : byte
    {
        /// <summary>
        /// The Buy side.
        /// </summary>
        Buy = (byte)0,
        /// <summary>
        /// The Sell side.
        /// </summary>
        Sell = (byte)1,
        /// <summary>
        /// The Buy side under the name the trading provider uses.
        /// </summary>
        Bid = Buy
    }
    #endregion
}

namespace Alvero.Trader.Data
{

    /// <summary>
    /// Explicit byte values keep the meaning of a stored or sent market number fixed.
    /// </summary>
    public enum SyvirixMarket : byte
    {
        /// <summary>
        /// Agriculture Market 
        /// </summary>
        Agricultural = 0,
        /// <summary>
        /// Financial Market
        /// </summary>
        Financial = 1
    }
}

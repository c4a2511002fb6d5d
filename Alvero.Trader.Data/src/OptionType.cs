namespace Alvero.Trader.Data
{

    #region Option Type
    /// <summary>
    /// Describes the options rights that can be held.
    /// </summary>
    /// <remarks>See <a href="http://www.fixprotocol.org/FIXimate/FIXimate3.0/en/FIX.5.0SP1/tag208.html">FIX Specification Tag 208</a>
    /// </remarks>
    public enum OptionType : byte
    {

        /// <summary>
        /// The type of option not set.
        /// </summary>
        None = 0,

        /// <summary>
        /// The put option.
        /// </summary>
        Put = 1,

        /// <summary>
        /// The call option.
        /// </summary>
        Call = 2,

        /// <summary>
        /// No option right applies (same as None).
        /// </summary>
        NA = None,
        NONE = None,
        PUT = Put,
        CALL = Call
    }
    #endregion

}

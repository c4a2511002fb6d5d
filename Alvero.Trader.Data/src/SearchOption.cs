namespace Alvero.Trader.Data {


    #region Search Options types
    /// <summary>
    /// This Search options is used by the quote server to determine what kind of
    /// search operation it must perform.
    /// </summary>
    /// <remarks>
    /// Default value is Exact.
    /// </remarks>
    public enum SearchOption
    {
        /// <summary>
        /// Search the previous entry.
        /// </summary>
        Prev,

        /// <summary>
        /// Search for the exact entry.
        /// </summary>
        Exact,

        /// <summary>
        /// Search the next entry.
        /// </summary>
        Next,

        /// <summary>
        /// Exact under the name the tick store's callers use.
        /// </summary>
        Equal = Exact
    }
    #endregion


}

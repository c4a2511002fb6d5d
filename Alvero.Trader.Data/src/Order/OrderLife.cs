namespace Alvero.Trader.Data.Order 
{
    #region Order Life Type
   
    /// <summary>
    /// Day is 0 and therefore the default value of an unset field.
    /// </summary>
    public enum OrderLife
    {
        /// <summary>
        /// Day order.
        /// </summary>
        Day
,

        /// <summary>
        /// Month Order — valid until end of month.
        /// </summary>
        Month
    }

    #endregion
}

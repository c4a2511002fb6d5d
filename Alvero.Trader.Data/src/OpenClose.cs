using System;
namespace Alvero.Trader.Data
{

    #region Open Close Type
    /// <summary>
    /// Open or close transaction.
    /// </summary>
    /// <remarks>  
    /// See <a href="http://www.fixprotocol.org/FIXimate/FIXimate3.0/en/FIX.5.0SP1/tag77.html">FIX Specification Tag 77</a>
    /// </remarks> 
    public enum OpenClose : byte
    {

        /// <summary>
        /// The open close not set.
        /// </summary>
        None = 0,

        /// <summary>
        /// Open.
        /// </summary>
        Open = (byte)'O',

        /// <summary>
        /// Close.
        /// </summary>
        Close = (byte)'C',
    }
    #endregion

}

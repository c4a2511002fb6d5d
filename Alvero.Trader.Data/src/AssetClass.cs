/*
 * Lists asset classes, numbered implicitly from None at zero upward, with a few aliases.
 */
using System;

namespace Alvero.Trader.Data
{
    /// <summary>
    /// None is zero. Appending members keeps existing numbers unchanged.
    /// </summary>
    public enum AssetClass
    {
        None,
        Bond,
        Forex,
        Future,
        FuturesOption,
        Index,
        Option,
        Stock,
        Warrant, 
        UnitTrust,
        FuturesSpread,
        FuturesSplit,
        FuturesDeltaOption,
        EquityFuture,
        CommodityFuture,
        Commodity,
        OPTION_ON_EQUITY_INDEX,
        OPTION_ON_EQUITY_INDEX_DIVIDEND,
        INITIAL_PUBLIC_OFFERING,
        TRADER,
        /// <summary>
        /// TRADER is 19, so this is 20, and CompanyIndex follows at 21.
        /// </summary>
        ContractForDifference = TRADER + 1,
        /// <summary>
        /// An alias equal to OPTION_ON_EQUITY_INDEX, 16, not a new value.
        /// </summary>
        IndexOption = OPTION_ON_EQUITY_INDEX,
        CompanyIndex = ContractForDifference + 1
    }
}

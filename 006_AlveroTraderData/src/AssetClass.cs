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
        CommodityFuture
    }
}

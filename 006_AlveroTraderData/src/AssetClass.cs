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
        Equity = Stock,
        FUTURE = Future,
        OPTION_ON_FUTURE = FuturesOption,
        ContractForDifference = TRADER + 1,
        IndexFuture = Future,
        EquityCash = Stock,
        IndexOption = OPTION_ON_EQUITY_INDEX,
        EquityOption = Option,
        DeliverableFX = Forex,
        FunD = UnitTrust,
        FixedIncome = Bond,
        CompanyIndex = ContractForDifference + 1
    }
}

/*
 * Classifies instruments by asset kind. IndividualFuture shares SingleStockFuture's value, and
 * MiniIndex restarts numbering just after Stink, so Warrant follows it.
 */
using System;

namespace Alvero.Trader.Data
{
    public enum AssetSubClass
    {
        None, Stock, Index, Bond, Agricultural, CanDo, Dividend, Commodity, Currency, InterestRate, Future, SingleStockFuture, IndexFuture,
        DeliverableFuture, Volatility, CFD, Stink,
        IndividualFuture = SingleStockFuture,
        MiniIndex = Stink + 1, Warrant
    }
}

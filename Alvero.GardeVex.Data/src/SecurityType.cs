/*
 * Lists security types in one byte; CommonStock is an alias of Stock, so both equal 1.
 */
using System;

namespace Alvero.GardeVex.Data
{
    [Serializable]
    public enum SecurityType : byte
    {
        Unknown = 0, Stock = 1, Future = 2, Option = 3, Spread = 4, Split = 5, OptionDelta = 6, Warrant = 7, CFD = 8,
        CommonStock = Stock, CurrencyFuture = 9
    }
}

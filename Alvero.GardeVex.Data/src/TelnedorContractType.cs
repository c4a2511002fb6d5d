/*
 * Numbers contract types from 1 to 11 in one byte; no name has zero, so a default value matches
 * none.
 */
namespace Alvero.GardeVex.Data
{
    public enum TelnedorContractType : byte
    {
        Future = 1, Option = 2, Spread = 3, Delta = 4, EquityFuture = 5, EquityOption = 6, EquitySpread = 7, EquityDelta = 8, Split = 9, SpotAgri = 10, CurrencyFuture = 11
    }
}

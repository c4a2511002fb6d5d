namespace Alvero.Providers
{
    /// <summary>
    /// Ids of the providers the single login knows; a provider's Id is one of these as a byte
    /// (a trading provider's is 100 + its Exchange).
    /// </summary>
    public enum ProviderIDs : byte
    {
        BOND = 0,
        SYVIRIX_AGRICULTURAL = 100 + (byte)Alvero.Trader.Data.Exchange.SYVIRIX,
        SYVIRIX_EQUITIES = 100 + (byte)Alvero.Trader.Data.Exchange.ALMELIO,
        GARDEVEX = 104,
        SYVIRIX_SINGLE_STOCK_FUTURES = 232
    }
}

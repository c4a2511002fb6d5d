namespace Alvero.Providers
{
    /// <summary>
    /// Ids of the providers the single login knows; a provider's Id is one of these as a byte.
    /// </summary>
    public enum ProviderIDs : byte
    {
        BOND = 0,
        SYVIRIX_AGRICULTURAL = 101,
        SYVIRIX_EQUITIES = 102,
        GARDEVEX = 104,
        SYVIRIX_SINGLE_STOCK_FUTURES = 232
    }
}

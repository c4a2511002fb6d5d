namespace Alvero.Trader.UserControls.QuotesTrading
{
    /// <summary>
    /// The order tabs whose account lists are built from the PerFix clients.
    /// </summary>
    public enum InstrType
    {
        Equity,
        CFD,
        SSF,
        Algo
    }
}

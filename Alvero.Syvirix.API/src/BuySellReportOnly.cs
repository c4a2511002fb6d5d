namespace Alvero.Syvirix.API
{
    /// <summary>
    /// The side of a report-only deal; Both when the reporter is on both sides.
    /// </summary>
    public enum BuySellReportOnly : byte
    {
        Buy,
        Sell,
        Both
    }
}

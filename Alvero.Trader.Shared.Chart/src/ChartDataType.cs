namespace Alvero.Trader.Shared.Chart
{
    /// <summary>
    /// The data a chart shows. DefaultChartSettings.LiveData holds it as an int: 0 end-of-day, 1 ticks.
    /// INTRADAY is the Live chart's other name (Main's Live DATA chart).
    /// </summary>
    public enum ChartDataType
    {
        Historical = 0,
        Live = 1,
        Both,
        LowHigh,
        OHLC,
        REPORTING,
        INTRADAY = Live
    }
}

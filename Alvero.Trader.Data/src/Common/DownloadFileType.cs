namespace Alvero.Trader.Data.Common
{
    /// <summary>
    /// Financial download files, numbered as their UpdateTypes.
    /// </summary>
    public enum DownloadFileType
    {
        BrokerConsesnus = UpdateTypes.BROKERCONSENSUS,
        BrokerForecast = UpdateTypes.BROKERFORECAST,
        Calendar = UpdateTypes.CALENDAREVENTS,
        DividendHistory = UpdateTypes.DIVIDENDHISTORY,
        News = UpdateTypes.NEWS
    }
}

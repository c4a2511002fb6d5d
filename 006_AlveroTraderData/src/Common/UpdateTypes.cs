namespace Alvero.Trader.Data.Common
{
    /// <summary>
    /// Values are implicit and follow declaration order, so add new kinds only at the end to keep
    /// stored or sent numbers stable.
    /// </summary>
    public enum UpdateTypes
    {
        UNKOWN,
        BROKERCONSENSUS,
        BROKERFORECAST,
        CALENDAREVENTS,
        COMPANYINFO,
        DAILY,
        DAILYSAFEX,
        DIRECTORDEALINGS,
        DIVIDENDHISTORY,
        FINANCIALS,
        NEWS,
        TICK,
        TICKSAFEX,
        UNITTRUST,
        INDICES,
        BASICFML,
        SCANFML,
        TRADINGFML,
        INSTRUMENTS,
        UNITTRUSTHISTORY,
        INDICESHISTORY,
        DAILYHISTORY,
        DAILYSAFEXHISTORY,
        DAILYOTHER,
        DAILYOTHERHISTORY,
        INSTRUMENTACTION,
        FILE,
        DAILYEARLY,
        TICKHISTORY,
        TICKHISTORYMANY,
        SECTORACTION,
        DAILYCORRECTION,
        FUTURESACTION

    }

}

namespace Alvero.Trader.Data
{
    /// <summary>
    /// Other is zero, so any unset exchange field reads as Other. Members are numbered in
    /// declaration order.
    /// </summary>
    public enum Exchange
    {
        /// <summary>
        /// Non ALMELIO or SYVIRIX Instrument
        /// </summary>
        Other,

        SyvirixAgricultural,

        SyvirixEquityDerivatives,

        /// <summary>
        /// ALMELIO Equities Board Instrument
        /// </summary>
        ALMELIO,

        GardeVexCurrencies,

        RSAUnitTrusts,

        /// <summary>
        /// International Equity
        /// </summary>
        International,

        JSESSF,

        SYVIRIX,

        COMMODITY,

        CBOT,

        OTHER = Other,

        SYVIRIX_AGRICULTURAL = SyvirixAgricultural,

        SYVIRIX_EQUITY_DERIVATIVES = SyvirixEquityDerivatives,

        SYVIRIX_CURRENCY = GardeVexCurrencies,

        CFX = CBOT + 1,

        NFX = CBOT + 2,
        IFSE,
        BINARY,
    }
}

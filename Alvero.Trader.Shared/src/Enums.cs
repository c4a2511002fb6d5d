/*
 * Declares three enums: license levels with explicit, gapped numeric values, single or multiple
 * page kinds, and whether a search matches on symbol or name.
 */
using System;

namespace Alvero.Trader.Shared {
    public enum LicenseLevels {
        /// <summary>
        /// Unknown is zero, so a default LicenseLevels value is Unknown.
        /// </summary>
        Unknown = 0,
        EDE = 1,
        Live = 20,
        DEE = 21,
        DRL = 25,
        DSE = 31,
        DLE = 91,
        DRP = 95,
        DRC = 96,
        // Ranked: Rights(level) grants every level up to the licensed one.
        NoLevel = 97,
        BronzeLevel = 98,
        TrendLink = 99,
        telnedorDownloadMDONLY = 100,
        telnedorDownloadEXONLY = 101,
        MarketDataTNT = 102,
        MarketDataTelnedorExchange = 103,
        SingleTNTUser = 104,
    }
    /// <summary>
    /// Members start at 1, so a default PageType of zero matches no named member.
    /// </summary>
    public enum PageType {
        Single = 1,
        Multi = 2,
    }
    public enum SearchType {
        Symbol = 0,
        Name = 1,
    }
}

namespace Alvero.Trader.Shared
{
    /// <summary>
    /// What a dragged DragObjectClass carries. Instrument/INSTRUMENT and Watchlist/WatchList name
    /// one payload each and share a value; no switch over this enum holds both.
    /// </summary>
    public enum DragObjectTypes
    {
        Control = 0,
        CONTROL = 1,
        ControlTreeNode = 2,
        ControlLaunch = 3,
        Float = 4,
        Symbol = 5,
        Instrument = 6, INSTRUMENT = 6,
        INS = 7,
        InstrumentSearch = 8,
        Sector = 9,
        Watchlist = 10, WatchList = 10,
        WatchlistContent = 11,
        BasicWatchListItem = 12,
        BarContent = 13,
        Indicator = 14,
        ScreenIndicator = 15,
        SystemIndicator = 16,
        Overlay = 17,
        ScanSystem = 18,
        DrawToolbox = 19,
        ChartGridSingleInstrument = 20,
        ChartGridMultiInstrument = 21,
        TickCollector = 22,
        Column = 23,
        Quote = 24,
        FullQuote = 25,
        FuturesQuote = 26,
        FuturesSSF = 27,
        FuturesAccount = 28,
        QUOTEPAD = 29,
        Prices = 30,
        Contras = 31,
        Article = 32,
        Asset = 33,
        Ask = 34,
        Bid = 35,
        CCY = 36,
        ExecutionProvider = 37,
        PriceProvider = 38,
        ExecutionVenue = 39,
    }
}

namespace Alvero.Trader.Shared
{
    /// <summary>
    /// The kind of screen a user control is, or a drag payload asks for. One screen goes by several
    /// names (the ribbon's, Main.CreateControl's, ControlHost's and the control's own), so those
    /// names share one value; no switch over this enum holds two names of one value. Values are
    /// stored in layout files.
    /// </summary>
    public enum ControlTypes
    {
        None = 0,
        Default = 1,
        UserControlBase = 2,
        Panel = 3,

        // Charts: UserChartControl.
        HISTORICALCHART = 10, BaseChart = 10, Chart = 10, ControlChartCntrl = 10, ChartAndVolume = 10,
        INTRADAYCHART = 11, TickChart = 11,
        REPORTINGDATA = 12,
        LowHighChart = 13,
        OHLCChart = 14,

        // Trading.
        QUOTEVIEW = 20, SENSViewer = 20,
        ORDERBOOK = 21, OrderBook = 21, HorizontalQuoteControl = 21, OrderControl = 21,
        ORDERENTRY = 22, OrderEntryControl = 22,
        ORDERTICKET = 23, OrderTicket = 23, OrderTicketGrid = 23,
        QUOTECONTROL = 24, QuoteControl = 24,
        QUOTECONTROLOPTION_SPRD = 25, OptionSpreadsSplitsQuotesControl = 25, FuturesSpreadOptionSplit = 25,
        ChartControl = 25, SyvirixFuturesQuote = 25,
        LINKED_QUOTECONTROL = 26,
        TRADECONTROL = 27, VerticalQuoteControl = 27, TradeViewer = 27, TimeSales = 27, TimeAndSales = 27,
        WATCHLIST = 28, WatchList = 28, WatchlistGrid = 28,
        QUOTETRADER = 29, QuoteTrader = 29,
        DEPTHVIEW = 30, DepthControl = 30, MarketDepth = 30,
        REFERENCE_CARD = 31, Card = 31, DepthCardAnalyseCntrl = 31,
        AUDIT_TRAIL = 32, OpenOrders = 32, OpenOrderBook = 32, DESTINATION_OPENORDERS = 32,

        // Futures trading.
        ACCOUNT_CASH = 40, AccountViewer = 40, AccountMasterViewer = 40, FuturesAccounts = 40,
        ACCOUNT_POSITION = 41, Positions = 41, AccountPositionViewer = 41,
        ACCOUNT_MOVEMENT = 42, ExecutionReportsViewer = 42, DailyTradeViewer = 42, Deals = 42,
        REPORTONLYTRADES = 43, ReportOnlyDeals = 43, DealBoard = 43,

        // Utilities.
        ALERTMANAGER = 50, AlertView = 50, AlertManager = 50,
        PORTFOLIOMANAGER = 51, PortFolioManager = 51, PortfolioManager = 51, PortfolioControl = 51,
        BLINKTRADES = 52,
        PORTFOLIOTRADES = 53,
        NEWSVIEW = 54, NewsControl = 54, NewsIntrayControl = 54,
        STATUTORYVIEW = 55, StatutoryControl = 55,

        // Screens and panels with one name each.
        AccountGrid = 60,
        NonStandardQuoteControl = 61,
        OrderImportControl = 62,
        ForwardCurveViewerControl = 63,
        SpreadLadder = 64,
        OptionLadder = 65,
        CellQuoteControl = 66,
        MonthSpreadsQuotesControl = 67,
        Scanner = 68,
        Explorer = 69,
        SensitivityControl = 70,
        CompanyWebCntrl = 71,
        Financials = 72,
        QuickSearch = 73,
        Note = 74, ChartNotes = 74,
        PropertiesObject = 75, DynamicPropertyGrid = 75,
        DrawTool = 76, DynamicDrawTools = 76,
        ControlHost = 77,

        // Kinds of futures quote panel.
        FuturesOption = 80,
        FuturesSpread = 81,
        FuturesSplit = 82,
        SyvirixFuturesOptions = 83,
        SyvirixFuturesSpread = 84,
        SyvirixFuturesSplit = 85,
    }
}

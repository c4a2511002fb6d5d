namespace Alvero.Trader.Shared
{
    /// <summary>
    /// The edition of the program; it decides which screens, settings and checks apply.
    /// </summary>
    public enum AppFlavour
    {
        Telnedor,
        TrendNTrade,
        Trading,
        TeltaDex,
        Demo,
        Compact,
        Chart,
        Viewer,
        EndOfDay,
        EndOfDayWithRadar,
        EodOnly,
        Equities,
        Server,
        LivePricesMobileServer,
        IxbezoMMW,
        IxbezoStockbrokingClient,
        IxbezoStockbrokingAdmin,
        NeptuneExecutionDesk,
        FuturesExecutionDesk,
        Syvirix,
        Selsavik,
        PerFixTrader,
        Dioptra,
        Calranor,
    }
}

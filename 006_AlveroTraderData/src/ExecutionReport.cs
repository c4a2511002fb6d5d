namespace Alvero.Trader.Data
{
    /// <summary>
    /// Raised with the sender and the report arguments.
    /// </summary>
    public delegate void ExecutionReportEventHandler(object sender, ExecutionReportEventArgs args);
}

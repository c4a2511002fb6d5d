namespace Alvero.Trader.Data
{
    /// <summary>
    /// Adds a private stoppx field to SingleOrder and nothing else.
    /// </summary>
    public class StopOrder : SingleOrder
    {
        private double stoppx;
    }

}

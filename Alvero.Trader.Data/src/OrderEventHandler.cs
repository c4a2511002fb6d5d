namespace Alvero.Trader.Data
{
    /// <summary>
    /// OrderEventHandler used in combination with with Alvero.Trader.Data.OrderEventArgs
    /// </summary>
    /// <param name="args">OrderEventArgs containing OrderRejectReason</param>
    /// 
    public delegate void OrderEventHandler(OrderEventArgs args);
}

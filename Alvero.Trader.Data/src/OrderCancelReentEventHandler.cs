using System;
namespace Alvero.Trader.Data
{

    /// <summary>
    /// OrderCancelRejectEventHandler used in combination with with Alvero.Trader.Data.OrderCancelRejectEventArgs
    /// </summary>
    /// <param name="sender">NRTSClient that fires the event.</param>
    /// <param name="args">OrderCancelRejectEventArgs containing OrderCancelRejectReason and ClientOrderID</param>
    /// 
    public delegate void OrderCancelRejectEventHandler(Object sender, OrderCancelRejectEventArgs args);
}

/*
 * Declares the identifiers and transaction time shared by order types.
 */
using System;

namespace Alvero.Trader.Data
{
    public interface IOrder
    {
        string ClientOrderID { get; set; }
        string OrderID { get; set; }
        DateTime TransactTime { get; set; }
    }
}

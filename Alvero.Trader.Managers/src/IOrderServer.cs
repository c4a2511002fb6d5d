/*
 * Declares persistence for IOrder objects and ExecutionReport records used between Open and Close.
 * Reports can be added together with an order or alone, and orders load in full or for one
 * DateTime.
 */
using System;
using System.Collections.Generic;
using Alvero.Trader.Data;

namespace Alvero.Trader.Managers
{
    public interface IOrderServer
    {
        void Open();
        void AddOrder(IOrder order);

        void AddReport(IOrder order, ExecutionReport report);
        void AddReport(ExecutionReport report);

        void UpdateOrder(IOrder order);

        int GetNextOrderID();

        void Close();

        List<IOrder> Load();

        List<ExecutionReport> LoadReports();

        List<IOrder> Load(DateTime date);

        void Remove(IOrder order);
    }
}

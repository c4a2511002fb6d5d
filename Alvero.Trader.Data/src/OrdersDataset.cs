/*
 * Joins an orders table and an execution reports table in one DataSet and relates them as
 * "Reports" from OrdersTable.ID to ExecutionReportsTable.ID. Both tables need those table names
 * and ID columns.
 */
using System.Data;

namespace Alvero.Trader.Data
{
    public class OrdersDataset : DataSet
    {
        private OrdersTable orderstable;
        private ExecutionReportsTable reportstable;

        public OrdersDataset(OrdersTable ot, ExecutionReportsTable ert)
        {
            orderstable = ot;
            reportstable = ert;

            Tables.Add(orderstable);
            Tables.Add(reportstable);

            DataColumn primarycol = Tables["OrdersTable"].Columns["ID"];
            DataColumn foreigncol = Tables["ExecutionReportsTable"].Columns["ID"];

            Relations.Add("Reports", primarycol, foreigncol);
        }
    }
}

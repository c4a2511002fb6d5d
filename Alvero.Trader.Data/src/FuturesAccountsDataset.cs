/*
 * Groups the account, position, order and execution report tables into one DataSet. It links each
 * child table to the accounts table through its Account column.
 */
using System;
using System.Data;

namespace Alvero.Trader.Data
{
   public class FuturesAccountsDataset : DataSet
   {
      private FuturesAccountsTable accountstable;
      private FuturePositionsTable positionstable;
      private OrdersTable orderstable;
      private ExecutionReportsTable tradestable;

      #region Constructor
      public FuturesAccountsDataset(FuturesAccountsTable at, FuturePositionsTable pt, OrdersTable ot, ExecutionReportsTable et)
      {
         // Any exception while adding tables or relations is caught and dropped, so the dataset
         // can end up with only some of them.
         try
         {
            this.accountstable = at;
            this.positionstable = pt;
            this.orderstable = ot;
            this.tradestable = et;

            // A DataTable can belong to only one DataSet, so passing a table already held by
            // another DataSet throws here.
            Tables.Add(accountstable);
            Tables.Add(positionstable);
            Tables.Add(orderstable);
            Tables.Add(tradestable);

            // Lookups are by TableName, so each table must carry the name used here.
            DataColumn dc_account = Tables["FuturesAccountsTable"].Columns["Account"];
            DataColumn dc_position = Tables["FuturePositionsTable"].Columns["Account"];
            DataColumn dc_order = Tables["OrdersTable"].Columns["Account"];
            DataColumn dc_deals = Tables["ExecutionReportsTable"].Columns["Account"];

            this.Relations.Add("Positions", dc_account, dc_position);
            this.Relations.Add("Orders", dc_account, dc_order);
            this.Relations.Add("Deals", dc_account, dc_deals);
         }
         catch (Exception ex)
         {
         }
      }
      #endregion
   }
}

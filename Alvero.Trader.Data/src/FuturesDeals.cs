/*
 * A collection of execution reports keyed by ExecID. It offers a per-account filter and a
 * volume-weighted average price per symbol and side.
 */
using System;
using System.Collections.ObjectModel;

namespace Alvero.Trader.Data
{
   public class FuturesDeals : KeyedCollection<string, ExecutionReport>
   {
      public FuturesDeals()
         : base()
      {
      }

      /// <summary>
      /// Adding a second report with the same ExecID throws.
      /// </summary>
      protected override string GetKeyForItem(ExecutionReport item)
      {
         return item.ExecID;
      }

      public FuturesDeals GetDeals(string account)
      {
         // The result is a new collection; this one is left unchanged.
         FuturesDeals orders = new FuturesDeals();
         foreach (ExecutionReport order in this.Items)
         {
            if (order.Account == account)
            {
               orders.Add(order);
            }
         }

         return orders;
      }

      public double GetAvgPrice(string symbol, Side side)
      {
         double sumPrice = 0;
         double sumQty = 0;
         foreach (ExecutionReport report in this.Items)
         {
            if (report.Symbol == symbol && report.Side == side)
            {
               sumPrice += report.LastPrice * report.LastQty;
               sumQty += report.LastQty;
            }
         }

         // Reports of 2 at 100 and 3 at 110 give (200 + 330) / 5 = 106. With no matching report,
         // both sums are zero and the result is NaN.
         return Math.Round(sumPrice / sumQty, 3);
      }
   }
}

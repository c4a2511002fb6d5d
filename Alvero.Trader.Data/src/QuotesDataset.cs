/*
 * A DataSet subclass whose constructor takes a quotes table and a depths table.
 */
using System.Data;

namespace Alvero.Trader.Data
{
   public class QuotesDataset : DataSet
   {
      private QuotesTable quotestable;
      private DepthsTable depthstable;

      #region Constructor
      public QuotesDataset(QuotesTable qt, DepthsTable dt)
      {
      }
      #endregion
   }
}

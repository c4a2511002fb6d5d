/*
 * A collection of futures instruments keyed by name, with a substring search over the names.
 */
using System;
using System.Collections.ObjectModel;

namespace Alvero.Trader.Data
{
   public class FuturesInstruments : KeyedCollection<String, FutureInstrument>
   {
      public FuturesInstruments()
      {
      }

      protected override string GetKeyForItem(FutureInstrument item)
      {
         return item.Name;
      }

      public bool ContainsUnderlying(string name)
      {
         try
         {
            foreach (FutureInstrument obj in this)
            {
               // Matches any name that contains the given text, using an ordinal, case-sensitive
               // comparison. Any exception during the scan yields false.
               if (obj.Name.Contains(name))
               {
                  return true;
               }
            }

            return false;
         }
         catch
         {
            return false;
         }
      }
   }
}

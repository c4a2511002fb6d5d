/*
 * Serializes a symbol and its daily bars in a compact form. Each bar stores its date as a day
 * offset from the previous bar, and its open, high and close as offsets from its low. Write and
 * Read must stay in step value for value, because the stream carries no field markers. Read
 * rebuilds the bars in the same order and appends them to Data.
 */
using System;
using Alvero.Serialization.Fast;
using System.Collections.Generic;
using System.Globalization;

namespace Alvero.Trader.Data
{
   public class EODWeb
   {
      private string symbol;
      public string Symbol
      {
         set { symbol = value; }
         get { return symbol; }
      }

      /// <summary>
      /// Created lazily: the Data getter replaces a null list with a new empty one.
      /// </summary>
      List<Daily> data;
      public List<Daily> Data
      {
         get
         {
            if (data == null)
               data = new List<Daily>();

            return data;
         }
         set { data = value; }
      }

      #region Serializers
      public void Write(SerializationWriter sw)
      {
         sw.WriteStringDirect(symbol);
         // Going through the Data getter here creates the list when it is null, which is why the
         // loop below can use the field directly.
         sw.WriteOptimized(this.Data.Count);

         DateTime prevDate = DateTime.MinValue;

         for (int c = 0; c < data.Count; c++)
         {
            if (c == 0)
            {
               // Only the date part is kept. The time of day is dropped, so Read restores
               // midnight.
               prevDate = data[c].DateTime.Date;
               sw.WriteOptimized(prevDate);
            }
            else
            {
               TimeSpan ts = data[c].DateTime.Date.Subtract(prevDate);
               // Bars on the 3rd and 5th of a month write 2. A bar dated before the previous one
               // gives a negative delta, which Read adds back the same way.
               sw.WriteOptimized((int)ts.TotalDays);
               prevDate = data[c].DateTime.Date;
            }

            double totPrice = data[c].Low;

            decimal dOut;
            bool isValid = Decimal.TryParse(totPrice.ToString(), NumberStyles.Float, NumberFormatInfo.CurrentInfo, out dOut);

            // The prices are written as zeros when the low does not parse as a decimal, because the
            // date has already been written and the count still includes this bar. Read always
            // expects five values per bar.
            if (isValid)
            {
               // A bar with low 10 and open 10.5 writes 10 and then 0.5. Read adds each offset
               // back to the low.
               sw.WriteOptimized((decimal)totPrice);
               sw.WriteOptimized((decimal)(data[c].Open - totPrice));
               sw.WriteOptimized((decimal)(data[c].High - totPrice));
               sw.WriteOptimized((decimal)(data[c].Close - totPrice));
               sw.WriteOptimized((long)data[c].Volume);
            }
            else
            {
               sw.WriteOptimized(0m);
               sw.WriteOptimized(0m);
               sw.WriteOptimized(0m);
               sw.WriteOptimized(0m);
               sw.WriteOptimized((long)data[c].Volume);
            }
         }
      }

      public void Read(SerializationReader sr)
      {
         this.symbol = sr.ReadStringDirect();
         int count = sr.ReadOptimizedInt32();
         DateTime prevDate = DateTime.MinValue;

         for (int c = 0; c < count; c++)
         {
            Daily tick = new Daily();

            if (c == 0)
            {
               prevDate = sr.ReadOptimizedDateTime();
               tick.DateTime = prevDate;
            }
            else
            {
               int delta = sr.ReadOptimizedInt32();
               tick.DateTime = prevDate.AddDays(delta);
               prevDate = tick.DateTime;
            }

            tick.Low = (double)sr.ReadOptimizedDecimal();
            tick.Open = (double)tick.Low + (double)sr.ReadOptimizedDecimal();
            tick.High = tick.Low + (double)sr.ReadOptimizedDecimal();
            tick.Close = tick.Low + (double)sr.ReadOptimizedDecimal();
            // Volume is written as a long and narrowed back to int here.
            tick.Volume = (int)sr.ReadOptimizedInt64();

            // Bars are appended, so reading into an object that already holds bars keeps the old
            // ones ahead of the new ones.
            this.Data.Add(tick);
         }
      }
      #endregion
   }
}

/*
 * Keeps a live quote board as a DataTable with one row per instrument symbol. Update(FullQuote)
 * inserts a row with both instrument details and prices, and on later calls refreshes only the
 * price fields. Update(List<FullQuote>) bulk-loads rows by column position,
 * Update(UncrossingPrice) sets one column on an existing row, and Remove drops a row. Every public
 * method takes the same private lock, and all rely on the Symbol primary key set in AddColumns.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Alvero.Trader.Data
{
   public class QuotesTable : DataTable 
   {
      /// <summary>
      /// Lock object taken by every public method, so a lookup and the writes after it are not
      /// interleaved.
      /// </summary>
      private object dummy = new object();

      #region Constructor
      public QuotesTable()
      {
         this.TableName = "QuotesTable";

         AddColumns();
      }
      #endregion

      public void Remove(String symbol)
      {
         lock (dummy)
         {
            // Rows.Remove takes the row out at once rather than marking it Deleted, so nothing
            // remains for AcceptChanges.
            DataRow dr = Rows.Find(symbol);
            if (dr != null)
            {
               dr.BeginEdit();
               Rows.Remove(dr);
               dr.EndEdit();
            }
         }
      }

      public void Update(FullQuote obj)
      {
         lock (dummy)
         {
            // Find compares strings case-insensitively while the table's CaseSensitive keeps its
            // default of false. A lower-case symbol therefore still finds the row stored under its
            // upper-cased key.
            DataRow dr = Rows.Find(obj.Instrument.Symbol);
            Boolean isNew = false;
            if (dr == null)
            {
               dr = NewRow();
               isNew = true;
            }

            dr.BeginEdit();

            if (isNew)
            {
               // Instrument details are written only when the row is created. Later calls leave
               // Name, Exchange, Class and the other static columns as first stored.
               dr["Symbol"] = obj.Instrument.Symbol.ToUpper();
               if (String.IsNullOrEmpty(obj.Instrument.Name))
               {
                  // This also changes the caller's instrument, so the blank name stays filled with
                  // the symbol afterwards.
                  obj.Instrument.Name = obj.Instrument.Symbol;
               }
               dr["Name"] = obj.Instrument.Name.ToUpper();
               dr["Exchange"] = obj.Instrument.ExchangeName;
               dr["Provider"] = obj.ProviderName;
               dr["Class"] = obj.Instrument.AssetClass;
               dr["Sub Class"] = obj.Instrument.AssetSubClass;
               dr["Sector"] = obj.Instrument.SectorName;
               dr["Option Type"] = obj.Instrument.OptionType;
               dr["Option Strike"] = obj.Instrument.StrikePrice;
               dr["Expiry Date"] = obj.Instrument.ExpiryDate;
               // Starting at 0 rather than DBNull lets the double cast in Update(UncrossingPrice)
               // read the cell.
               dr["Un-X Price"] = 0;

               dr["Bid Qty"] = obj.Quote.BidSize;
               dr["Bid"] = obj.Quote.Bid;
               dr["Offer"] = obj.Quote.Ask;
               dr["Offer Qty"] = obj.Quote.AskSize;
               dr["Last"] = Math.Round(obj.LastTrade.Price, 4);
               dr["Last Qty"] = obj.LastTrade.Size;
               dr["Change"] = Math.Round(obj.Change, 4);
               dr["%Change"] = obj.PercentChange;
               dr["Volume"] = obj.Bar.Volume;
               dr["Time"] = obj.LastTrade.Time;
               dr["Open"] = obj.Bar.Open;
               dr["High"] = obj.Bar.High;
               dr["Low"] = obj.Bar.Low;
               dr["VWAP"] = obj.VWAP;
               dr["Prev Close"] = obj.PreviousClose;
               dr["Open Interest"] = obj.Bar.OpenInterest;
            }
            else
            {
               // Each price column is written only when its value differs, so unchanged columns
               // raise no change events. The casts need the cells to hold values, which both the
               // insert branch and the list load provide.
               if ((int)dr["Bid Qty"] != obj.Quote.BidSize) dr["Bid Qty"] = obj.Quote.BidSize;
               if ((double)dr["Bid"] != obj.Quote.Bid) dr["Bid"] = obj.Quote.Bid;
               if ((double)dr["Offer"] != obj.Quote.Ask) dr["Offer"] = obj.Quote.Ask;
               if ((int)dr["Offer Qty"] != obj.Quote.AskSize) dr["Offer Qty"] = obj.Quote.AskSize;
               // Last and Change are compared after rounding to four places, the same way they are
               // stored. A raw price of 10.12341 therefore matches a stored 10.1234 and is not
               // rewritten.
               double dNewLast = Math.Round(obj.LastTrade.Price, 4);
               if ((double)dr["Last"] != dNewLast) dr["Last"] = dNewLast;
               if ((int)dr["Last Qty"] != obj.LastTrade.Size) dr["Last Qty"] = obj.LastTrade.Size;
               double newChange = Math.Round(obj.Change, 4);
               if ((double)dr["Change"] != newChange) dr["Change"] = newChange;
               if ((double)dr["%Change"] != obj.PercentChange) dr["%Change"] = obj.PercentChange;
               if ((int)dr["Volume"] != obj.Bar.Volume) dr["Volume"] = obj.Bar.Volume;
               if ((DateTime)dr["Time"] != obj.LastTrade.Time) dr["Time"] = obj.LastTrade.Time;
               if ((double)dr["Open"] != obj.Bar.Open) dr["Open"] = obj.Bar.Open;
               if ((double)dr["High"] != obj.Bar.High) dr["High"] = obj.Bar.High;
               if ((double)dr["Low"] != obj.Bar.Low) dr["Low"] = obj.Bar.Low;
               if ((double)dr["VWAP"] != obj.VWAP) dr["VWAP"] = obj.VWAP;
               if ((double)dr["Prev Close"] != obj.PreviousClose) dr["Prev Close"] = obj.PreviousClose;
               if ((int)dr["Open Interest"] != obj.Bar.OpenInterest) dr["Open Interest"] = obj.Bar.OpenInterest;
            }

            // An exception from EndEdit is discarded, and a new row is still added below.
            try
            {
               dr.EndEdit();
            }
            catch { }

            if (isNew)
            {
               Rows.Add(dr);
            }
         }
      }

      public void Update(List<FullQuote> list)
      {
         lock (dummy)
         {
            BeginLoadData();
            foreach (FullQuote obj in list)
            {
               if (String.IsNullOrEmpty(obj.Instrument.Name))
               {
                  obj.Instrument.Name = obj.Instrument.Symbol;
               }

               // Positions follow the column order in AddColumns: Name at 0, Symbol at 21, Expiry
               // Date at 29. Adding or moving a column needs the same change here.
               Object[] objects = new object[30];
               objects[0] = obj.Instrument.Name.ToUpper();
               objects[1] = "";
               objects[2] = obj.Quote.BidSize;
               objects[3] = obj.Quote.Bid;
               objects[4] = obj.Quote.Ask;
               objects[5] = obj.Quote.AskSize;
               objects[6] = "";
               objects[7] = Math.Round(obj.LastTrade.Price, 4);
               objects[8] = obj.LastTrade.Size;
               objects[9] = obj.LastTrade.Time;
               objects[10] = Math.Round(obj.Change, 4);
               objects[11] = obj.PercentChange;
               objects[12] = obj.Bar.Open;
               objects[13] = obj.Bar.High;
               objects[14] = obj.Bar.Low;
               objects[15] = obj.VWAP;
               objects[16] = obj.PreviousClose;
               objects[17] = obj.Bar.Volume;
               // B, S and Un-X Status are set to empty text and Un-X Price to 0 on every bulk
               // load. This path therefore resets any uncrossing price already stored.
               objects[18] = 0;
               objects[19] = "";
               objects[20] = obj.Bar.OpenInterest;
               objects[21] = obj.Instrument.Symbol.ToUpper();
               objects[22] = obj.Instrument.ExchangeName;
               objects[23] = obj.ProviderName;
               objects[24] = obj.Instrument.AssetClass;
               objects[25] = obj.Instrument.AssetSubClass;
               objects[26] = obj.Instrument.SectorName;
               objects[27] = obj.Instrument.OptionType;
               objects[28] = obj.Instrument.StrikePrice;
               objects[29] = obj.Instrument.ExpiryDate;

               // LoadDataRow matches the Symbol key. An existing row is overwritten in every
               // column, including the instrument details; otherwise a row is added.
               // OverwriteChanges leaves the rows Unchanged.
               LoadDataRow(objects, LoadOption.OverwriteChanges);
            }

            EndLoadData();
         }
      }

      public void Update(UncrossingPrice obj)
      {
         lock (dummy)
         {
            DataRow dr = Rows.Find(obj.Symbol);
            // Prices for a symbol with no row yet are ignored rather than creating one.
            if (dr == null) return;

            dr.BeginEdit();
            if ((double)dr["Un-X Price"] != (double)obj.Price) dr["Un-X Price"] = (double)obj.Price;
            dr.EndEdit();
         }
      }

      #region Private Methods
      private void AddColumns()
      {
         this.BeginInit();

         AddColumn("Name", System.Type.GetType("System.String"));
         AddColumn("B", System.Type.GetType("System.String"));
         AddColumn("Bid Qty", System.Type.GetType("System.Int32"));
         AddColumn("Bid", System.Type.GetType("System.Double"));
         AddColumn("Offer", System.Type.GetType("System.Double"));
         AddColumn("Offer Qty", System.Type.GetType("System.Int32"));
         AddColumn("S", System.Type.GetType("System.String"));
         AddColumn("Last", System.Type.GetType("System.Double"));
         AddColumn("Last Qty", System.Type.GetType("System.Int32"));
         AddColumn("Time", System.Type.GetType("System.DateTime"));
         AddColumn("Change", System.Type.GetType("System.Double"));
         AddColumn("%Change", System.Type.GetType("System.Double"));
         AddColumn("Open", System.Type.GetType("System.Double"));
         AddColumn("High", System.Type.GetType("System.Double"));
         AddColumn("Low", System.Type.GetType("System.Double"));
         AddColumn("VWAP", System.Type.GetType("System.Double"));
         AddColumn("Prev Close", System.Type.GetType("System.Double"));
         AddColumn("Volume", System.Type.GetType("System.Int32"));
         AddColumn("Un-X Price", System.Type.GetType("System.Double"));
         AddColumn("Un-X Status", System.Type.GetType("System.String"));
         AddColumn("Open Interest", System.Type.GetType("System.Int32"));
         AddColumn("Symbol", System.Type.GetType("System.String"));
         AddColumn("Exchange", System.Type.GetType("System.String"));
         AddColumn("Provider", System.Type.GetType("System.String"));
         AddColumn("Class", System.Type.GetType("System.String"));
         AddColumn("Sub Class", System.Type.GetType("System.String"));
         AddColumn("Sector", System.Type.GetType("System.String"));
         AddColumn("Option Type", System.Type.GetType("System.String"));
         AddColumn("Option Strike", System.Type.GetType("System.Double"));
         AddColumn("Expiry Date", System.Type.GetType("System.DateTime"));

         // Symbol is the single key that Find and LoadDataRow match on. Setting it also makes the
         // column unique and non-nullable.
         DataColumn[] pks = new DataColumn[1] { Columns["Symbol"] };
         this.PrimaryKey = pks;

         this.EndInit();
      }

      /// <summary>
      /// Adds a writable, nullable column whose caption equals its name.
      /// </summary>
      private DataColumn AddColumn(string name, Type type)
      {
         DataColumn dc = new DataColumn(name, type);
         dc.Caption = name;
         dc.ReadOnly = false;
         dc.AllowDBNull = true;

         Columns.Add(dc);
         return dc;
      }
      #endregion
   }
}

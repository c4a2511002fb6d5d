/*
 * Holds one display row per holding, found by its Symbol column, and keeps each row's prices,
 * values and gains current. Update(PortfolioPosition) builds the rows, adding a new one or merging
 * into the existing row for the symbol. The quote, trade and daily overloads then reprice matching
 * rows from market data whose prices are divided by 100 before use: every match for a quote or
 * trade, only the first for a daily bar. Amounts are rounded to 2 decimals, prices to 4 and
 * percentages to 3; only the quote update takes the instance lock, and the quote and position
 * updates discard any exception.
 */
using System;
using System.Data;

namespace Alvero.Trader.Data.Portfolios
{
    public class PositionTable : DataTable
    {
        /// <summary>
        /// Lock object for this table instance. Only Update(FullQuote) takes it, so the other
        /// updates are not serialized against it.
        /// </summary>
        private object dummy = new object();

        public PositionTable()
        {
            this.TableName = "PositionTable";
            this.AddColumns();
        }

        private void AddColumns()
        {
            this.BeginInit();

            this.AddColumn("Position", System.Type.GetType("System.String"));
            this.AddColumn("Type", System.Type.GetType("System.String"));
            this.AddColumn("Buy Qty", System.Type.GetType("System.Double"));
            this.AddColumn("Sell Qty", System.Type.GetType("System.Double"));
            this.AddColumn("Avg Buy Price", System.Type.GetType("System.Double"));
            this.AddColumn("Avg Sell Price", System.Type.GetType("System.Double"));
            this.AddColumn("Buy Value", System.Type.GetType("System.Double"));
            this.AddColumn("Sell Value", System.Type.GetType("System.Double"));
            this.AddColumn("Price Date", System.Type.GetType("System.DateTime"));
            this.AddColumn("Rulling Price", System.Type.GetType("System.Double"));
            this.AddColumn("Prev Value", System.Type.GetType("System.Double"));
            this.AddColumn("Current Value", System.Type.GetType("System.Double"));
            this.AddColumn("Day Gain", System.Type.GetType("System.Double"));
            this.AddColumn("Day %Gain", System.Type.GetType("System.Double"));
            this.AddColumn("Tot Gain", System.Type.GetType("System.Double"));
            this.AddColumn("Tot %Gain", System.Type.GetType("System.Double"));
            this.AddColumn("ID", System.Type.GetType("System.String"));
            this.AddColumn("Symbol", System.Type.GetType("System.String"));
            this.AddColumn("SectorCode", System.Type.GetType("System.String"));
            this.AddColumn("SectorName", System.Type.GetType("System.String"));

            this.EndInit();
        }

        private DataColumn AddColumn(string name, Type type)
        {
            DataColumn column = new DataColumn(name, type);
            column.Caption = name;
            column.ReadOnly = false;
            column.AllowDBNull = true;
            this.Columns.Add(column);
            return column;
        }

        /// <summary>
        /// Worked example: Buy Qty 100, Sell Qty 0, Avg Buy Price 10, PreviousClose 1200 and a last
        /// trade price of 1250 give prevClose 12 and lastprice 12.5. That yields Prev Value 1200,
        /// Current Value 1250, Day Gain 50 and Day %Gain 4.167, and with a buy value of 1000, Tot
        /// Gain 250 and Tot %Gain 25.
        /// </summary>
        public void Update(FullQuote quote)
        {
            try
            {
                // The symbol is quoted into a Select filter, so single quotes are doubled to keep
                // a symbol such as O'X a valid string literal. A null symbol matches only a row
                // whose Symbol is the empty string.
                DataRow[] rows = Select("Symbol='" + (quote.Instrument.Symbol ?? "").Replace("'", "''") + "'");

                if (rows.Length == 0) return;
                if (rows.Length < 1) return;

                // Only the row edits are locked; the Select above runs outside the lock.
                lock (dummy)
                {
                    for (int i = 0; i < rows.Length; i++)
                    {
                        // Each row has its own try, so an exception on one row is discarded and
                        // the loop moves on to the next matching row.
                        try
                        {
                            DataRow rowD = rows[i];
                            if (rowD == null) return;
                            rowD.BeginEdit();

                            rowD["Price Date"] = quote.LastTrade.DateTime;

                            // Quote prices are divided by 100 before use, so 1250 becomes 12.5.
                            double prevClose = (quote.PreviousClose) / 100.0;
                            double lastprice = (quote.LastTrade.Price) / 100.0;

                            double quantity = 0;
                            if (rowD["Buy Qty"] != null && rowD["Sell Qty"] != null)
                            {
                                var buyq = (double)rowD["Buy Qty"];
                                var sellq = (double)rowD["Sell Qty"];
                                // Takes the signed net holding: buying 100 and selling 150 gives
                                // -50, so a short position has a negative value.
                                quantity = buyq - sellq;
                            }

                            double buyVal = (double)rowD["Avg Buy Price"] * quantity;
                            double oldValue = quantity * prevClose;
                            double currentValue = quantity * lastprice;

                            double dayGainLoss = 0;
                            if (quantity != 0)
                                dayGainLoss = currentValue - oldValue;

                            // At zero quantity the gains stay 0, but oldValue and buyVal are 0 as
                            // well. The percentage divisions below are then 0/0 on doubles and
                            // give NaN rather than throwing.
                            double dayGainLossPct = 0;

                            dayGainLossPct = dayGainLoss / oldValue * 100;


                            double ttlGainLoss = 0;
                            if (quantity != 0)
                                ttlGainLoss = currentValue - buyVal;

                            double ttlGainLossPct = 0;

                            ttlGainLossPct = ttlGainLoss / buyVal * 100;

                            // Rounding is applied only when storing, so Current Value and the
                            // gains are computed from the unrounded prices.
                            rowD["Rulling Price"] = Math.Round(lastprice, 4);
                            rowD["Prev Value"] = Math.Round(oldValue, 2);
                            rowD["Current Value"] = Math.Round(currentValue, 2);
                            rowD["Day Gain"] = Math.Round(dayGainLoss, 2);
                            rowD["Day %Gain"] = Math.Round(dayGainLossPct, 3);
                            rowD["Tot Gain"] = Math.Round(ttlGainLoss, 2);
                            rowD["Tot %Gain"] = Math.Round(ttlGainLossPct, 3);

                            rowD.EndEdit();
                        }
                        catch (System.Exception e)
                        {
                        }
                    }
                }


            }
            catch (System.Exception e)
            {
            }
        }

        /// <summary>
        /// Like the quote update, the trade price is divided by 100.
        /// </summary>
        public void Update(Instrument ins, Trade trade)
        {
            DataRow[] rows = Select("Symbol='" + (ins.Symbol ?? "").Replace("'", "''") + "'");

            if (rows.Length == 0) return;
            // Every row with the symbol is repriced. Unlike the quote path there is no try or
            // lock, so a DBNull Buy Qty or Sell Qty makes the cast throw to the caller.
            foreach (DataRow row in rows)
            {
                row.BeginEdit();
                row["Price Date"] = trade.DateTime;
                row["Rulling Price"] = Math.Round(trade.Price / 100.0, 4);
                double Holdings = (double)row["Buy Qty"] - (double)row["Sell Qty"];
                // Current Value uses the price as stored after rounding to 4 places. A trade price
                // of 1234.567 becomes 12.3457, and 10 held gives 123.457, stored as 123.46.
                double nav = Holdings * (double)row["Rulling Price"];
                row["Current Value"] = Math.Round(nav, 2);
                // Day and total gains and their percentages are set to 0 rather than computed, and
                // Prev Value is left as it was.
                double dayGainLoss = 0;
                row["Day Gain"] = Math.Round(dayGainLoss, 2);
                double dayGainLossPct = 0;
                row["Day %Gain"] = Math.Round(dayGainLossPct, 3);
                double ttlGainLoss = 0;
                row["Tot Gain"] = Math.Round(ttlGainLoss, 2);
                double ttlGainLossPct = 0;
                row["Tot %Gain"] = Math.Round(ttlGainLossPct, 3);
                row.EndEdit();
            }
        }

        public void Update(string symbol, Daily daily)
        {
            DataRow[] rows = Select("Symbol='" + (symbol ?? "").Replace("'", "''") + "'");
            // Only the first row with the symbol is repriced, using the daily PreviousDaysClose
            // and Close divided by 100. A missing row or a null daily returns with no change, and
            // with no try here, any cast failure reaches the caller.
            if (rows.Length == 0 || daily == null) return;
            rows[0].BeginEdit();
            rows[0]["Price Date"] = daily.DateTime;

            double prevClose = (daily.PreviousDaysClose) / 100.0;
            double lastprice = (daily.Close) / 100.0;
            double quantity = 0;
            if (rows[0]["Buy Qty"] != null || rows[0]["Sell Qty"] != null)
            {
                quantity = (double)rows[0]["Buy Qty"] - (double)rows[0]["Sell Qty"];
            }
            // The quantity here is signed, as in the quote update.
            double buyVal = (double)rows[0]["Avg Buy Price"] * quantity;
            double oldValue = quantity * prevClose;
            double currentValue = quantity * lastprice;

            // Unlike the quote path, the gains are computed even at zero quantity: they come out
            // 0, and both percentages are NaN from 0/0.
            double dayGainLoss = 0;
            dayGainLoss = currentValue - oldValue;

            double dayGainLossPct = 0;
            dayGainLossPct = dayGainLoss / oldValue * 100;

            double ttlGainLoss = 0;
            ttlGainLoss = currentValue - buyVal;

            double ttlGainLossPct = 0;
            ttlGainLossPct = ttlGainLoss / buyVal * 100;

            rows[0]["Rulling Price"] = Math.Round(lastprice, 4);
            rows[0]["Prev Value"] = Math.Round(oldValue, 2);
            rows[0]["Current Value"] = Math.Round(currentValue, 2);
            rows[0]["Day Gain"] = Math.Round(dayGainLoss, 2);
            rows[0]["Day %Gain"] = Math.Round(dayGainLossPct, 3);
            rows[0]["Tot Gain"] = Math.Round(ttlGainLoss, 2);
            rows[0]["Tot %Gain"] = Math.Round(ttlGainLossPct, 3);

            rows[0].EndEdit();
        }

        public void Update(PortfolioPosition obj)
        {
            try
            {
                DataRow[] rows = Select("Symbol='" + (obj.Symbol ?? "").Replace("'", "''") + "'");
                // A position whose buy and sell quantities are equal is skipped, except for the
                // Cash row, which is always kept. The symbol test is case-sensitive, so only the
                // exact string Cash qualifies.
                if (obj.Symbol != "Cash" && obj.BuyQuantity == obj.SellQuantity)
                {
                    return;
                }
                if (rows.Length == 0)
                {
                    // A first position for the symbol is copied as it is, with the stored values
                    // rounded; nothing is recalculated.
                    DataRow row = this.NewRow();
                    row.BeginEdit();
                    row["ID"] = obj.PortfolioID;
                    row["Symbol"] = obj.Symbol;
                    row["SectorCode"] = obj.SectorCode;
                    row["SectorName"] = obj.SectorName;
                    row["Type"] = obj.PositionType;
                    row["Position"] = obj.PositionName;
                    row["Buy Qty"] = obj.BuyQuantity;
                    row["Sell Qty"] = obj.SellQuantity;
                    row["Avg Buy Price"] = Math.Round(obj.AverageBuyPrice, 4);
                    row["Avg Sell Price"] = Math.Round(obj.AverageSellPrice, 4);
                    row["Buy Value"] = Math.Round(obj.BuyValue, 2);
                    row["Sell Value"] = Math.Round(obj.SellValue, 2);
                    row["Price Date"] = obj.PriceDate;
                    row["Rulling Price"] = Math.Round(obj.LatestPrice, 4);
                    row["Prev Value"] = Math.Round(obj.PreviousValue, 2);
                    row["Current Value"] = Math.Round(obj.CurrentValue, 2);
                    row["Day Gain"] = Math.Round(obj.GainDayAmount, 2);
                    row["Day %Gain"] = Math.Round(obj.GainDayPercentage, 3);
                    row["Tot Gain"] = Math.Round(obj.GainTTLAmount, 2);
                    row["Tot %Gain"] = Math.Round(obj.GainTTLPercentage, 3);
                    row.EndEdit();
                    this.Rows.Add(row);
                }
                else
                {
                    // A further position for the same symbol is merged: values and quantities are
                    // summed, then the averages and gains are recomputed from the sums. For
                    // example, an existing 100 bought for 1000 plus 50 bought for 600 gives Buy
                    // Qty 150, Buy Value 1600 and Avg Buy Price 10.6667.
                    rows[0].BeginEdit();
                    rows[0]["Buy Value"] = (double)rows[0]["Buy Value"] + Math.Round(obj.BuyValue, 2);
                    rows[0]["Sell Value"] = (double)rows[0]["Sell Value"] + Math.Round(obj.SellValue, 2);
                    rows[0]["Buy Qty"] = (double)rows[0]["Buy Qty"] + obj.BuyQuantity;
                    rows[0]["Sell Qty"] = (double)rows[0]["Sell Qty"] + obj.SellQuantity;
                    rows[0]["Current Value"] = (double)rows[0]["Current Value"] + Math.Round(obj.CurrentValue, 2);
                    // Cash rows only sum values and quantities; their average prices, Prev Value
                    // and gains keep the values from the first position.
                    if (obj.Symbol != "Cash")
                    {
                        rows[0]["Avg Buy Price"] = Math.Round((double)rows[0]["Buy Value"] / (double)rows[0]["Buy Qty"], 4);
                        // With nothing sold, the average sell price is set to 0 instead of
                        // dividing by a zero quantity.
                        if ((double)rows[0]["Sell Qty"] == 0)
                        {
                            rows[0]["Avg Sell Price"] = 0;
                        }
                        else
                        {
                            rows[0]["Avg Sell Price"] = Math.Round((double)rows[0]["Sell Value"] / (double)rows[0]["Sell Qty"], 4);
                        }
                        rows[0]["Prev Value"] = (double)rows[0]["Prev Value"] + Math.Round(obj.PreviousValue, 2);
                        // Gains come from the summed Current Value minus the summed Prev Value or
                        // Buy Value. For example, Current 1700 against Prev 1600 gives Day Gain
                        // 100 and Day %Gain 6.25.
                        rows[0]["Day Gain"] = Math.Round((double)rows[0]["Current Value"] - (double)rows[0]["Prev Value"], 2);
                        rows[0]["Day %Gain"] = Math.Round(((double)rows[0]["Current Value"] - (double)rows[0]["Prev Value"]) / (double)rows[0]["Prev Value"] * 100, 3);
                        rows[0]["Tot Gain"] = Math.Round((double)rows[0]["Current Value"] - (double)rows[0]["Buy Value"], 2);
                        rows[0]["Tot %Gain"] = Math.Round(((double)rows[0]["Current Value"] - (double)rows[0]["Buy Value"]) / (double)rows[0]["Buy Value"] * 100, 3);
                    }
                    rows[0].EndEdit();
                }
            }
            catch (System.Exception e)
            {
            }
        }

    }
}

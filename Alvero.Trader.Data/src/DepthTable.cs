/*
 * Mirrors one symbol's order book into a grid table keyed by level position. Update walks every
 * level of the latest quote, creating missing rows, filling absent sides with DBNull and flagging
 * changed rows, then trims rows the book no longer has. AddColumns runs in the constructor because
 * Rows.Find needs the Position primary key.
 */
using System;
using System.Data;

namespace Alvero.Trader.Data
{
    /// <summary>
    /// The order book of one symbol as grid rows: row n holds the n-th buy level beside the n-th
    /// sell level. Change is true on the rows whose values the last update altered.
    /// </summary>
    public class DepthTable : DataTable
    {
        /// <summary>
        /// Private lock object, so concurrent Update calls cannot interleave their row edits.
        /// </summary>
        private object dummy = new object();
        private string symbol;

        public DepthTable(string symbol)
        {
            this.symbol = symbol;
            TableName = symbol;
            AddColumns();
        }

        public void Update(FullQuote quote)
        {
            lock (dummy)
            {
                OrderBook book = quote.OrderBook;
                // The deeper side sets the row count: 3 buy and 5 sell levels give rows 0 to 4,
                // with the bid columns of rows 3 and 4 empty.
                int levels = Math.Max(book.BuyBook.Count, book.SellBook.Count);
                for (int i = 0; i < levels; i++)
                {
                    DataRow row = Rows.Find(i);
                    bool newDataRow = row == null;
                    if (newDataRow)
                    {
                        row = NewRow();
                        row["Symbol"] = symbol;
                        row["Position"] = i;
                    }
                    MarketDepth bid = i < book.BuyBook.Count ? book.BuyBook[i] : null;
                    MarketDepth offer = i < book.SellBook.Count ? book.SellBook[i] : null;
                    object[] values =
                    {
                        bid == null ? null : bid.Source, bid == null ? (object)null : bid.Size, bid == null ? (object)null : bid.Price,
                        offer == null ? (object)null : offer.Price, offer == null ? (object)null : offer.Size, offer == null ? null : offer.Source
                    };
                    string[] columns = { "Bid Source", "Bid Qty", "Bid", "Offer", "Offer Qty", "Offer Source" };
                    // A new row counts as changed even if every value matches the empty defaults.
                    bool changed = newDataRow;
                    row.BeginEdit();
                    for (int c = 0; c < columns.Length; c++)
                    {
                        // Null becomes DBNull, so an absent side compares equal to an empty cell
                        // and does not mark the row changed on every update.
                        object value = values[c] ?? DBNull.Value;
                        if (!row[columns[c]].Equals(value))
                        {
                            row[columns[c]] = value;
                            changed = true;
                        }
                    }
                    row["Change"] = changed;
                    row.EndEdit();
                    if (newDataRow)
                    {
                        Rows.Add(row);
                    }
                }
                // Removes rows from the end of the rows collection down to levels; 7 old rows and
                // 5 levels remove indexes 6 and 5.
                for (int i = Rows.Count - 1; i >= levels; i--)
                {
                    Rows.RemoveAt(i);
                }
            }
        }

        private void AddColumns()
        {
            BeginInit();
            AddColumn("Symbol", typeof(string));
            AddColumn("Position", typeof(int));
            AddColumn("Bid Source", typeof(string));
            AddColumn("Bid Qty", typeof(int));
            AddColumn("Bid", typeof(double));
            AddColumn("Offer", typeof(double));
            AddColumn("Offer Qty", typeof(int));
            AddColumn("Offer Source", typeof(string));
            AddColumn("Change", typeof(bool));
            // The Position key lets Update find row n by its level number.
            PrimaryKey = new[] { Columns["Position"] };
            EndInit();
        }

        private void AddColumn(string name, Type type)
        {
            DataColumn column = new DataColumn(name, type);
            column.Caption = name;
            column.AllowDBNull = true;
            Columns.Add(column);
        }
    }
}

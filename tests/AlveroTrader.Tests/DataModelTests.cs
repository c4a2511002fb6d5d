/*
 * Round-trip and calculation tests for the trading data types, each building its input in memory.
 * A FullQuote followed by a Trade goes through the Fast writer and reader, a SingleOrder goes
 * through a BinaryWriter and BinaryReader, and the results are compared field by field, including
 * values the quote derives from its order book. Two margin portfolios check the scenario results,
 * and a QuotesTable is fed quotes and an uncrossing price for one symbol.
 */
using System;
using System.IO;
using Alvero.Serialization.Fast;
using Alvero.Trader.Data;
using Xunit;

namespace AlveroTrader.Tests
{
    public class DataModelTests
    {
        /// <summary>
        /// The buy book has two levels at 255.5 (100 and 50) and one at 255 (70); the sell book has
        /// 256 (40) and then 256.5 (60). The round-trip test expects a best bid of 255.5 with size
        /// 150 and a best ask of 256 with size 40 to be derived from these levels.
        /// </summary>
        private static FullQuote MakeQuote()
        {
            FullQuote quote = new FullQuote();
            quote.Instrument.Symbol = "AGL";
            quote.Bar.Low = 250.5;
            quote.Bar.High = 260.25;
            quote.Bar.Open = 251;
            quote.Bar.Close = 255.75;
            quote.Bar.Volume = 12000;
            quote.LastTrade = new Trade(new DateTime(2014, 3, 4, 10, 15, 0), 255.75, 300);
            quote.PreviousClose = 250;
            quote.VWAP = 254.5;
            quote.OrderBook.BuyBook.Add(new MarketDepth(DateTime.Now, 0, Side.Buy, 255.5, 100));
            quote.OrderBook.BuyBook.Add(new MarketDepth(DateTime.Now, 1, Side.Buy, 255.5, 50));
            quote.OrderBook.BuyBook.Add(new MarketDepth(DateTime.Now, 2, Side.Buy, 255, 70));
            quote.OrderBook.SellBook.Add(new MarketDepth(DateTime.Now, 0, Side.Sell, 256, 40));
            quote.OrderBook.SellBook.Add(new MarketDepth(DateTime.Now, 1, Side.Sell, 256.5, 60));
            return quote;
        }

        // The feed sends quotes and trades in the Fast format (003 messages carry these bodies).
        [Fact]
        public void FullQuoteAndTradeRoundTripInTheFeedFormat()
        {
            byte[] bytes;
            // Both objects go into one buffer back to back, so the reader must read them in the
            // same order, quote first.
            using (SerializationWriter sw = new SerializationWriter(false))
            {
                MakeQuote().Write(sw);
                new Trade(new DateTime(2014, 3, 4, 10, 16, 0), 255.5, 25).Write(sw);
                bytes = sw.ToArray();
            }
            FullQuote read = new FullQuote();
            Trade trade = new Trade();
            using (SerializationReader sr = new SerializationReader(bytes))
            {
                read.Read(sr);
                trade.Read(sr);
            }
            Assert.Equal("AGL", read.Instrument.Symbol);
            Assert.Equal(250.5, read.Bar.Low);
            Assert.Equal(260.25, read.Bar.High);
            Assert.Equal(251, read.Bar.Open);
            Assert.Equal(255.75, read.Bar.Close);
            Assert.Equal(12000, read.Bar.Volume);
            Assert.Equal(255.75, read.LastTrade.Price);
            Assert.Equal(300, read.LastTrade.Size);
            // The bar's date is expected to equal the last trade's time, although it was never set
            // on the bar itself.
            Assert.Equal(new DateTime(2014, 3, 4, 10, 15, 0), read.Bar.Date);
            // 5.75 is the close of 255.75 less the previous close of 250, compared to six decimal
            // places.
            Assert.Equal(5.75, read.Change, 6);
            Assert.Equal(254.5, read.VWAP);
            Assert.Equal(new[] { 255.5, 255.5, 255 }, read.OrderBook.BuyBook.ConvertAll(d => d.Price));
            Assert.Equal(new[] { 256, 256.5 }, read.OrderBook.SellBook.ConvertAll(d => d.Price));
            // The best bid sums every level at the top price.
            Assert.Equal(255.5, read.Quote.Bid);
            Assert.Equal(150, read.Quote.BidSize);
            Assert.Equal(256, read.Quote.Ask);
            Assert.Equal(40, read.Quote.AskSize);
            Assert.Equal(255.5, trade.Price);
            Assert.Equal(25, trade.Size);

            // A quote with open interest keeps it, and its book, in a copy.
            FullQuote withInterest = MakeQuote();
            // Clone must carry both the open interest set here and the order book built by
            // MakeQuote.
            withInterest.HasOpenInterest = true;
            withInterest.Bar.OpenInterest = 800;
            FullQuote copy = withInterest.Clone();
            Assert.Equal(800, copy.Bar.OpenInterest);
            Assert.Equal(new[] { 256, 256.5 }, copy.OrderBook.SellBook.ConvertAll(d => d.Price));
        }

        [Fact]
        public void SingleOrderRoundTripsInItsBinaryFormat()
        {
            SingleOrder order = new SingleOrder();
            order.Account = "ACC1";
            order.Broker = "FIN";
            order.Symbol = "MAR14 ALSI";
            order.Trader = "T1";
            order.ClientOrderID = "C-1";
            order.OrderID = "42";
            order.OrderPrice = 41000;
            order.OrderQty = 3;
            order.Side = Side.Sell;
            order.OrderType = OrderType.Limit;
            order.TransactTime = new DateTime(2014, 3, 4, 9, 0, 0);
            order.CounterParty.Name = "AGRI";
            // The order is written to a memory stream and read back from position 0; the last
            // assert checks that the reader consumed exactly the bytes written, no more and no
            // fewer.
            MemoryStream ms = new MemoryStream();
            order.Write(new BinaryWriter(ms));
            ms.Position = 0;
            SingleOrder read = new SingleOrder();
            read.Read(new BinaryReader(ms));
            Assert.Equal("ACC1", read.Account);
            Assert.Equal("C-1", read.ClientOrderID);
            Assert.Equal("42", read.OrderID);
            Assert.Equal(41000, read.OrderPrice);
            Assert.Equal(3, read.OrderQty);
            Assert.Equal(Side.Sell, read.Side);
            Assert.Equal(OrderType.Limit, read.OrderType);
            Assert.Equal(order.TransactTime, read.TransactTime);
            Assert.Equal("AGRI", read.CounterParty.Name);
            Assert.Equal(ms.Length, ms.Position);
        }

        // Futures: 2 long at 100 x 10 with an IMR of 200 move -400..400 over the price scenarios,
        // so alone they need 400. A short call struck at 50 that has expired is worth its intrinsic
        // value and moves one for one against one future, leaving a need of 200.
        [Fact]
        public void MarginOfFuturesAndOptionIsTheWorstScenarioLoss()
        {
            DateTime calcDate = new DateTime(2014, 3, 4);
            MarginCalculator futuresOnly = new MarginCalculator();
            futuresOnly.AddItem("MAR14 ALSI", 20, 2, 10, 2, 100, 200, new DateTime(2014, 3, 20), 45, 0, 0);
            Assert.Equal(400, futuresOnly.Calculate(calcDate, false));

            MarginCalculator hedged = new MarginCalculator();
            // Two lots of one future on the same symbol merge into a single position of 2, as
            // ClosePos shows.
            hedged.AddItem("MAR14 ALSI", 20, 2, 10, 1, 100, 200, new DateTime(2014, 3, 20), 45, 0, 0);
            hedged.AddItem("MAR14 ALSI", 20, 2, 10, 1, 100, 200, new DateTime(2014, 3, 20), 45, 0, 0);
            // The call's expiry lies before calcDate, which is what makes it expired for the
            // scenario valuation described above.
            hedged.AddItem("MAR14 ALSI 50 C", 20, 2, 10, -1, 100, 200, new DateTime(2014, 1, 2), 45, 0, 0);
            Assert.Equal(2, hedged.Portfolio["MAR14 ALSI"].ClosePos);
            Assert.True(hedged.Portfolio["MAR14 ALSI 50 C"].IsOption);
            Assert.Equal(200, hedged.Calculate(calcDate, false));
            Assert.Equal(500, hedged.Portfolio["MAR14 ALSI 50 C"].Premium);
        }

        [Fact]
        public void QuotesTableRowFollowsTheLatestFullQuote()
        {
            // Update keys the table by symbol: a second quote and an uncrossing price for "AGL"
            // change the one existing row instead of adding rows.
            QuotesTable table = new QuotesTable();
            FullQuote quote = MakeQuote();
            quote.Quote.Bid = 255.5;
            quote.Quote.BidSize = 150;
            table.Update(quote);
            Assert.Equal(1, table.Rows.Count);
            // The asserts compare boxed values, so the quantity columns hold ints and the price
            // columns hold doubles; the decimal uncrossing price 256.25m is expected back as the
            // double 256.25.
            Assert.Equal(150, table.Rows[0]["Bid Qty"]);

            quote.Quote.BidSize = 20;
            quote.LastTrade.Price = 257;
            quote.LastTrade.Size = 5;
            table.Update(quote);
            UncrossingPrice ux = new UncrossingPrice();
            ux.Symbol = "AGL";
            ux.Price = 256.25m;
            table.Update(ux);

            Assert.Equal(1, table.Rows.Count);
            Assert.Equal(20, table.Rows[0]["Bid Qty"]);
            Assert.Equal(257.0, table.Rows[0]["Last"]);
            Assert.Equal(5, table.Rows[0]["Last Qty"]);
            Assert.Equal(256.25, table.Rows[0]["Un-X Price"]);
        }
    }
}

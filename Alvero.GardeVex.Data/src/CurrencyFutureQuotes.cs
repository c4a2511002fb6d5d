/*
 * Builds currency quotes by parsing one comma-separated source string. Setting Source, the only
 * serialized member of CurrencyFutureQuote, runs Init, which fills the counterparty, symbol,
 * exchange, expiry, prices, quantities and LastPrice. Encode and Decode on a quote carry only that
 * raw string, so the receiver rebuilds every derived property by parsing it again.
 * CurrencyFutureQuotes serializes a dictionary of quotes. Because each quote contributes only
 * Source, deserialization re-runs Init for every entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ProtoBuf;

namespace Alvero.GardeVex.Data
{
    #region CurrencyFutureQuote
    [ProtoContract]
    public class CurrencyFutureQuote
    {
        CounterParty counterParty;
        string source;

        public string Symbol { get; set; }
        /// <summary>
        /// Setting the counterparty also sets its display code: INV gives "W1", SBSA gives "W2" and
        /// ABSA gives "W3". Any other value leaves CounterPartyDisplay as it was. Init sets this
        /// property before it builds Name, because Name includes the display code.
        /// </summary>
        public CounterParty CounterParty {
            get { return counterParty; }
            set
            {
                counterParty = value;
                if (counterParty == CounterParty.INV)
                {
                    CounterPartyDisplay = "W1";
                }
                else if (counterParty == CounterParty.SBSA)
                {
                    CounterPartyDisplay = "W2";
                }
                else if (counterParty == CounterParty.ABSA)
                {
                    CounterPartyDisplay = "W3";
                }
            }
        }
        public string CounterPartyDisplay { get; set; }
        
        public string Name { get; set; }
        public int BuyQty { get; set; }
        public double BuyPrice { get; set; }
        public int SellQty { get; set; }
        public double SellPrice { get; set; }
        public DateTime Time { get; set; }
        public double LastPrice { get; set; }
        public Exchange Exchange { get; set; }
        public string Spot { get; set; }
        public DateTime ExpiryDate { get; set; }
        
        /// <summary>
        /// The value is stored before it is parsed. If Init throws, Source keeps the new text while
        /// the other properties keep their old values.
        /// </summary>
        [ProtoMember(1, IsRequired = true)]
        public string Source
        {
            get { return source; }
            set
            {
                source = value;
                Init(source);
            }
        }
      
        /// <summary>
        /// Joins Symbol to the enum name of CounterParty with no separator. For example, Symbol "X"
        /// with SBSA gives "XSBSA".
        /// </summary>
        public string Key
        {
            get { return this.Symbol + this.CounterParty; }
        }

        public override string ToString()
        {
            return Symbol + " " + BuyPrice + "," + BuyQty + "," + SellPrice + "," + SellQty;
        }

        /// <summary>
        /// Returns true at the first mismatch among buy price, buy quantity, sell price and sell
        /// quantity, using exact equality. Symbol, Time and LastPrice are not compared.
        /// </summary>
        public bool IsDifferent(CurrencyFutureQuote quote)
        {
            bool result = (quote.BuyPrice == this.BuyPrice);
            if (!result)
                return true;
            result = (quote.BuyQty == this.BuyQty);
            if (!result)
                return true;
            result = (quote.SellPrice == this.SellPrice);
            if (!result)
                return true;
            result = (quote.SellQty == this.SellQty);
            if (!result)
                return true;
            return false;
        }
        private void Init(string data)
        {
            try
            {
                // The fields are: side, symbol with a counterparty suffix, raw buy price, raw buy
                // quantity, raw sell price and raw sell quantity. Fewer than six fields, or text
                // that is not an integer, throws. The empty finally block lets the exception leave
                // the Source setter. Prices are divided by 10000.0, so 152345 becomes 15.2345.
                // Quantities use integer division by 1000, so 5500 becomes 5.
                string[] arr = data.Split(new char[] { ',' });
                int side = int.Parse(arr[0]);
                string symbol = arr[1];
                int priceBuyD = int.Parse(arr[2]);
                double priceBuy = priceBuyD / 10000.0;
                int qtyBuy = int.Parse(arr[3]) / 1000;
                int priceSellD = int.Parse(arr[4]);
                double priceSell = priceSellD / 10000.0;
                int qtySell = int.Parse(arr[5]) / 1000;

                // When the symbol ends with neither "SBSA" nor "ABSA", the seller stays "INV". The
                // removal below then strips the last three characters, the length of "INV".
                string seller = "INV";

                // A negative side skips all parsing, so the quote's properties keep whatever
                // values they had before.
                if (side >= 0)
                {
                    if (symbol.EndsWith("SBSA"))
                    {
                        seller = "SBSA";
                    }
                    if (symbol.EndsWith("ABSA"))
                    {
                        seller = "ABSA";
                    }

                    int pos = seller.Length;
                    symbol = symbol.Remove(symbol.Length - pos, pos);

                    // Since the prices come from the raw integers, this returns when both raw
                    // prices are zero. The counterparty, symbol and prices are then left
                    // unassigned.
                    if ((priceBuy == 0 || qtyBuy == 0) && (priceSell == 0 || qtySell == 0) && priceBuyD == 0 && priceSellD == 0)
                    {
                        return;
                    }
                    if (seller == "SBSA")
                        this.CounterParty = CounterParty.SBSA;
                    else if (seller == "INV")
                        this.CounterParty = CounterParty.INV;
                    else if (seller == "ABSA")
                        this.CounterParty = CounterParty.ABSA;
                    // The spot code is the first six characters, or five when the symbol starts
                    // with "AD".
                    int spotLength = 6;
                    if (symbol.StartsWith("AD"))
                        spotLength = 5;
                    // A non-SPOT symbol must have five term characters after the spot code. A
                    // shorter symbol makes Substring throw.
                    if (!symbol.Contains("SPOT"))
                    {
                        var term = symbol.Substring(spotLength, 5);
                        this.Exchange = Exchange.YIELDXFIX;
                        this.ExpiryDate = Helper.GetExpiryDate(term);
                        var spot = symbol.Substring(0, spotLength);
                        this.Spot = Helper.GetSpot(spot);
                        this.Symbol = Helper.GetSymbol(this.Spot, this.ExpiryDate);
                        this.Name = term + " " + this.Spot + " " + this.CounterPartyDisplay;
                    }
                    else
                    {
                        // A spot quote uses the spot code as its Name, Symbol and Spot. ExpiryDate
                        // is set to DateTime.MaxValue because there is no expiry.
                        this.Name = this.Symbol = symbol.Substring(0, spotLength);
                        this.Exchange = Exchange.CURRENCYSPOT;
                        this.ExpiryDate = DateTime.MaxValue;
                        this.Spot = this.Name;
                    }
                    // Prices are rounded to four decimal places. Quantities are already whole
                    // units after the division by 1000.
                    this.BuyPrice = Math.Round(priceBuy, 4);
                    this.BuyQty = qtyBuy;
                    this.SellPrice = Math.Round(priceSell, 4);
                    this.SellQty = qtySell;
                    // Time is the local clock at parse time, not a value from the data. A decoded
                    // copy gets the receiver's time.
                    this.Time = DateTime.Now;

                    // When both sides are positive, LastPrice is their rounded midpoint, for
                    // example 15.2 and 15.3 give 15.25. Otherwise it is the one positive side,
                    // unrounded. If neither side is positive, LastPrice keeps its previous value.
                    if (priceBuy > 0 && priceSell > 0)
                        LastPrice = Math.Round((priceBuy + priceSell) / 2.0, 4);
                    else
                    {
                        if (priceBuy > 0)
                            LastPrice = priceBuy;
                        else if (priceSell > 0)
                            LastPrice = priceSell;
                    }
                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// Only the source string is written. Every derived property is rebuilt from it on the
        /// receiving side.
        /// </summary>
        public byte[] Encode()
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            Serializer.Serialize<string>(ms, this.source);
            return ms.ToArray();
        }
        /// <summary>
        /// Decode assigns Source, which runs Init, so it throws on the same malformed input that
        /// Init does.
        /// </summary>
        public void Decode(byte[] data)
        {
            this.Source = Serializer.Deserialize<string>(new System.IO.MemoryStream(data));
        }
    }
    #endregion

    [ProtoContract]
    public class CurrencyFutureQuotes : IMessage
    {
        /// <summary>
        /// The dictionary is serialized as a whole, with each quote reduced to its Source string.
        /// </summary>
        Dictionary<string, CurrencyFutureQuote> quotes;

        [ProtoMember(1, IsRequired=true)]
        public Dictionary<string, CurrencyFutureQuote> Quotes
        {
            get { return quotes; }
            set { quotes = value; }
        }

        public byte[] Encode()
        {
            MemoryStream ms = new MemoryStream();
            Serializer.Serialize<CurrencyFutureQuotes>(ms, this);
            return ms.ToArray();
        }
        /// <summary>
        /// Decode replaces the dictionary reference with the deserialized one instead of merging
        /// into the existing dictionary.
        /// </summary>
        public void Decode(byte[] data)
        {
            CurrencyFutureQuotes msg = Serializer.Deserialize<CurrencyFutureQuotes>(new MemoryStream(data));
            this.Quotes = msg.Quotes;
        }
    }
}

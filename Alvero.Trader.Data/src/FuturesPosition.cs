/*
 * Models one account's position in one symbol, keyed by account and symbol, and works out profit,
 * costs, interest and margin from its counts and prices on each read. Open, Bought, Sold and Close
 * hold contract counts, while OpenPrice, AvgBoughtPrice, AvgSoldPrice, CurrentPrice and
 * PreviousClose feed the calculated getters. NettProfitLoss chains GrossProfitLoss, TradingCosts
 * and CFDInterest, and some of these getters write back into valuePerPoint or brokeragePoints, so
 * reading them can change later results. Write and Read save only the exchange, account, the two
 * symbols and the four counts, in one fixed order.
 */
using System;
using System.IO;

namespace Alvero.Trader.Data
{
    /// <summary>
    /// A Futures position.
    /// </summary>
    public class FuturesPosition : IEquatable<FuturesPosition>
    {
        private string key;

        public string Key
        {
            // Built on each read from account and symbol, so account "A1" and symbol "XYZ" give
            // "A1:XYZ"; a null part adds nothing to the string. ToString and Equals both use it.
            get { return account + ":" + symbol; }
        }
       
        /// <summary>
        /// Kept as a byte so Write and Read store it in one byte; the Exchange property casts to
        /// and from the enum.
        /// </summary>
        private byte exchange;

        public Exchange Exchange
        {
            get { return (Exchange)exchange; }
            set { exchange = (byte)value; }
        }

        private string symbol;

        public string Symbol
        {
            get { return symbol; }
            // Setting the symbol also sets FutureName. A symbol longer than 10 characters that ends
            // in " P" or " C" counts as an option: "ABC XYZ 12000 C" gives
            // FutureName "ABC XYZ", StrikePrice 12000 and PutCall "C". The second-to-last part
            // must parse as a number in the current culture, or double.Parse throws
            // FormatException. A null symbol throws at Length.
            set 
            {
                symbol = value;
                futureName = symbol;
                if (symbol.Length > 10 && (symbol.EndsWith(" P") || symbol.EndsWith(" C")))
                {
                    isOption = true;
                    string[] parts = symbol.Split(' ');
                    futureName = parts[0] + " " + parts[1];
                    putCall = parts[parts.Length - 1];
                    strikePrice = double.Parse(parts[parts.Length - 2]);
                }
            
            }
        }
        
        /// <summary>
        /// Margin on current open position.
        /// </summary>
        private int currentMargin;

        public int CurrentMargin
        {
            get { return currentMargin; }
            set { currentMargin = value; }
        }

        
        /// <summary>
        /// Min Margin on start of day position.
        /// </summary>
        private int openMargin;

        public int OpenMargin
        {
            get { return openMargin; }
            set { openMargin = value; }
        }

        /// <summary>
        /// Starts true and after that is changed only by the Close setter.
        /// </summary>
        private bool mustRecalcMargin = true;

        private bool isEDMFuture;

        public bool IsEDMFuture
        {
            get { return isEDMFuture; }
            set { isEDMFuture = value; }
        }

        private bool isEquityFuture;

        public bool IsEquityFuture
        {
            get { return isEquityFuture; }
            set { isEquityFuture = value; }
        }

        private bool isEquity;

        public bool IsEquity
        {
            get { return isEquity; }
            set { isEquity = value; }
        }

        private string syvirixSymbol;

        public string SyvirixSymbol
        {
            get { return syvirixSymbol; }
            set { syvirixSymbol = value; }
        }

        private int open;

        public int Open
        {
            get { return open; }
            set { open = value; }
        }

        private int bought;

        public int Bought
        {
            get { return bought; }
            set { bought = value; }
        }

        private int sold;

        public int Sold
        {
            get { return sold; }
            set { sold = value; }
        }

        private int close;

        public int Close
        {
            get { return close; }
            set 
            {
                // Assigning the same value clears MustRecalcMargin and any other value sets it, so
                // the flag reflects only the latest assignment: 0 to 5 gives true, then 5 again
                // gives false. Read writes the field directly and leaves the flag alone.
                if (close == value)
                {
                    mustRecalcMargin = false;
                }
                else
                {
                    mustRecalcMargin = true;
                }

                close = value; 
            }
        }

        public bool MustRecalcMargin
        {
            get { return mustRecalcMargin; }
        }

        private string account;

        public string Account
        {
            get { return account; }
            set { account = value; }
        }

        private double openPrice;

        public double OpenPrice
        {
            get { return openPrice; }
            set { openPrice = value; }
        }

        private double avgBoughtPrice;

        public double AvgBoughtPrice
        {
            get { return avgBoughtPrice; }
            set { avgBoughtPrice = value; }
        }

        private double avgSoldPrice;

        public double AvgSoldPrice
        {
            get { return avgSoldPrice; }
            set { avgSoldPrice = value; }
        }

        private double brokeragePoints;

        public double BrokeragePoints
        {
            get { return brokeragePoints; }
            set { brokeragePoints = value; }
        }

        private double exchangeBasisPoints;

        public double ExchangeBasisPoints
        {
            get { return exchangeBasisPoints; }
            set { exchangeBasisPoints = value; }
        }


        /// <summary>
        /// Picks one of three formulas: non-EDM equity, other non-EDM positions, and EDM futures.
        /// In the two basis-point branches only counts above zero add cost, and any exception makes
        /// the getter return 0.0.
        /// </summary>
        public double TradingCosts
        {
            get
            {
                try
                {
                    if (!IsEDMFuture)
                    {
                        if (isEquity)
                        {
                            double boughtCost = 0.0;
                            double soldCost = 0.0;
                            // The getter overwrites BrokeragePoints with 25 here, so a value set
                            // from outside is replaced once this branch runs. Bought 1000,
                            // ValuePerPoint 1 and AvgBoughtPrice 5000 give 1000 * 1 * 5000 / 100 *
                            // 25 / 10000 = 125.00.
                            brokeragePoints = 25.0;

                            //SYVIRIX equity is not in cents, must divide by 100
                            if (bought > 0) boughtCost = bought * valuePerPoint * avgBoughtPrice / 100.0 * brokeragePoints / 10000.0;
                            if (sold > 0) soldCost = sold * valuePerPoint * avgSoldPrice / 100.0 * brokeragePoints / 10000.0;

                            return Math.Round(boughtCost + soldCost, 2);
                        }
                        // A flat rate per contract, not rounded: 3 bought, 2 sold, ValuePerPoint
                        // 10 and BrokeragePoints 2 give 5 * 10 * 2 = 100.
                        return (bought + sold) * valuePerPoint * brokeragePoints;
                    }
                    else
                    {
                        double boughtBrokerageCost = 0.0;
                        double soldBrokerageCost = 0.0;

                        //IF BROKERAGE VALUE IS NOT YET SET, DO IT NOW
                        if (brokeragePoints == 0)
                        {
                            // The default is chosen once and stored: 25 for equity futures, 0.75
                            // otherwise. A nonzero value set beforehand is kept.
                            if (isEquityFuture)
                            {
                                brokeragePoints = 25;
                            }
                            else
                            {
                                brokeragePoints = 0.75;
                            }
                        }

                        // Prices are not divided by 100 here: bought 2, ValuePerPoint 10,
                        // AvgBoughtPrice 40000 and 0.75 points give 2 * 10 * 40000 * 0.75 / 10000
                        // = 60.00.
                        if (bought > 0) boughtBrokerageCost = bought * valuePerPoint * avgBoughtPrice * brokeragePoints / 10000;
                        if (sold > 0) soldBrokerageCost = sold * valuePerPoint * avgSoldPrice * brokeragePoints / 10000;

                        // Both exchange cost terms stay 0.0, so ExchangeBasisPoints has no effect
                        // on the total.
                        double boughtExchangeCost = 0.0;
                        double soldExchangeCost = 0.0;

                        return Math.Round(boughtBrokerageCost + soldBrokerageCost + boughtExchangeCost + soldExchangeCost, 2);
                    }
                }
                catch
                {
                    return 0.0;
                }
            }
        }

        /// <summary>
        /// Nonzero only for non-EDM equity positions with a nonzero Close. PreviousClose is divided
        /// by 100 and charged per day at (5 + 1.5)% a year for long positions and (5 - 1.5)% for
        /// short ones, over 365 days.
        /// </summary>
        public double CFDInterest
        {
            get
            {
                if (!IsEDMFuture)
                {
                    if (isEquity)
                    {
                        double cfdIndicatorRate = 5.0;
                        double cfdAddOnRate = (Double)1.5;

                        if (close > 0)
                        {
                            // Close 1000 and PreviousClose 5000 give 1000 * 50 * 0.065 / 365 =
                            // 8.90.
                            return Math.Round(close * (previousClose / 100.0) * ((cfdIndicatorRate + cfdAddOnRate) / 100.0 / 365.0), 2);
                        }
                        else if (close < 0)
                        {
                            // Close is negative here, so the result is negative: -1000 and 5000
                            // give -1000 * 50 * 0.035 / 365 = -4.79, which NettProfitLoss then
                            // adds back by subtracting it.
                            return Math.Round(close * (previousClose / 100.0) * ((cfdIndicatorRate - cfdAddOnRate) / 100.0 / 365.0), 2);
                        }
                        else
                        {
                            return 0.0;
                        }
                    }
                }
                return 0.0;
            }
        }

        private double currentPrice;

        public double CurrentPrice
        {
            get { return currentPrice; }
            set { currentPrice = value; }
        }

        private double previousClose;

        public double PreviousClose
        {
            get { return previousClose; }
            set { previousClose = value; }
        }

        public int CalcOpenMargin
        {
            // Takes 15% of the start-of-day value, PreviousClose / 100 per unit, for the absolute
            // Open count, and the cast drops the fraction: PreviousClose 5000 and Open -200 give
            // 50 * 200 * 0.15 = 1500.
            get { return (int)((previousClose / 100) * Math.Abs(open) * 0.15); }            
        }

        public int CalcCloseMargin
        {
            // Same formula as CalcOpenMargin, applied to Close.
            get { return (int)((previousClose / 100) * Math.Abs(close) * 0.15); }  
        }

        public double GrossProfitLoss
        {
            get
            {
                if (IsOption)
                {
                    // For options valuePerPoint is set to 1 and stays so after the getter returns,
                    // which also changes TradingCosts and later reads of ValuePerPoint.
                    valuePerPoint = 1;
                }

                if (!isEquity)
                {
                    // Returns 0.0 whenever either price is 0, whatever Bought and Sold hold.
                    // Otherwise each part is price change times count times ValuePerPoint, with
                    // Sold negated: open 2 at 100, bought 1 at 103, sold 1 at 106, current 105 and
                    // ValuePerPoint 10 give 100 + 20 + 10 = 130.
                    if (currentPrice == 0.0 || openPrice == 0.0) return 0.0;

                    double todayOpenPLResult = ((currentPrice - openPrice) * open) * valuePerPoint;
                    double todayBoughut = (currentPrice - avgBoughtPrice) * bought * valuePerPoint;
                    double todaySold = (currentPrice - avgSoldPrice) * -sold * valuePerPoint;

                    double plResult = todayOpenPLResult + todayBoughut + todaySold;

                    return Math.Round(plResult, 2);
                }
                else
                {
                    if (currentPrice == 0.0 || openPrice == 0.0) return 0.0;

                    // Same sum as above, but each price is divided by 100 first: Open 2, OpenPrice
                    // 10000 and CurrentPrice 10500 give (105 - 100) * 2 = 10 at ValuePerPoint 1.
                    double todayOpenPLResult = ((currentPrice / 100.0 - openPrice / 100.0) * open) * valuePerPoint;
                    double todayBoughut = ((currentPrice / 100.0 - avgBoughtPrice / 100.0) * bought) * valuePerPoint;
                    double todaySold = ((currentPrice / 100.0 - avgSoldPrice / 100.0) * -sold) * valuePerPoint;

                    double plResult = todayOpenPLResult + todayBoughut + todaySold;

                    return Math.Round(plResult, 2);
                }
            }
            
        }

        public double NettProfitLoss
        {
            get
            {
                // Reads the three getters in this order, so any change GrossProfitLoss makes to
                // valuePerPoint is in place before TradingCosts runs.
                return GrossProfitLoss - TradingCosts - CFDInterest;
            }
        }

        /// <summary>
        /// Defaults to 1.0, so every money formula works in raw price points until a contract size
        /// is set.
        /// </summary>
        private double valuePerPoint = 1.0;

        public double ValuePerPoint
        {
            get { return valuePerPoint; }
            set { valuePerPoint = value; }
        }

        private double markToMarket;

        public double MarkToMarket
        {
            get { return markToMarket; }
            set { markToMarket = value; }
        }

        private double volatility;

        public double Volatility
        {
            get { return volatility; }
            set { volatility = value; }
        }

        private string broker;

        public string Broker
        {
            get { return broker; }
            set { broker = value; }
        }

        private bool isOption;

        /// <summary>
        /// Set only by the Symbol setter; there is no public way to set it.
        /// </summary>
        public bool IsOption
        {
            get { return isOption; }
        }


        private string futureName;

        public string FutureName
        {
            get { return futureName; }
        }
        
        private double strikePrice;

        public double StrikePrice
        {
            get { return strikePrice; }
        }

        private string putCall;

        public string PutCall
        {
            get { return putCall; }
        }

        public override string ToString()
        {
            return Key;
        }

        public bool Equals(FuturesPosition other)
        {
            // Compares only Key, so two positions with the same account and symbol are equal
            // whatever their counts. A null other throws NullReferenceException.
            return Key == other.Key;
        }

        public void Write(System.IO.BinaryWriter sw)
        {
            // Writes eight fields in a fixed order that Read must match.
            // BinaryWriter.Write(string) throws on a null account, symbol or syvirixSymbol.
            sw.Write(exchange);
            sw.Write(account);
            sw.Write(symbol);
            sw.Write(syvirixSymbol);
            sw.Write(open);
            sw.Write(bought);
            sw.Write(sold);
            sw.Write(close);
        }

        public void Read(System.IO.BinaryReader sr)
        {
            // Reads the fields in the order Write wrote them. It assigns symbol directly rather
            // than through Symbol, so FutureName, IsOption, StrikePrice and PutCall are not worked
            // out. It also assigns close directly, so MustRecalcMargin is unchanged.
            exchange = sr.ReadByte();
            account = sr.ReadString();
            symbol = sr.ReadString();
            syvirixSymbol = sr.ReadString();
            open = sr.ReadInt32();
            bought = sr.ReadInt32();
            sold = sr.ReadInt32();
            close = sr.ReadInt32();
        }
    }
}

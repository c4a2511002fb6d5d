/*
 * Adds futures fields to Instrument, such as volatility, mark-to-market price and date, and last
 * trade price and time, all exposed through plain properties. Equality and ToString both rest on
 * Symbol alone.
 */
using System;

namespace Alvero.Trader.Data
{
    public class FutureInstrument : Instrument, IEquatable<FutureInstrument>
    {
        private double vsr;
        private int ne;
        private double sSMR;
        private double cSMR;
        private double volatility;

        private double markToMarket;
        private DateTime markToMarketDate;
        private double lastTradePrice;
        private DateTime lastTradeTime;
        private string underlyingSymbol;
        private double strikeInterval;

        public double VSR { get { return vsr; } set { vsr = value; } }
        public int NE { get { return ne; } set { ne = value; } }
        public double SSMR { get { return sSMR; } set { sSMR = value; } }
        public double CSMR { get { return cSMR; } set { cSMR = value; } }
        public double Volatility { get { return volatility; } set { volatility = value; } }
        public double MarkToMarket { get { return markToMarket; } set { markToMarket = value; } }
        public DateTime MarkToMarketDate { get { return markToMarketDate; } set { markToMarketDate = value; } }
        public double LastTradePrice { get { return lastTradePrice; } set { lastTradePrice = value; } }
        public DateTime LastTradeTime { get { return lastTradeTime; } set { lastTradeTime = value; } }
        /// <summary>
        /// Comes from the inherited SectorCode rather than from a field of this class.
        /// </summary>
        public string UnderlyingSymbol { get { return SectorCode; } }
        public double StrikeInterval { get { return strikeInterval; } set { strikeInterval = value; } }
        public string ShortExpiryDate
        {
            get
            {
                // Gives the three-letter month name and two-digit year, upper-cased; the month
                // name follows the current culture.
                return expiryDate.ToString("MMMyy").ToUpper();
            }
        }

        public override string ToString()
        {
            return Symbol;
        }

        public bool Equals(FutureInstrument other)
        {
            return ((Symbol == other.Symbol));
        }

        /// <summary>
        /// Multiplies x by 1, 10, 100 and so on until the product is whole: 12.345 gives 3, as
        /// 12345 is the first whole product, and a whole x gives 0.
        /// </summary>
        public int CalcDecimalPlaces(decimal x)
        {   
            int counter = 0;
            while (x * (decimal)Math.Pow(10, counter) != Math.Round(x * (decimal)Math.Pow(10, counter)))
                counter++;
            return counter;
        }

    } // EoF
}

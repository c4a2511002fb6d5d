/*
 * Holds one portfolio holding for one date: who holds it (portfolio, symbol, name, type, sector),
 * buy and sell quantities, average prices, buy and sell values, and the latest price with its
 * current value and day and total gains. Every value is plain stored state set through
 * constructors or properties; nothing here computes the values or gains. The copying constructor
 * rolls a holding forward to a new HoldingDate with all other values unchanged, and CompareTo
 * orders holdings by date with the newest first.
 */
using System;

namespace Alvero.Trader.Data.Portfolios
{
    public class PortfolioPosition : System.IComparable
    {
        private DateTime holdingDate;
        private string portfolioID;
        private string symbol;
        /// <summary>
        /// Stored as the integer behind InstrumentTypes; the PositionType property casts in both
        /// directions, so callers only ever see the enum.
        /// </summary>
        private int positionType;
        private string positionName;
        private double buyQuantity;
        private double sellQuantity;
        private double averageBuyPrice;
        private double averageSellPrice;
        private double buyValue;
        private double sellValue;
        private DateTime priceDate;
        private double latestPrice;
        private double previousvalue;
        private double currentvalue;
        private double gainDayAmount;
        private double gainDayPercentage;
        private double gainTTLAmount;
        private double gainTTLPercentage;
        private string sectorCode;
        private string sectorName;

        #region Properties
        
        public DateTime HoldingDate
        {
            get { return holdingDate; }
            set { holdingDate = value; }
        }

        public string PortfolioID
        {
            get { return portfolioID; }
            set { portfolioID = value; }
        }

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        public InstrumentTypes PositionType
        {
            get { return (InstrumentTypes)positionType; }
            set { positionType = (int)value; }
        }

        public string PositionName
        {
            get { return positionName; }
            set { positionName = value; }
        }

        public double BuyQuantity
        {
            get { return buyQuantity; }
            set { buyQuantity = value; }
        }

        public double SellQuantity
        {
            get { return sellQuantity; }
            set { sellQuantity = value; }
        }

        public double AverageBuyPrice
        {
            get { return averageBuyPrice; }
            set { averageBuyPrice = value; }
        }

        public double AverageSellPrice
        {
            get { return averageSellPrice; }
            set { averageSellPrice = value; }
        }

        public double BuyValue
        {
            get { return buyValue; }
            set { buyValue = value; }
        }

        public double SellValue
        {
            get { return sellValue; }
            set { sellValue = value; }
        }

        public DateTime PriceDate
        {
            get { return priceDate; }
            set { priceDate = value; }
        }

        public double LatestPrice
        {
            get { return latestPrice; }
            set { latestPrice = value; }
        }

        public double PreviousValue
        {
            get { return previousvalue; }
            set { previousvalue = value; }
        }

        public double CurrentValue
        {
            get { return currentvalue; }
            set { currentvalue = value; }
        }

        public double GainDayAmount
        {
            get { return gainDayAmount; }
            set { gainDayAmount = value; }
        }

        public double GainDayPercentage
        {
            get { return gainDayPercentage; }
            set { gainDayPercentage = value; }
        }

        public double GainTTLAmount
        {
            get { return gainTTLAmount; }
            set { gainTTLAmount = value; }
        }

        public double GainTTLPercentage
        {
            get { return gainTTLPercentage; }
            set { gainTTLPercentage = value; }
        }

        public string SectorCode
        {
            get { return sectorCode; }
            set { sectorCode = value; }
        }

        public string SectorName
        {
            get { return sectorName; }
            set { sectorName = value; }
        }

        #endregion
        
        public PortfolioPosition()
        {
        }

        /// <summary>
        /// Leaves HoldingDate and PriceDate at DateTime.MinValue, the sector fields null, and the
        /// buy and sell values, latest price, current and previous values and all gains at 0. A
        /// caller using this overload must set any of them it needs afterwards.
        /// </summary>
        public PortfolioPosition(string portfolioID, string symbol, string positionName, InstrumentTypes positionType, double buyQuantity, double sellQuantity, double buyPrice, double sellPrice)
        {
            this.portfolioID = portfolioID;
            this.symbol = symbol;
            this.positionName = positionName;
            this.PositionType = positionType;
            this.BuyQuantity = buyQuantity;
            this.SellQuantity = sellQuantity;
            this.averageBuyPrice = buyPrice;
            this.averageSellPrice = sellPrice;
        }

        /// <summary>
        /// Does the same as the overload above but also sets SectorCode and SectorName.
        /// HoldingDate, PriceDate, the buy and sell values, latest price and gains still keep their
        /// defaults.
        /// </summary>
        public PortfolioPosition(string portfolioID, string symbol, string positionName, string sectorcode, string sectorname, InstrumentTypes positionType, double buyQuantity, double sellQuantity, double buyPrice, double sellPrice)
        {
            this.portfolioID = portfolioID;
            this.symbol = symbol;
            this.positionName = positionName;
            this.sectorCode = sectorcode;
            this.SectorName = sectorname;
            this.PositionType = positionType;
            this.BuyQuantity = buyQuantity;
            this.SellQuantity = sellQuantity;
            this.averageBuyPrice = buyPrice;
            this.averageSellPrice = sellPrice;
        }

        /// <summary>
        /// PortfolioPosition object init replicating a holding for a new HoldingDate value
        /// to encapsulate yesterday's holdings as todays new one.
        /// </summary>
        /// <param name="oldPos"></param>
        /// <param name="newDate"></param>
        public PortfolioPosition(PortfolioPosition oldPos, DateTime newDate)
        {
            // Copies every value from oldPos except HoldingDate, which takes newDate, so the gains
            // and values carried over are those of the old date. A null oldPos throws
            // NullReferenceException on this first read.
            AverageBuyPrice = oldPos.AverageBuyPrice ;
            AverageSellPrice = oldPos.AverageSellPrice ;
            CurrentValue = oldPos.CurrentValue ;
            GainDayAmount = oldPos.GainDayAmount ;
            GainDayPercentage = oldPos.GainDayPercentage ;
            GainTTLAmount = oldPos.GainTTLAmount ;
            GainTTLPercentage = oldPos.GainTTLPercentage ;
            HoldingDate = newDate ;
            LatestPrice = oldPos.LatestPrice ;
            PortfolioID = oldPos.PortfolioID ;
            PositionName = oldPos.PositionName ;
            PositionType = oldPos.PositionType ;
            PreviousValue = oldPos.PreviousValue ;
            PriceDate = oldPos.PriceDate ;
            // The quantities are written straight to their fields. The property setters do nothing
            // more, so this gives the same result as going through BuyQuantity and SellQuantity.
            buyQuantity = oldPos.BuyQuantity ;
            sellQuantity = oldPos.SellQuantity ;
            SectorCode = oldPos.SectorCode ;
            SectorName = oldPos.SectorName ;
            BuyValue = oldPos.BuyValue ;
            SellValue = oldPos.SellValue ;
            Symbol = oldPos.Symbol ;
        }

        /// <summary>
        /// Compares the other holding's date against this one, the reverse of the usual order, so a
        /// sort puts a later HoldingDate before an earlier one. A non-PortfolioPosition argument
        /// throws InvalidCastException, and null throws NullReferenceException on reading
        /// HoldingDate.
        /// </summary>
        public int CompareTo(object obj)
        {
            return ((PortfolioPosition)obj).HoldingDate.CompareTo(HoldingDate);
        }
    }
}

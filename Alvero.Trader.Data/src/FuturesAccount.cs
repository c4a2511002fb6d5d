/*
 * Holds one account's balances, profit and costs, and computes net profit, available cash and
 * total cash from those stored values each time they are read. Only the balance, profit, cost and
 * margin figures feed these totals. Two instances are equal when their account identifiers match.
 */
using System;

namespace Alvero.Trader.Data
{
    public class FuturesAccount : IEquatable<FuturesAccount>
    {
        /// <summary>
        /// The exchange is kept as a byte and cast to and from the Exchange enum by the property,
        /// so only enum values that fit in a byte survive the round trip.
        /// </summary>
        private byte exchange;
        private string name;
        private string account;
        private double openMarginBalance;
        private double openCashBalance;
        private double grossProfitLoss;
        private double cfdInterest;
        private double tradingCosts;
        private double currentMargin;
        private string broker;
        private bool marginProfitRecalculated;
        private double brokeragePoints;

        public Exchange Exchange
        {
            get { return (Exchange)exchange; }
            set { exchange = (byte)value; }
        }

        public string Name { get { return name; } set { name = value; } }
        public string Account { get { return account; } set { account = value; } }
        public double OpenMarginBalance { get { return openMarginBalance; } set { openMarginBalance = value; } }
        public double OpenCashBalance { get { return openCashBalance; } set { openCashBalance = value; } }
        public double OpenTotal { get { return openCashBalance + openMarginBalance; } }
        public double GrossProfitLoss { get { return grossProfitLoss; } set { grossProfitLoss = value; } }
        /// <summary>
        /// Cost of owning a CFD for Long, or generation of profit for short trades
        /// </summary>
        public double CFDInterest { get { return cfdInterest; } set { cfdInterest = value; } }
        public double TradingCosts { get { return tradingCosts; } set { tradingCosts = value; } }
        /// <summary>
        /// Trading costs and CFD interest are both subtracted, so a negative interest value (a
        /// short trade earning interest) raises the result; for example gross 500, costs 20,
        /// interest 30 gives 450.
        /// </summary>
        public double NettProfitLoss { get { return grossProfitLoss-tradingCosts-cfdInterest; } }
        public double CurrentMargin { get { return currentMargin; } set { currentMargin = value; } }
        /// <summary>
        /// Adds both opening balances, removes the margin currently tied up and adds net profit;
        /// with margin balance 1000, cash 500, current margin 300 and net 450 this gives 1650.
        /// </summary>
        public Double AvailableCash { get { return openMarginBalance + openCashBalance - currentMargin + NettProfitLoss; } }
        /// <summary>
        /// Current margin cancels out against its subtraction in AvailableCash, so this always
        /// equals OpenTotal plus NettProfitLoss; continuing the example, 300 + 1650 = 1950.
        /// </summary>
        public Double TotalCash { get { return currentMargin + AvailableCash; } }
        public string Broker { get { return broker; } set { broker = value; } }
        public bool MarginProfitRecalculated { get { return marginProfitRecalculated; } set { marginProfitRecalculated = value; } }
        public double BrokeragePoints { 
            get { return brokeragePoints; } 
            set { brokeragePoints = value; } 
        }
        private bool isCFD = false;


        public bool IsCFD { 
            get { return isCFD; } 
            set { isCFD = value; } }


        #region IEquatable<FuturesAccount> Members

        /// <summary>
        /// Compares only the Account string, ignoring every other field; a null argument gives
        /// false.
        /// </summary>
        public bool Equals(FuturesAccount other)
        {
            return other != null && Account == other.Account;
        }

        #endregion
    }
}

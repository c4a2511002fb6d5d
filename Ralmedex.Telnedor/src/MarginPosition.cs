/*
 * Holds one margin position for a contract: member and principle names, open, bought, sold and
 * closing quantities, open and current prices, profit or loss, costs and a new-position flag.
 * Every value is stored as assigned; nothing here computes ProfitLoss from the prices or ClosePos
 * from the quantities. CompareTo orders by the inherited Contract string and casts its argument,
 * so a non-MarginPosition argument throws InvalidCastException.
 */
using System;

namespace Ralmedex.Telnedor
{
    [Serializable()]
    public class MarginPosition : ContractBase, IComparable
    {

        private string _Member;
        private string _Principle;
        private int _OpenPos;
        private int _Bought;
        private int _Sold;
        private int _ClosePos;
        private double _OpenPrice;
        private double _CurrentPrice;
        private double _ProfitLoss;
        private double _Costs;
        /// <summary>
        /// A plain flag with no logic here; it starts false and changes only when set through the
        /// property.
        /// </summary>
        private bool _IsNewPosition;

        public MarginPosition()
        {

        }

        public bool IsNewPosition
        {
            get { return _IsNewPosition; }
            set { _IsNewPosition = value; }
        }
        public string Member
        {
            get { return _Member; }
            set { _Member = value; }
        }
        public string Principle
        {
            get { return _Principle; }
            set { _Principle = value; }
        }
        public int OpenPos
        {
            get { return _OpenPos; }
            set { _OpenPos = value; }
        }
        public int Bought
        {
            get { return _Bought; }
            set { _Bought = value; }
        }
        public int Sold
        {
            get { return _Sold; }
            set { _Sold = value; }
        }
        public int ClosePos
        {
            get { return _ClosePos; }
            set { _ClosePos = value; }
        }
        public double OpenPrice
        {
            get { return _OpenPrice; }
            set { _OpenPrice = value; }
        }
        public double Costs
        {
            get { return _Costs; }
            set { _Costs = value; }
        }
        public double CurrentPrice
        {
            get { return _CurrentPrice; }
            set { _CurrentPrice = value; }
        }
        public double ProfitLoss
        {
            get { return _ProfitLoss; }
            set { _ProfitLoss = value; }
        }


        /// <summary>
        /// A null Contract on this instance throws NullReferenceException, and equal contracts
        /// compare as 0 whatever their prices.
        /// </summary>
        public int CompareTo(object obj)
        {
            MarginPosition c = (MarginPosition)obj;
            return (Contract.CompareTo(c.Contract));
        }

        public bool IsComplete
        {
            get
            {
                return true;
            }
        }
    }
}

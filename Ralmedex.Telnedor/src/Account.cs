using System;
using Bamboo.Prevalence.Collections;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Ralmedex.Telnedor
{
    /// <summary>
    /// An account is serializable as a whole. The scratch order list is excluded from
    /// serialization, so every reader of _TempOrders must allow for it being null.
    /// </summary>
    [Serializable()]
    public class Account : IComparable
    {

        #region "Member varaibles"

        string _UserName;
        string _SYVIRIXCode;
        float _CommsPoints;
        int _FutureLimit;
        int _OptionLimit;
        int _SpreadLimit;
        int _DeltaLimit;
        bool _ATSDirect;
        float _MarginPercentage;
        bool _UseMarginCalc;
        string _PELNETIXAccountNumber;
        string _Address;
        int _CurrentMargin;
        double _ProfitLoss;
        double _Costs;
        double _NetProfitLoss;
        double _CurrentCash;
        double _CurrentTotal;
        Balance _LatestBalance;

        Deals _TodaysDeals;
        Orders _TodaysActiveOrders;
        Orders _TodaysSuspendedOrders;
        Orders _TodaysCompletedOrders;
        StoplossOrders _TodaysStoplossOrders;

        Positions _TodaysPositions;
        Positions _YesterdaysPositions;
        MarginPositions _MarginPositions;
        /// <summary>
        /// Not serialized, so after deserialization this is null even though the constructor
        /// creates it. The margin checks test for null before using it.
        /// </summary>
        [NonSerialized()]
        private Orders _TempOrders;

        #endregion

        #region "Costructors & ToString"
        /// <summary>
        /// _MarginPositions and _LatestBalance are left unset. The margin positions are built by
        /// GetMarginPositions on each calculation, and LatestBalance creates a zero balance the
        /// first time it is read.
        /// </summary>
        public Account()
        {
            _TodaysDeals = new Deals();
            _TodaysActiveOrders = new Orders();
            _TodaysSuspendedOrders = new Orders();
            _TodaysCompletedOrders = new Orders();
            _TodaysStoplossOrders = new StoplossOrders();

            _TodaysPositions = new Positions();
            _YesterdaysPositions = new Positions();
            _TempOrders = new Orders();

        }

        public override string ToString()
        {
            return _SYVIRIXCode;
        }

        /// <summary>
        /// Runs the same what-if as IsMarginEnoughForThisOrder but returns a readable before/after
        /// report instead of a bool. Its second test is a different rule: the margin after the
        /// order, divided by the total after the order, must not exceed MarginPercentage/100. For
        /// example, margin 30000 on a total of 200000 gives 0.15, which passes at 20 percent. This
        /// method leaves _CurrentMargin, _CurrentCash and the other figures holding the with-order
        /// values.
        /// </summary>
        public string IsMarginEnoughString(PlaceOrder pord, Contracts pContracts)
        {
            string MarginIsEnough = "";

            // Find underlying contract in Contracts list
            if (pord.Underlying == null)
            {
                var x3 = pContracts[pord.UnderlyingName];
                if (x3 != null)
                {
                    pord.Underlying = x3;
                }
            }

            // The second underlying is looked up only when a name is given. Spread-style orders
            // need both legs resolved before margin positions are built.
            if (Operators.CompareString(pord.SecondUnderlyingName, "", false) != 0)
            {
                var x4 = pContracts[pord.SecondUnderlyingName];
                if (x4 != null)
                {
                    pord.SecondUnderlying = x4;
                }
            }

            bool swop = false;
            // A contract ending in "N" is tested and margined as the matching "Q" contract, but
            // only when that "Q" contract exists in pContracts. Otherwise the order keeps its own
            // name.
            if (pord.Contract.EndsWith("N"))
            {
                string newfuture = (pord.Contract.Remove(pord.Contract.Length - 1, 1) + "Q");
                if (pContracts.Contains(newfuture))
                {
                    swop = true;
                }
            }

            // Test to see whether this new order will increase or decrease the margin
            string ordTestContract = pord.Contract;
            if ((swop))
            {
                ordTestContract = (ordTestContract.Remove(ordTestContract.Length - 1, 1) + "Q");
            }

            // The position check uses the swapped name, so it finds the same position that the
            // margin calculation will see.
            bool IncreasePos = WillThisOrderIncreasePosition(ordTestContract, Conversions.ToString(pord.BS));

            // If this new order increases margin, then add it to the list temporarily, otherwise it decreases margin and doesnt need to be added.
            Order TempOrder;
            // An order that adds to a position is margined against a scratch list holding only the
            // active orders on the same side plus this one. An order that reduces a position is
            // margined against all active orders instead.
            if (IncreasePos)
            {
                // Add this order to the _TempOrders list
                if (this._TempOrders == null)
                {
                    this._TempOrders = new Orders();
                }
                else
                {
                    this._TempOrders.Clear();
                }

                foreach (Order TempOrder_loopVariable in this._TodaysActiveOrders)
                {
                    TempOrder = TempOrder_loopVariable;
                    if (TempOrder.BuySell == pord.BS)
                    {
                        this._TempOrders.Add(TempOrder);
                    }
                }
            }

            // Calculate the margin and p/l including the temporary order
            double CurrentTotalWithoutOrders;
            if (IncreasePos)
            {
                // This first pass gives the baseline figures without the new order. The report
                // prints them as the "Before" values.
                CurrentTotalWithoutOrders = CalcProfitLossAndMargin(true, true, pContracts, true);
            }
            else
            {
                CurrentTotalWithoutOrders = CalcProfitLossAndMargin(true, false, pContracts, true);
            }

            double CurrentTotalWithoutOrdersD = CurrentTotalWithoutOrders;
            double CurrentMarginWithoutOrders = _CurrentMargin;
            int CurrentMarginWithoutOrdersInt = _CurrentMargin;

            // Add this order as an order the account can have
            MarginIsEnough = "Before Order:\r\n";
            MarginIsEnough = MarginIsEnough + "Profit Loss " + _NetProfitLoss + "\r\n";
            MarginIsEnough = MarginIsEnough + "Current Margin " + _CurrentMargin + "\r\n";
            MarginIsEnough = MarginIsEnough + "Current Cash " + _CurrentCash + "\r\n";
            MarginIsEnough = MarginIsEnough + "Current Total " + _CurrentTotal + "\r\n\r\n";

            MarginIsEnough = MarginIsEnough + "currenttotalwithoutorders " + CurrentTotalWithoutOrdersD + "\r\n";
            MarginIsEnough = MarginIsEnough + "currentmarginwithoutorders " + CurrentMarginWithoutOrders + "\r\n";

            // Add this order as it would be after it was placed
            Order TempOrder1 = new Order();

            // Add this order
            Order tmpOrd = TempOrder1;
            // Seq 0 is the key used to remove this temporary order from TodaysActiveOrders again.
            // The removal is by Seq, not by reference.
            tmpOrd.Seq = 0;
            tmpOrd.ReferenceCode = pord.ReferenceCode;
            tmpOrd.BuySell = pord.BS;
            if (swop)
            {
                tmpOrd.Contract = pord.Contract.Remove(pord.Contract.Length - 1, 1) + "Q";
                tmpOrd.SYVIRIXName = pord.SYVIRIXName.Remove(pord.SYVIRIXName.Length - 1, 1) + "Q";
            }
            else
            {
                tmpOrd.Contract = pord.Contract;
                tmpOrd.SYVIRIXName = pord.SYVIRIXName;
            }

            tmpOrd.Group = pord.Group;

            // Without a resolved underlying, Price and OrderPrice keep their defaults. The margin
            // position for this order then falls back to that price.
            if (pord.Underlying != null)
            {
                // The order is valued at the underlying's last traded price, not at any price
                // carried on pord.
                tmpOrd.Price = pord.Underlying.Depth.Last;
                tmpOrd.OrderPrice = pord.Underlying.Depth.Last;
            }

            tmpOrd.Qty = pord.Qty;
            tmpOrd.PutCall = pord.PutCall;
            tmpOrd.Principle = pord.SYVIRIXCode;
            tmpOrd.SettlementDate = pord.SettlementDate;
            tmpOrd.Strike = pord.Strike;

            tmpOrd.Underlying = pord.Underlying;
            tmpOrd.UnderlyingName = pord.UnderlyingName;

            if (pord.SecondUnderlying != null)
            {
                tmpOrd.SecondUnderlying = pord.SecondUnderlying;
                tmpOrd.SecondUnderlyingName = pord.SecondUnderlyingName;
            }
            tmpOrd = null;

            // If this new order increases margin, then add it to the list temporarily
            double CurrentTotalWithOrders;
            // The temporary order must be taken out again after the calculation. Otherwise it
            // would stay in the margin list or in the active orders.
            if (IncreasePos)
            {
                _TempOrders.Add(TempOrder1);

                // Calculate the margin and p/l including order
                CurrentTotalWithOrders = CalcProfitLossAndMargin(true, true, pContracts, true);

                _TempOrders.Clear();
            }
            else
            {
                TodaysActiveOrders.Add(TempOrder1);

                // Calculate the margin and p/l including order
                CurrentTotalWithOrders = CalcProfitLossAndMargin(true, false, pContracts, true);

                TodaysActiveOrders.Remove(TempOrder1.Seq);
            }

            int CurrentMarginWithOrders = _CurrentMargin;
            double TwPosCash = OpenCashBalance;
            double TwPosMargin = OpenMarginBalance;

            // Add this order as it would be after it was placed
            MarginIsEnough = MarginIsEnough + "After Order:\r\n";
            MarginIsEnough = MarginIsEnough + "Profit Loss " + _NetProfitLoss + "\r\n";
            MarginIsEnough = MarginIsEnough + "After Margin " + CurrentMarginWithOrders + "\r\n";
            MarginIsEnough = MarginIsEnough + "After Cash " + _CurrentCash + "\r\n";
            MarginIsEnough = MarginIsEnough + "After Total " + CurrentTotalWithOrders + "\r\n";
            MarginIsEnough = MarginIsEnough + "Margin Percentage " + _MarginPercentage + "\r\n";
            // Dividing an int by a double gives a fractional ratio here. If CurrentTotalWithOrders
            // is 0, the result is infinity or NaN.
            MarginIsEnough = MarginIsEnough + "After Margin / After Cash " + Math.Abs(CurrentMarginWithOrders / CurrentTotalWithOrders) + "\r\n";
            MarginIsEnough = MarginIsEnough + "Margin Percentage / 100 " + (_MarginPercentage / (float)100) + "\r\n";

            // Return the result
            if ((CurrentMarginWithOrders <= CurrentMarginWithoutOrdersInt))
            {
                MarginIsEnough += " Sufficient Margin : Yes";
            }
            else if (Math.Abs(CurrentMarginWithOrders / CurrentTotalWithOrders) <= (_MarginPercentage / (float)100))
            {
                MarginIsEnough += " Sufficient Margin : Yes";
            }
            else
            {
                MarginIsEnough += " Sufficient Margin : No";
            }

            return MarginIsEnough;

        }

        /// <summary>
        /// Decides whether a new order may be placed. The margin is computed without the order and
        /// then with it. The order passes if the margin does not rise, or if the rise is no more
        /// than MarginPercentage percent of the cash before the order. For example, at 20 percent
        /// with 100000 cash, a rise from 50000 to 65000 (15000) passes, but a rise to 75000 (25000)
        /// does not. This method overwrites the account's running P/L, margin and cash figures.
        /// </summary>
        public bool IsMarginEnoughForThisOrder(PlaceOrder pord, Contracts pContracts)
        {
            bool MarginIsEnough;

            // Find underlying contract in Contracts list
            if (pord.Underlying == null)
            {
                var x3 = pContracts[pord.UnderlyingName];
                if (x3 != null)
                {
                    pord.Underlying = x3;
                }
            }

            if (Operators.CompareString(pord.SecondUnderlyingName, "", false) != 0)
            {
                var x4 = pContracts[pord.SecondUnderlyingName];
                if (x4 != null)
                {
                    pord.SecondUnderlying = x4;
                }
            }

            // Same "N" to "Q" swap as in IsMarginEnoughString. The margin test and the position
            // test must use the same contract name.
            bool swop = false;
            if (pord.Contract.EndsWith("N"))
            {
                string newfuture = (pord.Contract.Remove(pord.Contract.Length - 1, 1) + "Q");
                if (pContracts.Contains(newfuture))
                {
                    swop = true;
                }
            }
            string ordTestContract = pord.Contract;
            if ((swop))
            {
                ordTestContract = (ordTestContract.Remove(ordTestContract.Length - 1, 1) + "Q");
            }

            // Test to see whether this new order will increase or decrease the margin
            bool IncreasePos = WillThisOrderIncreasePosition(ordTestContract, Conversions.ToString(pord.BS));

            // If this new order increases margin, then add it to the list temporarily, otherwise it decreases margin and doesnt need to be added.
            if (IncreasePos)
            {
                // Add this order to the _TempOrders list
                if (this._TempOrders == null)
                {
                    this._TempOrders = new Orders();
                }
                else
                {
                    this._TempOrders.Clear();
                }

                // Only active orders on the same side as the new order go into the scratch list.
                // Orders on the opposite side cannot offset the increase in this check.
                foreach (Order TempOrder in this._TodaysActiveOrders)
                {
                    if (TempOrder.BuySell == pord.BS)
                    {
                        this._TempOrders.Add(TempOrder);
                    }
                }

                // Calculate the margin and p/l including the temporary order
                CalcProfitLossAndMargin(true, true, pContracts, true);
            }
            else
            {
                // Calculate the margin and p/l including the temporary order
                CalcProfitLossAndMargin(true, false, pContracts, true);
            }

            // The baseline is read straight after the first calculation. The second calculation
            // overwrites these fields.
            int CurrentMarginWithoutOrders = _CurrentMargin;
            double CurrentCashWithoutOrders = _CurrentCash;

            // Add this order as it would be after it was placed
            Order newOrder = new Order();
            Order tmpO = newOrder;
            tmpO.Seq = 0;
            tmpO.ReferenceCode = pord.ReferenceCode;
            tmpO.BuySell = pord.BS;
            if (swop)
            {
                tmpO.Contract = (pord.Contract.Remove(pord.Contract.Length - 1, 1) + "Q");
                tmpO.SYVIRIXName = (pord.SYVIRIXName.Remove(pord.SYVIRIXName.Length - 1, 1) + "Q");
            }
            else
            {
                tmpO.Contract = pord.Contract;
                tmpO.SYVIRIXName = pord.SYVIRIXName;
            }

            tmpO.Group = pord.Group;
            if (pord.Underlying != null)
            {
                tmpO.Price = pord.Underlying.Depth.Last;
                tmpO.OrderPrice = pord.Underlying.Depth.Last;
            }

            tmpO.Qty = pord.Qty;
            tmpO.PutCall = pord.PutCall;
            tmpO.Principle = pord.SYVIRIXCode;
            tmpO.SettlementDate = pord.SettlementDate;
            tmpO.Strike = pord.Strike;

            tmpO.Underlying = pord.Underlying;
            tmpO.UnderlyingName = pord.UnderlyingName;

            if (pord.SecondUnderlying != null)
            {
                tmpO.SecondUnderlying = pord.SecondUnderlying;
                tmpO.SecondUnderlyingName = pord.SecondUnderlyingName;
            }

            tmpO = null;

            // If this new order increases margin, then add it to the list temporarily
            if (IncreasePos)
            {
                _TempOrders.Add(newOrder);

                // Calculate the margin and p/l including the temporary order
                CalcProfitLossAndMargin(true, true, pContracts, true);

                // Clear the _TempOrders list
                _TempOrders.Clear();

            }
            else
            {

                // Reducing orders are briefly added to the real active-order list. Any other
                // reader of TodaysActiveOrders during this window would see the temporary order.
                TodaysActiveOrders.Add(newOrder);

                // Calculate the margin and p/l including the temporary order
                CalcProfitLossAndMargin(true, false, pContracts, true);

                // Remove this order from the _TodaysActiveOrders list
                TodaysActiveOrders.Remove(newOrder.Seq);
            }

            int CurrentMarginWithOrders = _CurrentMargin;
            double CurrentCashWithOrders = _CurrentCash;

            // Return the result
            if ((CurrentMarginWithOrders <= CurrentMarginWithoutOrders))
            {
                MarginIsEnough = true;
            }
            else
            {

                // The allowance is a share of the cash before the order, not of the total. For
                // example, 25 percent of 80000 gives 20000.
                double PerMargin = ((_MarginPercentage / (float)100) * CurrentCashWithoutOrders);
                // Converts the margin increase to a whole number. Both margins are already ints,
                // so the value is exact.
                double DiffMargin = Conversions.ToInteger(Operators.SubtractObject(CurrentMarginWithOrders, CurrentMarginWithoutOrders));

                if (PerMargin >= DiffMargin)
                {
                    MarginIsEnough = true;
                }
                else
                {
                    MarginIsEnough = false;
                }

            }

            return MarginIsEnough;

        }

        /// <summary>
        /// Checks an edit to an active order, found by ReferenceCode. An unknown reference fails.
        /// An edit that keeps the quantity passes without any recalculation, even if the price
        /// changes. Otherwise the live order is changed in place, margined, and then restored.
        /// </summary>
        public bool IsMarginEnoughForThisEditOrder(EditOrder peditorder, Contracts pContracts)
        {
            bool MarginIsEnough;

            // Calculate the margin and p/l including the temporary order
            CalcProfitLossAndMargin(true, false, pContracts, true);

            // Save the current margin and cash
            int CurrentMarginWithoutOrders = _CurrentMargin;
            // For edits the allowance base is cash plus the gross P/L from the calculation just
            // done. This differs from the plain cash used for new orders.
            double CurrentCashWithoutOrders = _CurrentCash + _ProfitLoss;

            Order corder = null;
            foreach (Order order in _TodaysActiveOrders)
            {
                // The first active order with a matching ReferenceCode is used. Any later
                // duplicates are ignored.
                if (Operators.CompareString(order.ReferenceCode, peditorder.ReferenceCode, false) == 0)
                {
                    corder = order;
                    break;
                }
            }

            if (corder == null)
            {
                MarginIsEnough = false;
            }
            else if (corder.Qty == peditorder.Qty)
            {
                MarginIsEnough = true;
            }
            else
            {
                // Save the price and qty
                double tOldPrice = corder.Price;
                int tOldQty = corder.Qty;

                // Change the price and qty
                corder.Price = peditorder.Price;
                corder.Qty = peditorder.Qty;

                // Calculate the margin and p/l with the changed order
                CalcProfitLossAndMargin(true, false, pContracts, true);

                // Revert the price and qty
                corder.Price = tOldPrice;
                corder.Qty = tOldQty;

                // These values come from the calculation with the edited order. The revert above
                // does not recompute them.
                int CurrentMarginWithOrders = _CurrentMargin;
                double CurrentCashWithOrders = _CurrentCash;
                double PneL = _ProfitLoss;

                // Return the result
                if ((CurrentMarginWithOrders <= CurrentMarginWithoutOrders))
                {
                    MarginIsEnough = true;
                }
                else
                {

                    double PerMargin = ((_MarginPercentage / (float)100) * CurrentCashWithoutOrders);
                    double DiffMargin = Conversions.ToInteger(Operators.SubtractObject(CurrentMarginWithOrders, CurrentMarginWithoutOrders));

                    if (PerMargin >= DiffMargin)
                    {
                        MarginIsEnough = true;
                    }
                    else
                    {
                        MarginIsEnough = false;
                    }

                }

            }


            return MarginIsEnough;
        }

        /// <summary>
        /// Tells whether a buy ("B") or sell ("S") adds to today's position in the contract. A long
        /// position grows only with a buy, a short position only with a sell. A flat position or an
        /// unknown contract counts as an increase. Only the first position with a matching contract
        /// name decides.
        /// </summary>
        bool WillThisOrderIncreasePosition(string Contract, string BS)
        {
            foreach (Position pos in _TodaysPositions)
            {
                if (Operators.CompareString(pos.Contract, Contract, false) == 0)
                {
                    if (pos.ClosePos > 0)
                    {
                        if (Operators.CompareString(BS, "B", false) == 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (pos.ClosePos < 0)
                    {
                        if (Operators.CompareString(BS, "S", false) == 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (pos.ClosePos == 0)
                    {
                        return true;
                    }
                }
            }
            return true;

        }

        /// <summary>
        /// Earlier version of the new-order check. It always adds the order to the active orders,
        /// and it compares the ratio of margin with the order to the total without the order
        /// against MarginPercentage/100. It reads pord.Underlying.Depth without checking it, so the
        /// underlying must resolve.
        /// </summary>
        public bool IsMarginEnoughForThisOrderOld(PlaceOrder pord, Contracts pContracts)
        {

            // Find underlying contract in Contracts list
            if (pord.Underlying == null)
            {
                var x3 = pContracts[pord.UnderlyingName];
                if (x3 != null)
                {
                    pord.Underlying = x3;
                }
            }

            if (Operators.CompareString(pord.SecondUnderlyingName, "", false) != 0)
            {
                var x4 = pContracts[pord.SecondUnderlyingName];
                if (x4 != null)
                {
                    pord.SecondUnderlying = x4;
                }
            }

            // Calculate the current margin and P/L
            double CurrentTotalWithoutOrders = CalcProfitLossAndMargin(true, false, pContracts, true);

            int CurrentMarginWithoutOrders = _CurrentMargin;

            // Add this order as it would be after it was placed
            Order TempOrder = new Order();

            Order tmpOrd = TempOrder;

            // Add this order
            tmpOrd.Seq = 0;
            tmpOrd.ReferenceCode = pord.ReferenceCode;
            tmpOrd.BuySell = pord.BS;
            tmpOrd.Contract = pord.Contract;

            tmpOrd.Group = pord.Group;
            tmpOrd.Price = pord.Underlying.Depth.Last;
            tmpOrd.OrderPrice = pord.Underlying.Depth.Last;
            tmpOrd.Qty = pord.Qty;
            tmpOrd.PutCall = pord.PutCall;
            tmpOrd.Principle = pord.SYVIRIXCode;
            tmpOrd.SYVIRIXName = pord.SYVIRIXName;
            tmpOrd.SettlementDate = pord.SettlementDate;
            tmpOrd.Strike = pord.Strike;

            tmpOrd.Underlying = pord.Underlying;
            tmpOrd.UnderlyingName = pord.UnderlyingName;

            if (pord.SecondUnderlying != null)
            {
                tmpOrd.SecondUnderlying = pord.SecondUnderlying;
                tmpOrd.SecondUnderlyingName = pord.SecondUnderlyingName;
            }

            tmpOrd = null;

            // The order is removed again by Seq 0 straight after the calculation below.
            TodaysActiveOrders.Add(TempOrder);

            // Calculate the current margin and P/L
            CalcProfitLossAndMargin(true, false, pContracts, true);

            int CurrentMarginWithOrders = _CurrentMargin;

            // Remove this order
            TodaysActiveOrders.Remove(TempOrder.Seq);

            // Return the result
            return (CurrentMarginWithOrders <= CurrentMarginWithoutOrders) || (Math.Abs(CurrentMarginWithOrders / CurrentTotalWithoutOrders) <= _MarginPercentage / (float)100);

        }

        #endregion

        #region "public functions" 
        /// <summary>
        /// Option premium from the Black model (BLK) scaled by the nominal and rounded to a whole
        /// amount. The model's expiry comes from the settlement date via TradingDay. For example, a
        /// model value of 12.345 points at a nominal of 10 gives 123.
        /// </summary>
        public double CalcOptionPrice(string futurename, DateTime pCalcDate, double pOptionVolatility, string pPutCall, double pFuturesPrice, double pStrike, DateTime pSettlementDate, int pNominal)
        {
            // The value of one index point in a particular contract is called the 'nominal'.
            // The nominal figure per contract is updated daily and a file containing the new nominal figures is sent to members.
            // The nominal value of a contract cannot be written onto the face of the contract as it changes so regularly.

            // Initialise objects
            TradingDay tday = new TradingDay();

            // Find option expiry date from settlement date
            DateTime optionexpirydt = tday.GetOptionExpiryDate(pSettlementDate, futurename);

            // Initialise margin calculator
            MarginCalculator mcalc = new MarginCalculator();

            return Math.Round(mcalc.BLK(pPutCall, pFuturesPrice, pStrike, pOptionVolatility, optionexpirydt, pCalcDate) * pNominal, 0);

        }

        /// <summary>
        /// Same as CalcOptionPrice, but priced as at the last trading day according to TradingDay
        /// for pCalcDate. pCalcDate itself is not used as the pricing date.
        /// </summary>
        public double CalcOptionPricePreviousTradingDay(string futurename, DateTime pCalcDate, double pOptionVolatility, string pPutCall, double pFuturesPrice, double pStrike, DateTime pSettlementDate, int pNominal)
        {

            // The value of one index point in a particular contract is called the 'nominal'.
            // The nominal figure per contract is updated daily and a file containing the new nominal figures is sent to members.
            // The nominal value of a contract cannot be written onto the face of the contract as it changes so regularly.

            // Initialise objects
            TradingDay tday = new TradingDay();

            DateTime datadate = tday.GetLastTradingDay(pCalcDate);

            DateTime optionexpirydt = tday.GetOptionExpiryDate(pSettlementDate, futurename);

            // Initialise margin calculator
            MarginCalculator mcalc = new MarginCalculator();

            return Math.Round(mcalc.BLK(pPutCall, pFuturesPrice, pStrike, pOptionVolatility, optionexpirydt, datadate) * pNominal, 0);

        }

        /// <summary>
        /// Rebuilds the margin positions and returns the margin only. It does not update
        /// _CurrentMargin, the P/L, cash or total.
        /// </summary>
        public double CalcMargin(bool IncludeActiveOrders, bool UseTempOrders, Contracts pContracts)
        {
            // Get todays margin positions
            _MarginPositions = GetMarginPositions(IncludeActiveOrders, UseTempOrders, pContracts);

            // Calculate the margin
            return CalcMarginCorrect();

        }

        /// <summary>
        /// Called with three arguments, C# picks this overload over the one with the optional
        /// parameter. That means costs are always included here.
        /// </summary>
        public double CalcProfitLossAndMargin(bool IncludeActiveOrders, bool UseTempOrders, Contracts pContracts)
        {

            _MarginPositions = GetMarginPositions(IncludeActiveOrders, UseTempOrders, pContracts);
            if (_MarginPositions != null)
            {
                _NetProfitLoss = CalcProfitLoss(pContracts);
                _CurrentMargin = CalcMarginCorrect();
            }
            // The margin is taken out of cash and added back into the total, so the total equals
            // the open cash plus the open margin balance plus net P/L. For example, cash 80000,
            // margin balance 20000, margin 30000 and P/L 5000 give cash 75000 and total 105000.
            _CurrentCash = OpenCashBalance + OpenMarginBalance - _CurrentMargin + _NetProfitLoss;
            _CurrentTotal = _CurrentCash + _CurrentMargin;

            return _CurrentTotal;
        }

        /// <summary>
        /// With pNoCosts true, today's commission is left out of net P/L. All the margin checks
        /// call it this way.
        /// </summary>
        public double CalcProfitLossAndMargin(bool IncludeActiveOrders, bool UseTempOrders, Contracts pContracts, bool pNoCosts = false)
        {
            _MarginPositions = GetMarginPositions(IncludeActiveOrders, UseTempOrders, pContracts);
            // If no positions are returned, the previous P/L and margin stay in place and only
            // cash and total are refreshed from them.
            if (_MarginPositions != null)
            {
                _NetProfitLoss = CalcProfitLoss(pContracts, pNoCosts);
                _CurrentMargin = CalcMarginCorrect();
            }
            _CurrentCash = OpenCashBalance + OpenMarginBalance - _CurrentMargin + _NetProfitLoss;
            _CurrentTotal = _CurrentCash + _CurrentMargin;

            return _CurrentTotal;
        }

        /// <summary>
        /// Projects the account one day ahead: no orders, margin dated tomorrow, and option P/L
        /// priced for tomorrow with costs included.
        /// </summary>
        public double CalcProfitLossAndMarginTomorrow(Contracts pContracts)
        {

            _MarginPositions = GetMarginPositions(false, false, pContracts);
            if (_MarginPositions != null)
            {
                _NetProfitLoss = CalcProfitLossTomorrow(pContracts);
                _CurrentMargin = CalcMarginCorrectTomorrow();
            }
            _CurrentCash = OpenCashBalance + OpenMarginBalance - _CurrentMargin + _NetProfitLoss;
            _CurrentTotal = _CurrentCash + _CurrentMargin;

            return _CurrentTotal;

        }

        #endregion

        #region "Private functions" 

        /// <summary>
        /// Returns net P/L (gross P/L minus commission) and sets _ProfitLoss and _Costs. It also
        /// overwrites OpenPrice and CurrentPrice on option margin positions with option values.
        /// That is only harmless because GetMarginPositions rebuilds the list before each call.
        /// </summary>
        double CalcProfitLoss(Contracts pContracts, bool pNoCosts = false)
        {
            // Initialise margin calculator
            MarginCalculator marcalc = new MarginCalculator();

            // Initialise to zero
            _Costs = 0;
            _ProfitLoss = 0;

            // Calculate the costs of the deals for today

            // It does not matter for what date this function is called as the nominal will 'always' be the value of yesterday. Because Deals take place inbetween refreshes of the Nominal value.
            // We therefore always use the current nominal for deals that took place today.
            if (_TodaysDeals != null)
            {
                // Commission is quantity times nominal times CommsPoints for each deal. For
                // example, 10 contracts at a nominal of 10 and 0.5 points cost 50. Deals whose
                // underlying cannot be resolved carry no cost.
                foreach (Deal todaydeal in _TodaysDeals)
                {
                    if (todaydeal.Underlying == null)
                    {
                        var xtodaydeal = pContracts[todaydeal.UnderlyingName];
                        if (xtodaydeal != null)
                        {
                            // The resolved underlying is stored on the deal itself, so later
                            // passes skip the lookup.
                            todaydeal.Underlying = xtodaydeal;
                        }

                    }

                    if (todaydeal.Underlying != null && !pNoCosts)
                    {
                        _Costs = _Costs + (todaydeal.Qty * todaydeal.Underlying.Nominal) * CommsPoints;
                    }
                }
            }

            // Calculate the p/l and the costs for all outstanding positions

            // It does not matter for what date this function is called as the nominal will 'always' be the value of yesterday. Because Deals take place inbetween refreshes of the Nominal value.
            // We therefore always use yesterdays nominal for outstanding positions
            double volatilityOpenPos = 0;
            // Positions without an underlying add nothing to P/L.
            foreach (MarginPosition onemarginpos in _MarginPositions)
            {

                if (onemarginpos.Underlying != null)
                {

                    // Calculate p/l
                    try
                    {
                        if (onemarginpos.IsOption)
                        {

                            double currentForwardOptionPriceOpenPos, currentVolatility, currentForwardOptionPrice;
                            // Calculate the Open Settle Price for an option at the current date
                            // If a position was opened today, then we use the price it was opened/traded at. This way the P/L starts from 0
                            if (onemarginpos.IsNewPosition)
                            {
                                currentForwardOptionPriceOpenPos = onemarginpos.OpenPrice;
                            }
                            else
                            {
                                // We will use yesterday's open settle for today's open price.
                                // Yesterday's open settle = Monday's close settle.
                                // This was calculated using Monday's volatility, so we need to use Monday's volatility to calculate today's price.
                                volatilityOpenPos = onemarginpos.Underlying.MarkToMarket.Volatility;
                                TradingDay tday = new TradingDay();

                                // The data date is always the last trading day.
                                DateTime datadate = tday.GetLastTradingDay(DateTime.Today);

                                currentForwardOptionPriceOpenPos = marcalc.CalcOptionPrice(datadate, volatilityOpenPos, onemarginpos.PutCall, onemarginpos.OpenPrice, onemarginpos.Strike, onemarginpos.SettlementDate, Convert.ToInt32(Math.Round(onemarginpos.Underlying.Nominal)));
                            }

                            // Calculate the current price
                            currentVolatility = Math.Floor(onemarginpos.Underlying.Depth.Volatility);

                            // If volatility is 0, then the volatility hasn't been pulled yet
                            if (currentVolatility != 0)
                            {
                                volatilityOpenPos = currentVolatility;
                            }

                            // No nominal factor is applied below, because the nominal is already
                            // passed into the option pricing here.
                            currentForwardOptionPrice = marcalc.CalcOptionPrice(DateTime.Today, volatilityOpenPos, onemarginpos.PutCall, onemarginpos.CurrentPrice, onemarginpos.Strike, onemarginpos.SettlementDate, Convert.ToInt32(Math.Round(onemarginpos.Underlying.Nominal)));

                            // If either option value is 0, the position adds nothing to P/L. Its
                            // ProfitLoss is left at whatever it was before.
                            if (!(currentForwardOptionPrice == 0) && !(currentForwardOptionPriceOpenPos == 0))
                            {
                                // Profit against current forward price
                                onemarginpos.ProfitLoss = Convert.ToDouble(((currentForwardOptionPrice - currentForwardOptionPriceOpenPos) * onemarginpos.ClosePos).ToString("#.0"));
                                this._ProfitLoss = this._ProfitLoss + Convert.ToDouble(onemarginpos.ProfitLoss.ToString("#.0"));
                            }
                            else
                            {
                                this._ProfitLoss = this._ProfitLoss + 0;
                            }
                            onemarginpos.OpenPrice = Convert.ToDouble(currentForwardOptionPriceOpenPos.ToString("#.0"));
                            onemarginpos.CurrentPrice = Convert.ToDouble(currentForwardOptionPrice.ToString("#.0"));

                        }
                        else
                        {
                            // Futures P/L is (last - open) × net position × nominal. For example,
                            // (105 - 100) × 2 × 10 gives 100. A zero price anywhere means no P/L.
                            if (!(onemarginpos.Underlying.Depth.Last == 0) && !(onemarginpos.OpenPrice == 0) && !(onemarginpos.CurrentPrice == 0))
                            {
                                // Profit against current forward price
                                onemarginpos.ProfitLoss = Convert.ToDouble(((onemarginpos.Underlying.Depth.Last - onemarginpos.OpenPrice) * onemarginpos.ClosePos * onemarginpos.Underlying.Nominal).ToString("#.0"));
                                this._ProfitLoss = this._ProfitLoss + Convert.ToDouble(onemarginpos.ProfitLoss.ToString("#.0"));
                            }
                            else
                            {
                                this._ProfitLoss = this._ProfitLoss + 0;
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        Exception excephand = exception;
                        onemarginpos.ProfitLoss = 0;
                        onemarginpos.OpenPrice = 0;
                        onemarginpos.Costs = 0;
                        onemarginpos.CurrentPrice = 0;

                        this._Costs = this._Costs + 0;
                        this._ProfitLoss = this._ProfitLoss + 0;
                    }
                }
                else
                {
                    this._Costs = this._Costs + 0;
                    this._ProfitLoss = this._ProfitLoss + 0;
                }

            }

            // Subtract the costs from the P/L to get the NetP/L
            return _ProfitLoss - _Costs;
        }

        /// <summary>
        /// Like CalcProfitLoss, but the opening value is priced today with the stored volatility
        /// and the current value tomorrow with the floored live volatility. There is no
        /// zero-volatility fallback, and commission is always charged.
        /// </summary>
        double CalcProfitLossTomorrow(Contracts pContracts)
        {
            // Initialise margin calculator
            MarginCalculator marcalc = new MarginCalculator();

            // Initialise to zero
            _Costs = 0;
            _ProfitLoss = 0;

            // Calculate the costs of the deals for today

            // It does not matter for what date this function is called as the nominal will 'always' be the value of yesterday. Because Deals take place inbetween refreshes of the Nominal value.
            // We therefore always use the current nominal for deals that took place today.
            if (_TodaysDeals != null)
            {
                foreach (Deal todaydeal in _TodaysDeals)
                {
                    if (todaydeal.Underlying == null)
                    {
                        var xtodaydeal = pContracts[todaydeal.UnderlyingName];
                        if (xtodaydeal != null)
                        {
                            todaydeal.Underlying = xtodaydeal;
                        }
                    }

                    if (todaydeal.Underlying != null)
                    {
                        _Costs = _Costs + (todaydeal.Qty * todaydeal.Underlying.Nominal) * CommsPoints;
                    }
                }
            }

            // Calculate the p/l and the costs for all outstanding positions
            // It does not matter for what date this function is called as the nominal will 'always' be the value of yesterday. Because Deals take place inbetween refreshes of the Nominal value.
            // We therefore always use yesterdays nominal for outstanding positions
            foreach (MarginPosition onemarginpos in _MarginPositions)
            {

                if (onemarginpos.Underlying != null)
                {

                    // Calculate p/l
                    try
                    {
                        if (onemarginpos.IsOption)
                        {

                            double volatility, currentForwardOptionPriceOpenPos, currentForwardOptionPrice;
                            // Calculate the Open Settle Price for an option at the current date
                            // If a position was opened today, then we use the price it was opened/traded at. This way the P/L starts from 0
                            if (onemarginpos.IsNewPosition)
                            {
                                currentForwardOptionPriceOpenPos = onemarginpos.OpenPrice;
                            }
                            else
                            {
                                // We will use yesterday's open settle for today's open price.
                                // Yesterday's open settle = Monday's close settle.
                                // This was calculated using Monday's volatility, so we need to use Monday's volatility to calculate today's price.
                                volatility = onemarginpos.Underlying.MarkToMarket.Volatility;
                                DateTime datadate = DateTime.Today;

                                currentForwardOptionPriceOpenPos = marcalc.CalcOptionPrice(datadate, volatility, onemarginpos.PutCall, onemarginpos.OpenPrice, onemarginpos.Strike, onemarginpos.SettlementDate, Convert.ToInt32(Math.Round(onemarginpos.Underlying.Nominal)));
                            }

                            // Calculate the current prices
                            volatility = Math.Floor(onemarginpos.Underlying.Depth.Volatility);

                            currentForwardOptionPrice = marcalc.CalcOptionPrice(DateTime.Today.AddDays(1), volatility, onemarginpos.PutCall, onemarginpos.CurrentPrice, onemarginpos.Strike, onemarginpos.SettlementDate, Convert.ToInt32(Math.Round(onemarginpos.Underlying.Nominal)));

                            if (!(currentForwardOptionPrice == 0) && !(currentForwardOptionPriceOpenPos == 0))
                            {
                                // Profit against current forward price
                                onemarginpos.ProfitLoss = Convert.ToDouble(((currentForwardOptionPrice - currentForwardOptionPriceOpenPos) * onemarginpos.ClosePos).ToString("#.0"));
                                _ProfitLoss = _ProfitLoss + Convert.ToDouble(onemarginpos.ProfitLoss.ToString("#.0"));
                            }
                            else
                            {
                                _ProfitLoss = _ProfitLoss + 0;
                            }
                            onemarginpos.OpenPrice = Convert.ToDouble(currentForwardOptionPriceOpenPos.ToString("#.0"));
                            onemarginpos.CurrentPrice = Convert.ToDouble(currentForwardOptionPrice.ToString("#.0"));
                        }
                        else
                        {
                            if (!(onemarginpos.Underlying.Depth.Last == 0) && !(onemarginpos.OpenPrice == 0) && !(onemarginpos.CurrentPrice == 0))
                            {
                                // Profit against current forward price
                                onemarginpos.ProfitLoss = Convert.ToDouble(((onemarginpos.Underlying.Depth.Last - onemarginpos.OpenPrice) * onemarginpos.ClosePos * onemarginpos.Underlying.Nominal).ToString("#.0"));
                                _ProfitLoss = _ProfitLoss + Convert.ToDouble(onemarginpos.ProfitLoss.ToString("#.0"));
                            }
                            else
                            {
                                _ProfitLoss = _ProfitLoss + 0;
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        Exception excephand = exception;
                        onemarginpos.ProfitLoss = 0;
                        onemarginpos.OpenPrice = 0;
                        onemarginpos.Costs = 0;
                        onemarginpos.CurrentPrice = 0;
                        _Costs = _Costs + 0;
                        _ProfitLoss = _ProfitLoss + 0;
                    }
                }
                else
                {
                    _Costs = _Costs + 0;
                    _ProfitLoss = _ProfitLoss + 0;
                }

            }

            // Subtract the costs from the P/L to get the NetP/L
            return _ProfitLoss - _Costs;

        }

        /// <summary>
        /// Feeds every margin position to MarginCalculator and returns the margin for today. A
        /// position that fails to add (for example, one with no underlying) is skipped silently and
        /// carries no margin. If the whole calculation fails, it returns 0.
        /// </summary>
        int CalcMarginCorrect()
        {
            // Calculate the margin
            try
            {
                MarginCalculator mcalc = new MarginCalculator();
                foreach (MarginPosition onemarginpos in _MarginPositions)
                {
                    // Add all the items to the calculation
                    try
                    {
                        // The last price goes in rounded to two decimals, and the nominal and NE
                        // go in rounded to whole numbers.
                        mcalc.AddItem(onemarginpos.Contract, onemarginpos.Underlying.Depth.Volatility, onemarginpos.Underlying.VSR, Convert.ToInt32(Math.Round(onemarginpos.Underlying.Nominal)), onemarginpos.ClosePos,
                                       Convert.ToDouble(onemarginpos.Underlying.Depth.Last.ToString("#.#0")), onemarginpos.Underlying.IMR, onemarginpos.Underlying.SettlementDate, Convert.ToInt32(Math.Round(onemarginpos.Underlying.NE)), onemarginpos.Underlying.CSMR, onemarginpos.Underlying.SSMR);
                    }
                    catch (Exception exception)
                    {
                        System.Exception excephand = exception;
                        excephand.ToString();
                    }

                }
                return mcalc.Calculate(DateTime.Today, true);
            }
            catch (Exception exception)
            {
                System.Exception excephand = exception;
                return 0;
            }

        }

        /// <summary>
        /// Same as CalcMarginCorrect, but dated tomorrow and with the volatility rounded down to a
        /// whole number.
        /// </summary>
        int CalcMarginCorrectTomorrow()
        {
            // Calculate the margin
            try
            {

                MarginCalculator mcalc = new MarginCalculator();
                foreach (MarginPosition onemarginpos in _MarginPositions)
                {
                    // Add all the items to the calculation
                    try
                    {
                        mcalc.AddItem(onemarginpos.Contract, Math.Floor(onemarginpos.Underlying.Depth.Volatility), onemarginpos.Underlying.VSR, Convert.ToInt32(Math.Round(onemarginpos.Underlying.Nominal)), onemarginpos.ClosePos,
                                      Convert.ToDouble(onemarginpos.Underlying.Depth.Last.ToString("#.#0")), onemarginpos.Underlying.IMR, onemarginpos.Underlying.SettlementDate, Convert.ToInt32(Math.Round(onemarginpos.Underlying.NE)), onemarginpos.Underlying.CSMR, onemarginpos.Underlying.SSMR);
                    }
                    catch (Exception exception)
                    {
                        System.Exception excephand = exception;
                        excephand.ToString();
                    }

                }

                return mcalc.Calculate(DateTime.Today.AddDays(1), true);
            }
            catch (Exception exception)
            {

                System.Exception excephand = exception;
                    return 0;
                }
        }

        #endregion

        #region "Properties" 

        // The _CurrentMargin is from Margin calc and is the total margin required
        public double CurrentMargin
        {
            get { return this._CurrentMargin; }
        }

        public double ProfitLoss
        {
            get { return this._ProfitLoss; }
        }

        public double Costs
        {
            get { return this._Costs; }
        }

        public double NetProfitLoss
        {
            get { return this._NetProfitLoss; }
        }

        public double CurrentCash
        {
            get { return this._CurrentCash; }
        }

        public double CurrentTotal
        {
            get { return System.Convert.ToDouble(this._CurrentTotal); }

        }
        /// <summary>
        /// The positions are cached after the first calculation. Later calls return the stored
        /// list, and their arguments have no effect until something else recalculates.
        /// </summary>
        [IndexerName("MarginPositions")]
        public MarginPositions this[bool IncludeActiveOrders, bool UseTempOrders, Contracts pContracts]
        {
            get
            {
                if (_MarginPositions == null)
                {
                    CalcProfitLossAndMargin(IncludeActiveOrders, UseTempOrders, pContracts, true);
                }
                return (_MarginPositions);
            }
        }

        /// <summary>
        /// Both opening balances come from LatestBalance. If none has been set, they come from a
        /// new blank balance.
        /// </summary>
        public double OpenCashBalance
        {
            get
            {
                return this.LatestBalance.CashBalance;
            }
        }

        public double OpenMarginBalance
        {
            get
            {
                return this.LatestBalance.MarginBalance;
            }
        }

        public double OpenTotalBalance
        {
            get
            {
                return this.LatestBalance.MarginBalance + this.LatestBalance.CashBalance;
            }

        }

        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        public string SYVIRIXCode
        {
            get { return _SYVIRIXCode; }
            set { _SYVIRIXCode = value; }
        }

        public float CommsPoints
        {
            get { return _CommsPoints; }
            set { _CommsPoints = value; }
        }

        public int FutureLimit
        {
            get { return _FutureLimit; }
            set { _FutureLimit = value; }
        }

        public int OptionLimit
        {
            get { return _OptionLimit; }
            set { _OptionLimit = value; }
        }

        public int SpreadLimit
        {
            get { return _SpreadLimit; }
            set { _SpreadLimit = value; }
        }

        public int DeltaLimit
        {
            get { return _DeltaLimit; }
            set { _DeltaLimit = value; }
        }

        public bool ATSDirect
        {
            get { return _ATSDirect; }
            set { _ATSDirect = value; }
        }

        public float MarginPercentage
        {
            get { return _MarginPercentage; }
            set { _MarginPercentage = value; }
        }

        public bool UseMarginCalc
        {
            get { return _UseMarginCalc; }
            set { _UseMarginCalc = value; }
        }

        public string PELNETIXAccountNumber
        {
            get { return _PELNETIXAccountNumber; }
            set { _PELNETIXAccountNumber = value; }
        }

        /// <summary>
        /// Never returns null. A missing balance is replaced by a new one dated today and kept.
        /// </summary>
        public Balance LatestBalance
        {
            get
            {
                if (_LatestBalance == null)
                {
                    _LatestBalance = new Balance();
                    _LatestBalance.BalanceDate = DateTime.Today;
                }

                return _LatestBalance;

            }
            set { _LatestBalance = value; }
        }

        public Deals TodaysDeals
        {
            get { return _TodaysDeals; }
            set { _TodaysDeals = value; }
        }

        public Orders TodaysActiveOrders
        {
            get { return _TodaysActiveOrders; }
            set { _TodaysActiveOrders = value; }
        }

        public Orders TodaysCompletedOrders
        {
            get { return _TodaysCompletedOrders; }
            set { _TodaysCompletedOrders = value; }
        }

        public Orders TodaysSuspendedOrders
        {
            get { return _TodaysSuspendedOrders; }
            set { _TodaysSuspendedOrders = value; }
        }

        public StoplossOrders TodaysStoplossOrders
        {
            get { return _TodaysStoplossOrders; }
            set { _TodaysStoplossOrders = value; }
        }

        public Positions TodaysPositions
        {
            get { return _TodaysPositions; }
            set { _TodaysPositions = value; }
        }

        public Positions YesterdaysPositions
        {
            get { return _YesterdaysPositions; }
            set { _YesterdaysPositions = value; }
        }
        #endregion

        #region "Private Functions" 

        /// <summary>
        /// Builds the net positions that margin and P/L work on. Yesterday's positions come first,
        /// then today's deals, then optionally the active orders or the scratch orders, and last
        /// the stop-loss orders (only when the scratch list is not used). Entries are keyed by
        /// contract and price. Entries whose net position reaches 0 are removed.
        /// </summary>
        public MarginPositions GetMarginPositions(bool IncludeActiveOrders, bool UseTempOrders, Contracts pContracts)
        {
            // Get todays positions
            // ========
            //  If the member has 3 sub accounts, there shouldn't be a difference here.
            // Because this account instance represents one account only.
            // However in the past we used one account instance with sub account funtionality.
            string Member = "";

            // Create a new instance of MarginPositions
            MarginPositions MarginPositions = new MarginPositions();

            // Check the previous day's positions
            foreach (Position onepos in _YesterdaysPositions)
            {
                // Create a MarginPosition
                MarginPosition OneMarginPos = new MarginPosition();

                // Add all the MarginPosition variables
                MarginPosition omarpos = OneMarginPos;

                omarpos.SYVIRIXName = onepos.SYVIRIXName;
                omarpos.Member = onepos.Member;
                // The last member seen is kept for stop-loss positions, which carry no member of
                // their own.
                Member = omarpos.Member;
                omarpos.Bought = onepos.Bought;
                omarpos.Sold = onepos.Sold;
                omarpos.OpenPos = onepos.OpenPos;
                omarpos.ClosePos = onepos.ClosePos;

                omarpos.Principle = onepos.Principle;
                omarpos.SettlementDate = onepos.SettlementDate;
                // A year below 2000 is treated as two-digit. For example, year 15 becomes 2015.
                if ((omarpos.SettlementDate.Year < 2000))
                {
                    omarpos.SettlementDate = new DateTime(2000 + omarpos.SettlementDate.Year, omarpos.SettlementDate.Month, omarpos.SettlementDate.Day);
                }
                omarpos.Contract = onepos.Contract;

                var xContract = pContracts[omarpos.UnderlyingName];
                if (xContract != null)
                {
                    omarpos.Underlying = xContract;
                }

                if (omarpos.Underlying != null)
                {
                    // If an option has been exercised it will not have a settlement price
                    if (omarpos.Underlying.MarkToMarket.MarkTo != 0)
                    {
                        omarpos.OpenPrice = Convert.ToDouble(omarpos.Underlying.MarkToMarket.MarkTo.ToString("#.#0")); // SSP
                    }
                    else
                    {
                        omarpos.OpenPrice = Convert.ToDouble(omarpos.Underlying.MarkToMarket.PreviousClose.ToString("#.#0"));  // CSP
                    }

                    // If we dont have a recent last updated price, then just use the opening price
                    if (omarpos.Underlying.Depth != null)
                    {
                        omarpos.CurrentPrice = Convert.ToDouble(omarpos.Underlying.Depth.Last.ToString("#.#0"));
                    }
                    else
                    {
                        omarpos.CurrentPrice = omarpos.OpenPrice;
                    }

                    // Futures positions have a current forward price 0 at day break for
                    if (omarpos.ContractType == ContractTypes.EquityFuture)
                    {
                        omarpos.CurrentPrice = 0;
                    }

                    if (omarpos.CurrentPrice == 0)
                    {
                        omarpos.CurrentPrice = omarpos.OpenPrice;
                    }

                    // Flat carried-over positions are left out entirely.
                    if (omarpos.ClosePos != 0)
                    {
                        // Add to the collection
                        MarginPositions.Add(OneMarginPos);
                    }
                }
                OneMarginPos = null;
            }

            // Next we check todays deals and add/modify todays positions
            string tUnder = null;
            // tUnder keeps its previous value when a deal matches neither the principal nor the
            // sub-account.
            foreach (Deal onedeal in _TodaysDeals)
            {
                if (Operators.CompareString(_SYVIRIXCode, onedeal.Principle, false) == 0)
                {
                    tUnder = onedeal.Principle;
                }
                else if (Operators.CompareString(_SYVIRIXCode, onedeal.SubAcc, false) == 0)
                {
                    tUnder = onedeal.SubAcc;
                }

                // A deal joins an existing entry only on the same contract and the same price. A
                // deal at another price starts a separate entry.
                if (MarginPositions.Contains(onedeal.Contract, onedeal.Price))
                {
                    // Get the margin position from MarginPositions that has the same contract and price as onedeal
                    MarginPosition OneMarginPos = MarginPositions[onedeal.Contract, onedeal.Price];

                    // Add or subtract the qty from buys & sells for this margin position
                    if (Operators.CompareString(Conversions.ToString(onedeal.BuySell), "B", false) == 0)
                    {
                        OneMarginPos.Bought = OneMarginPos.Bought + onedeal.Qty;
                        // The entry's opening price becomes the latest deal's price, replacing the
                        // earlier one.
                        OneMarginPos.OpenPrice = onedeal.Price;
                        OneMarginPos.ClosePos = OneMarginPos.ClosePos + onedeal.Qty;
                    }
                    else
                    {
                        OneMarginPos.Sold = OneMarginPos.Sold + onedeal.Qty;
                        OneMarginPos.OpenPrice = onedeal.Price;
                        OneMarginPos.ClosePos = OneMarginPos.ClosePos - onedeal.Qty;
                    }

                    var xContract = pContracts[OneMarginPos.UnderlyingName];
                    if (xContract != null)
                    {
                        OneMarginPos.Underlying = xContract;
                    }

                    OneMarginPos.SYVIRIXName = onedeal.SYVIRIXName;

                    // Update the origfinal margin position with these parameters
                    MarginPositions[onedeal.Contract, onedeal.Price] = OneMarginPos;

                    // Entries whose net position reaches zero are removed.
                    if (OneMarginPos.ClosePos == 0)
                    {
                        MarginPositions.Remove(OneMarginPos.Contract, onedeal.Price);
                    }

                }
                else
                {
                    // Add a new margin position
                    MarginPosition OneMarginPos = new MarginPosition();

                    OneMarginPos.IsNewPosition = true;
                    OneMarginPos.SYVIRIXName = onedeal.SYVIRIXName;
                    OneMarginPos.Principle = tUnder;
                    OneMarginPos.Member = onedeal.Member;
                    Member = OneMarginPos.Member;
                    if (Operators.CompareString(Conversions.ToString(onedeal.BuySell), "B", false) == 0)
                    {
                        OneMarginPos.Bought = OneMarginPos.Bought + onedeal.Qty;
                        OneMarginPos.ClosePos = OneMarginPos.ClosePos + onedeal.Qty;
                    }
                    else
                    {
                        OneMarginPos.Sold = OneMarginPos.Sold + onedeal.Qty;
                        OneMarginPos.ClosePos = OneMarginPos.ClosePos - onedeal.Qty;
                    }
                    OneMarginPos.OpenPrice = onedeal.Price;
                    OneMarginPos.Contract = onedeal.Contract;

                    var xContract = pContracts[OneMarginPos.UnderlyingName];
                    if (xContract != null)
                    {
                        OneMarginPos.Underlying = xContract;
                    }

                    OneMarginPos.SettlementDate = onedeal.SettlementDate;
                    if (OneMarginPos.SettlementDate.Year < 2000)
                    {
                        OneMarginPos.SettlementDate = new DateTime(2000 + OneMarginPos.SettlementDate.Year, OneMarginPos.SettlementDate.Month, OneMarginPos.SettlementDate.Day);
                    }

                    if (OneMarginPos.Underlying != null)
                    {
                        // If we dont have a recent last updated price, then just use the opening price
                        if (OneMarginPos.Underlying.Depth != null)
                        {
                            OneMarginPos.CurrentPrice = Convert.ToDouble(OneMarginPos.Underlying.Depth.Last.ToString("#.#0"));
                        }
                        else
                        {
                            OneMarginPos.CurrentPrice = OneMarginPos.OpenPrice;
                        }
                    }
                    else
                    {
                        OneMarginPos.CurrentPrice = OneMarginPos.OpenPrice;
                    }

                    if (OneMarginPos.CurrentPrice == 0)
                    {
                        OneMarginPos.CurrentPrice = OneMarginPos.OpenPrice;
                    }


                    if (OneMarginPos.ClosePos != 0)
                    {
                        // Add to the collection
                        MarginPositions.Add(OneMarginPos);
                    }

                }

            }

            // Next we check any active orders and add/modify todays positions

            // Then we check any temporary orders and add/modify todays positions
            if (IncludeActiveOrders)
            {

                // The scratch list holds only what the margin check put in it: the same-side
                // active orders plus the trial order.
                Orders TempList;
                if (UseTempOrders)
                {
                    TempList = _TempOrders;
                }
                else
                {
                    TempList = TodaysActiveOrders;
                }

                foreach (Order onedeal in TempList)
                {
                    string tUnder2 = onedeal.Principle;

                    if (!(onedeal.IsSpread) & !(onedeal.IsSplit))
                    {
                        if (MarginPositions.Contains(onedeal.Contract, onedeal.Price))
                        {
                            // Get the margin position from MarginPositions that has the same contract and price as onedeal
                            MarginPosition OneMarginPos = MarginPositions[onedeal.Contract, onedeal.Price];

                            // Add or subtract the qty from buys & sells for this margin position
                            if (Operators.CompareString(Conversions.ToString(onedeal.BuySell), "B", false) == 0)
                            {
                                OneMarginPos.Bought = OneMarginPos.Bought + onedeal.Qty;
                                OneMarginPos.OpenPrice = onedeal.Price;
                                OneMarginPos.ClosePos = OneMarginPos.ClosePos + onedeal.Qty;
                            }
                            else
                            {
                                OneMarginPos.Sold = OneMarginPos.Sold + onedeal.Qty;
                                OneMarginPos.OpenPrice = onedeal.Price;
                                OneMarginPos.ClosePos = OneMarginPos.ClosePos - onedeal.Qty;
                            }
                            OneMarginPos.SYVIRIXName = onedeal.SYVIRIXName;

                            // Update the origfinal margin position with these parameters
                            MarginPositions[onedeal.Contract, onedeal.Price] = OneMarginPos;

                            if (OneMarginPos.ClosePos == 0)
                            {
                                MarginPositions.Remove(OneMarginPos.Contract, onedeal.Price);
                            }

                        }
                        else
                        {

                            // Add a new margin position
                            MarginPosition OneMarginPos = new MarginPosition();

                            OneMarginPos.IsNewPosition = true;
                            OneMarginPos.SYVIRIXName = onedeal.SYVIRIXName;
                            OneMarginPos.Principle = tUnder2;
                            OneMarginPos.Member = onedeal.Member;
                            Member = OneMarginPos.Member;
                            if (Operators.CompareString(Conversions.ToString(onedeal.BuySell), "B", false) == 0)
                            {
                                OneMarginPos.Bought = OneMarginPos.Bought + onedeal.Qty;
                                OneMarginPos.ClosePos = OneMarginPos.ClosePos + onedeal.Qty;
                            }
                            else
                            {
                                OneMarginPos.Sold = OneMarginPos.Sold + onedeal.Qty;
                                OneMarginPos.ClosePos = OneMarginPos.ClosePos - onedeal.Qty;
                            }
                            OneMarginPos.OpenPrice = onedeal.Price;
                            OneMarginPos.Contract = onedeal.Contract;

                            var xContract = pContracts[OneMarginPos.UnderlyingName];
                            if (xContract != null)
                            {
                                OneMarginPos.Underlying = xContract;
                            }

                            OneMarginPos.SettlementDate = onedeal.SettlementDate;
                            if (OneMarginPos.SettlementDate.Year < 2000)
                            {
                                OneMarginPos.SettlementDate = new DateTime(2000 + OneMarginPos.SettlementDate.Year, OneMarginPos.SettlementDate.Month, OneMarginPos.SettlementDate.Day);
                            }

                            if (OneMarginPos.Underlying != null)
                            {
                                // If we dont have a recent last updated price, then just use the opening price
                                if (OneMarginPos.Underlying.Depth != null)
                                {
                                    OneMarginPos.CurrentPrice = Convert.ToDouble(OneMarginPos.Underlying.Depth.Last.ToString("#.#0"));
                                }
                                else
                                {
                                    OneMarginPos.CurrentPrice = OneMarginPos.OpenPrice;
                                }
                            }
                            else
                            {
                                OneMarginPos.CurrentPrice = OneMarginPos.OpenPrice;
                            }

                            if (OneMarginPos.ClosePos != 0)
                            {
                                // Add to the collection
                                MarginPositions.Add(OneMarginPos);
                            }


                        }
                    }
                    else
                    {
                        // This branch books the order against UnderlyingName for the first leg and
                        // SecondUnderlyingName for the second.
                        string Contract = onedeal.UnderlyingName;
                        string Contract2 = onedeal.SecondUnderlyingName;

                        if (MarginPositions.Contains(Contract, onedeal.Price))
                        {
                            // Get the margin position from MarginPositions that has the same contract and price as onedeal
                            MarginPosition OneMarginPos = MarginPositions[Contract, onedeal.Price];

                            // Add or subtract the qty from buys & sells for this margin position
                            if (Operators.CompareString(Conversions.ToString(onedeal.BuySell), "B", false) == 0)
                            {
                                OneMarginPos.Bought = OneMarginPos.Bought + onedeal.Qty;
                                OneMarginPos.OpenPrice = onedeal.Price;
                                OneMarginPos.ClosePos = OneMarginPos.ClosePos + onedeal.Qty;
                            }
                            else
                            {
                                OneMarginPos.Sold = OneMarginPos.Sold + onedeal.Qty;
                                OneMarginPos.OpenPrice = onedeal.Price;
                                OneMarginPos.ClosePos = OneMarginPos.ClosePos - onedeal.Qty;
                            }
                            // Update the origfinal margin position with these parameters
                            MarginPositions[Contract, onedeal.Price] = OneMarginPos;

                            if (OneMarginPos.ClosePos == 0)
                            {
                                MarginPositions.Remove(OneMarginPos.Contract, onedeal.Price);
                            }

                        }
                        else
                        {

                            // Add a new margin position
                            MarginPosition OneMarginPos = new MarginPosition();

                            OneMarginPos.IsNewPosition = true;
                            OneMarginPos.Principle = tUnder2;
                            OneMarginPos.Member = onedeal.Member;
                            // A new first leg is added to the collection when its net position is
                            // not zero.
                            if (Operators.CompareString(Conversions.ToString(onedeal.BuySell), "B", false) == 0)
                            {
                                OneMarginPos.Bought = OneMarginPos.Bought + onedeal.Qty;
                                OneMarginPos.ClosePos = OneMarginPos.ClosePos + onedeal.Qty;
                            }
                            else
                            {
                                OneMarginPos.Sold = OneMarginPos.Sold + onedeal.Qty;
                                OneMarginPos.ClosePos = OneMarginPos.ClosePos - onedeal.Qty;
                            }
                            OneMarginPos.OpenPrice = onedeal.Price;
                            OneMarginPos.Contract = Contract;

                            var xContract = pContracts[OneMarginPos.UnderlyingName];
                            if (xContract != null)
                            {
                                OneMarginPos.Underlying = xContract;
                            }

                            if (OneMarginPos.Underlying != null)
                            {
                                // If we dont have a recent last updated price, then just use the opening price
                                if (OneMarginPos.Underlying.Depth != null)
                                {
                                    OneMarginPos.CurrentPrice = Convert.ToDouble(OneMarginPos.Underlying.Depth.Last.ToString("#.#0"));
                                }
                                else
                                {
                                    OneMarginPos.CurrentPrice = OneMarginPos.OpenPrice;
                                }
                            }
                            else
                            {
                                OneMarginPos.CurrentPrice = OneMarginPos.OpenPrice;
                            }

                            if (OneMarginPos.CurrentPrice == 0)
                            {
                                OneMarginPos.CurrentPrice = OneMarginPos.OpenPrice;
                            }

                            if (OneMarginPos.ClosePos != 0)
                            {
                                // Add to the collection
                                MarginPositions.Add(OneMarginPos);
                            }

                        }

                        // The second leg takes the opposite side: a sell on the order adds to this
                        // leg and a buy subtracts.
                        if (MarginPositions.Contains(Contract2, onedeal.Price))
                        {
                            // Get the margin position from MarginPositions that has the same contract and price as onedeal
                            MarginPosition OneMarginPos = MarginPositions[Contract2, onedeal.Price];

                            // Add or subtract the qty from buys & sells for this margin position
                            if (Operators.CompareString(Conversions.ToString(onedeal.BuySell), "S", false) == 0)
                            {
                                OneMarginPos.Bought = OneMarginPos.Bought + onedeal.Qty;
                                OneMarginPos.OpenPrice = onedeal.Price;
                                OneMarginPos.ClosePos = OneMarginPos.ClosePos + onedeal.Qty;
                            }
                            else
                            {
                                OneMarginPos.Sold = OneMarginPos.Sold + onedeal.Qty;
                                OneMarginPos.OpenPrice = onedeal.Price;
                                OneMarginPos.ClosePos = OneMarginPos.ClosePos - onedeal.Qty;
                            }
                            // Update the origfinal margin position with these parameters
                            MarginPositions[Contract2, onedeal.Price] = OneMarginPos;

                            if (OneMarginPos.ClosePos == 0)
                            {
                                MarginPositions.Remove(OneMarginPos.Contract, onedeal.Price);
                            }

                        }
                        else
                        {

                            // Add a new margin position
                            MarginPosition OneMarginPos = new MarginPosition();

                            OneMarginPos.IsNewPosition = true;
                            OneMarginPos.Principle = tUnder2;
                            OneMarginPos.Member = onedeal.Member;
                            Member = OneMarginPos.Member;
                            if (Operators.CompareString(Conversions.ToString(onedeal.BuySell), "S", false) == 0)
                            {
                                OneMarginPos.Bought = OneMarginPos.Bought + onedeal.Qty;
                                OneMarginPos.ClosePos = OneMarginPos.ClosePos + onedeal.Qty;
                            }
                            else
                            {
                                OneMarginPos.Sold = OneMarginPos.Sold + onedeal.Qty;
                                OneMarginPos.ClosePos = OneMarginPos.ClosePos - onedeal.Qty;
                            }
                            OneMarginPos.OpenPrice = onedeal.Price;
                            OneMarginPos.Contract = Contract2;

                            var xContract = pContracts[OneMarginPos.SecondUnderlyingName];
                            if (xContract != null)
                            {
                                OneMarginPos.SecondUnderlying = xContract;
                            }

                            // If SecondUnderlyingName does not resolve, SecondUnderlying stays
                            // unset and the opening price is used.
                            if (OneMarginPos.SecondUnderlying != null && OneMarginPos.SecondUnderlying.Depth != null)
                            {
                                OneMarginPos.CurrentPrice = Convert.ToDouble(OneMarginPos.SecondUnderlying.Depth.Last.ToString("#.#0"));
                            }
                            else
                            {
                                OneMarginPos.CurrentPrice = OneMarginPos.OpenPrice;
                            }


                            if (OneMarginPos.CurrentPrice == 0)
                            {
                                OneMarginPos.CurrentPrice = OneMarginPos.OpenPrice;
                            }

                            if (OneMarginPos.ClosePos != 0)
                            {
                                // Add to the collection
                                MarginPositions.Add(OneMarginPos);
                            }


                        }


                    }
                }


                // Finally we check stop-loss orders and add/modify todays positions
                if (!UseTempOrders)
                {
                    // Stop-loss orders are counted only in full calculations. The what-if checks
                    // with a scratch list leave them out.
                    foreach (StoplossOrder onedeal in TodaysStoplossOrders)
                    {
                        try
                        {
                            string tStoplossUnder = onedeal.SYVIRIXCode;

                            if (MarginPositions.Contains(onedeal.Contract, onedeal.Price))
                            {
                                // Get the margin position from MarginPositions that has the same contract and price as onedeal
                                MarginPosition OneMarginPos = MarginPositions[onedeal.Contract, onedeal.Price];

                                // Add or subtract the qty from buys & sells for this margin position

                                if (Operators.CompareString(onedeal.BuySell, "B", false) == 0)
                                {
                                    OneMarginPos.Bought = OneMarginPos.Bought + onedeal.Qty;
                                    OneMarginPos.OpenPrice = onedeal.Price;
                                    OneMarginPos.ClosePos = OneMarginPos.ClosePos + onedeal.Qty;
                                }
                                else
                                {
                                    OneMarginPos.Sold = OneMarginPos.Sold + onedeal.Qty;
                                    OneMarginPos.OpenPrice = onedeal.Price;
                                    OneMarginPos.ClosePos = OneMarginPos.ClosePos - onedeal.Qty;
                                }

                                // Update the origfinal margin position with these parameters
                                MarginPositions[onedeal.Contract, onedeal.Price] = OneMarginPos;

                            }
                            else
                            {

                                // Add a new margin position
                                MarginPosition OneMarginPos = new MarginPosition();

                                OneMarginPos.IsNewPosition = true;
                                OneMarginPos.Principle = tStoplossUnder;
                                OneMarginPos.Member = Member;

                                if (Operators.CompareString(onedeal.BuySell, "B", false) == 0)
                                {
                                    OneMarginPos.Bought = OneMarginPos.Bought + onedeal.Qty;
                                    OneMarginPos.ClosePos = OneMarginPos.ClosePos + onedeal.Qty;
                                }
                                else
                                {
                                    OneMarginPos.Sold = OneMarginPos.Sold + onedeal.Qty;
                                    OneMarginPos.ClosePos = OneMarginPos.ClosePos - onedeal.Qty;
                                }
                                OneMarginPos.Contract = onedeal.Contract;
                                OneMarginPos.Underlying = onedeal.Underlying;

                                var xContract = pContracts[OneMarginPos.UnderlyingName];
                                if (xContract != null)
                                {
                                    OneMarginPos.Underlying = xContract;
                                }

                                OneMarginPos.SettlementDate = onedeal.SettlementDate;

                                if (OneMarginPos.SettlementDate.Year < 2000)
                                {
                                    OneMarginPos.SettlementDate = new DateTime(2000 + OneMarginPos.SettlementDate.Year, OneMarginPos.SettlementDate.Month, OneMarginPos.SettlementDate.Day);
                                }
                                OneMarginPos.OpenPrice = onedeal.Price;
                                // New stop-loss entries are valued at their own price, so they
                                // show no P/L until repriced.
                                OneMarginPos.CurrentPrice = OneMarginPos.OpenPrice;

                                // Add to the collection
                                MarginPositions.Add(OneMarginPos);

                            }
                        }
                        catch (Exception exception)
                        {
                            Exception excephand = exception;
                        }
                    }
                }

            }

            return MarginPositions;
        }

        /// <summary>
        /// Always returns null.
        /// </summary>
        MarginPositions GetMarginPositionsStoplossOrders()
        {

            MarginPositions StoplossMarginPositions = null;

            return StoplossMarginPositions;
        }

        /// <summary>
        /// Accounts sort by SYVIRIXCode using the culture-sensitive string comparison. Passing a
        /// non-Account object throws on the cast.
        /// </summary>
        public int CompareTo(object obj)
        {
            Account cObj = (Account)obj;
            return this.SYVIRIXCode.CompareTo(cObj.SYVIRIXCode);
        }

        /// <summary>
        /// An empty string means the account is complete. Otherwise it returns the first message
        /// that applies, checking the user name before the SYVIRIX code.
        /// </summary>
        public string IsComplete
        {
            get
            {
                if (mOM.IsStringEmpty(_UserName))
                {
                    return "User Name can not be empty!";
                }
                else if (mOM.IsStringEmpty(_SYVIRIXCode))
                {
                    return "Syvirix Code can not be empty!";
                }
                else
                {
                    return "";
                }

            }
        }

        #endregion

    }

}

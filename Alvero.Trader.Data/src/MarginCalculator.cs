/*
 * Computes a portfolio margin figure from futures and options positions using 18
 * price-and-volatility scenarios per contract. AddItem loads contracts into Portfolio and merges
 * repeats by name. Calculate then values each contract under every scenario and nets the results
 * by underlying (class) and by group. It applies class and group spread charges scaled by offset
 * premiums, and returns the worst net scenario loss plus charges for groups that get no offset.
 * Options are priced by BLK and its normal approximation N, which the public CalcOptionPrice and
 * CalcOptionVolatility helpers also use, the latter solving for volatility through BLKV and
 * BLKVNR.
 */
using System;
using System.Collections.Generic;

namespace Alvero.Trader.Data
{
    public class MarginCalculator
    {
        public MarginCalculator()
        {
            
        }

        /// <summary>
        /// Keyed by contract name. Calculate writes Premium, ContractResidualExposures and Group
        /// back into these items, and with option expiry on also SettlementDate and NE, so a second
        /// run starts from the updated items.
        /// </summary>
        public MarginPortfolio Portfolio = new MarginPortfolio();

        /// <summary>
        /// Only the first call for a contract sets its prices, rates and dates; later calls with
        /// the same name add their Position to ClosePos and drop everything else, e.g. positions 5
        /// then -2 leave ClosePos 3.
        /// </summary>
        public void AddItem(string Contract,
            double Volatility,
            double VSR,
            int Nominal,
            int Position,
            double FuturesPrice,
            double IMR,
            DateTime SettlementDate,
            int NE,
            double CSMR,
            double SSMR
            )
        {

            MarginPortfolioItem item = new MarginPortfolioItem();
            item.ContractName = Contract;
            item.Volatility = Volatility;
            item.VSR = VSR;
            item.Nominal = Nominal;
            item.ClosePos = Position;
            item.FuturesPrice = FuturesPrice;
            item.IMR = IMR;
            item.SettlementDate = SettlementDate;
            item.NE = NE;
            item.CSMR = CSMR;
            item.SSMR = SSMR;

            //Check to see if contract exists in Portfolio and consolidate...
            if (!Portfolio.ContainsKey(item.ContractName))
            {
                Portfolio.Add(item.ContractName, item);
            }
            else
            {
                MarginPortfolioItem consolitem = Portfolio[item.ContractName];
                consolitem.ClosePos = item.ClosePos + consolitem.ClosePos;
            }

        }

        /// <summary>
        /// Returns the margin truncated to a whole number, or 0 when any step throws, so a result
        /// of 0 does not tell a zero margin from a failure.
        /// </summary>
        public int Calculate(DateTime CalcDate, bool CalcOptionExpiry)
        {
            //Catch to always be safe.
            try
            {
                TradingDay td = new TradingDay();
                // Scenarios are valued as of the trading day after CalcDate, which
                // CalculateResidualExposures receives as its margin date.
                DateTime CalcDateNextTradingDay = td.GetNextTradingDay(CalcDate);


                //Calculate Residual Exposures
                foreach (MarginPortfolioItem item in Portfolio.Values)
                {
                    double[] ResidualExposures = null;
                    double premium = 0;

                    if (CalcOptionExpiry)
                    {
                        // SettlementDate is overwritten in the portfolio item itself, so the
                        // expiry date and the NE derived from it persist after this call.
                        item.SettlementDate = td.GetOptionExpiryDate(item.SettlementDate, item.UnderlyingName);
                        item.NE = CalcNE(CalcDate, item.SettlementDate);
                    }

                    ResidualExposures = CalculateResidualExposures(item.IsOption,//Is it an option
                        CalcDateNextTradingDay,
                        item.FuturesPrice,
                        item.Nominal,
                        item.IMR,
                        item.PutCall,
                        item.SettlementDate,
                        item.NE,
                        item.VSR,
                        item.Strike,
                        item.Volatility,
                        ref premium
                        );

                    item.Premium = premium;

                    //Multiply RE with amount of contracts.
                    for (int i = 0; i <= 17; i++)
                    {
                        // Scales the one-contract exposures by the net position; a position of -3
                        // turns a scenario gain of 200 into a loss of -600.
                        ResidualExposures[i] = ResidualExposures[i] * item.ClosePos;
                    }

                    //Set RE in item
                    item.ContractResidualExposures = ResidualExposures;
                }

                //Contract Class Loop
                Dictionary<string, ContractClass> ContractClassPortfolio = new Dictionary<string, ContractClass>();

                //Group Class Loop
                Dictionary<string, ContractGroup> ContractGroupPortfolio = new Dictionary<string, ContractGroup>();

                foreach (MarginPortfolioItem item in Portfolio.Values)
                {
                    // Items sharing an UnderlyingName form one class; the first item supplies IMR,
                    // CSMR, SSMR and the group, while later items only add their exposures.
                    if (!ContractClassPortfolio.ContainsKey(item.UnderlyingName))
                    {
                        ContractClass cc = new ContractClass();
                        cc.Class = item.UnderlyingName;
                        // The class keeps a reference to the first item's array rather than a
                        // copy, so the sums added below also appear in that item's
                        // ContractResidualExposures.
                        cc.NRE = item.ContractResidualExposures;
                        cc.IMR = item.IMR;
                        cc.CSMR = item.CSMR;
                        cc.SSMR = item.SSMR;
                        if (String.IsNullOrEmpty(item.Group))
                        {
                            // Without a Group, the second space-separated word of UnderlyingName
                            // is used; a name with no space throws, which the catch turns into a
                            // result of 0.
                            string[] nameArray = item.UnderlyingName.Split(' ');
                            item.Group = nameArray[1];
                        }
                        cc.ContractGroup = item.Group;
                        ContractClassPortfolio.Add(cc.Class, cc);
                    }
                    else
                    {
                        ContractClass temp = ContractClassPortfolio[item.UnderlyingName];
                        for (int i = 0; i <= 17; i++)
                        {
                            temp.NRE[i] = temp.NRE[i] + item.ContractResidualExposures[i];
                        }
                    }
                }

                foreach (ContractClass cc in ContractClassPortfolio.Values)
                {
                    // Each entry is the exposure change per quarter-IMR step; the largest becomes
                    // the class Delta that drives the class spread charge (CSM).
                    double[] cDeltas = CalcDeltas(cc.NRE, cc.IMR);

                    for (int i = 0; i <= cc.NRE.Length - 1; i++)
                    {
                        // Keeps the lowest of CDM's prior value and the class NREs; negating it
                        // afterwards makes CDM the worst scenario loss as a positive amount, e.g.
                        // a lowest NRE of -800 gives 800.
                        if (cc.NRE[i] < cc.CDM)
                            cc.CDM = cc.NRE[i];
                    }

                    cc.CDM = -cc.CDM;
                    for (int i = 0; i <= cDeltas.Length - 1; i++)
                    {
                        if (cDeltas[i] > cc.Delta)
                            cc.Delta = cDeltas[i];
                    }

                    // Classes with the same ContractGroup are summed scenario by scenario into
                    // PRE, and MinPREPosition marks the scenario with the most negative total.
                    if (!ContractGroupPortfolio.ContainsKey(cc.ContractGroup))
                    {
                        ContractGroup cg = new ContractGroup();
                        cg.Group = cc.ContractGroup;
                        cg.PRE = new double[18];//Empty array for loop
                        cg.MinPRE = 0;
                        for (int i = 0; i <= 17; i++)
                        {
                            cg.PRE[i] = cg.PRE[i] + cc.NRE[i];
                            //Record position of lowest PRE
                            if (cg.PRE[i] < cg.MinPRE)
                            {
                                cg.MinPRE = cg.PRE[i];
                                cg.MinPREPosition = i;
                            }
                        }
                        //Lowest IMR in group
                        if (cc.IMR < cg.MinIMR)
                        {
                            cg.MinIMR = cc.IMR;
                        }

                        // If the comparison above left MinIMR at 0, the first class's IMR is
                        // taken, so later classes compare against a real value.
                        if (cg.MinIMR == 0)
                            cg.MinIMR = cc.IMR;

                        // CDM and SSMR start from the first class; later classes add their CDM,
                        // while SSMR stays that of the first class.
                        cg.CDM = cc.CDM;
                        cg.SSMR = cc.SSMR;

                        ContractGroupPortfolio.Add(cg.Group, cg);
                    }
                    else
                    {
                        ContractGroup temp = ContractGroupPortfolio[cc.ContractGroup];
                        // MinPRE is reset and rescanned over the updated totals, but
                        // MinPREPosition is not, so it keeps the earlier position when no total is
                        // now negative.
                        temp.MinPRE = 0;
                        for (int i = 0; i <= 17; i++)
                        {
                            temp.PRE[i] = temp.PRE[i] + cc.NRE[i];
                            //Record position of lowest PRE
                            if (temp.PRE[i] < temp.MinPRE)
                            {
                                temp.MinPRE = temp.PRE[i];
                                temp.MinPREPosition = i;
                            }
                        }
                        //Add two CDMs together
                        temp.CDM = temp.CDM + cc.CDM;
                        //Lowest IMR in group
                        if (cc.IMR < temp.MinIMR)
                            temp.MinIMR = cc.IMR;
                    }
                }

                int nrepos = 0;

                //Offset Premium
                //Intracommodity Spread
                foreach (ContractClass cc in ContractClassPortfolio.Values)
                {

                    nrepos = 0;
                    ContractGroup cg = ContractGroupPortfolio[cc.ContractGroup];

                    nrepos = cg.MinPREPosition;
                    // After is this class's loss at the group's worst scenario and Benefit is how
                    // much of its own worst loss (CDM) the group netting removes; e.g. CDM 800 and
                    // NRE -500 there give After 500 and Benefit 300.
                    cc.After = -cc.NRE[nrepos];
                    cc.Benefit = cc.CDM - cc.After;
                    // Only classes with no benefit contribute slack, equal to After when positive
                    // and 0 otherwise; classes with a benefit add it to the group Benefit instead.
                    if (cc.Benefit == 0)
                    {
                        cc.Slack = Math.Max(cc.Benefit, cc.After);
                        cg.Slack = cg.Slack + cc.Slack;
                    }
                    else
                    {
                        cg.Benefit = cg.Benefit + cc.Benefit;
                        cc.Slack = 0;
                    }
                }

                foreach (ContractClass cc in ContractClassPortfolio.Values)
                {
                    ContractGroup cg = ContractGroupPortfolio[cc.ContractGroup];
                    if (cc.Slack > 0)
                    {
                        // Classes with slack get the group's Benefit divided by its Slack, capped
                        // at 1, e.g. Benefit 300 and Slack 500 give 0.6; classes with zero slack
                        // get the full premium of 1.
                        cc.OffsetPremium = cg.Benefit / cg.Slack;
                        if (cc.OffsetPremium > 1)
                            cc.OffsetPremium = 1;
                    }
                    else if (cc.Slack == 0)
                    {
                        cc.OffsetPremium = 1;
                    }

                    // Truncated toward zero; Delta 0.5, CSMR 1000 and premium 0.6 give 300.
                    cc.CSM = (int)(cc.Delta * cc.CSMR * cc.OffsetPremium);
                    
                    cg.CSM = cg.CSM + cc.CSM;


                    //Declare array for use in the Intergroup spread
                    int i = 0;
                    // Rebuilt for every class of the group from the running CSM total, so only the
                    // pass for the group's last class leaves PRE minus the full group CSM.
                    cg.UnadjustedNRE = new double[18];
                    for (i = 0; i <= 17; i++)
                        #region For Loop Functions
                    {
                        cg.UnadjustedNRE[i] = cg.PRE[i] - cg.CSM;
                    }
                    #endregion
                    //Add changed group to group dictionary...
                    ContractGroupPortfolio[cc.ContractGroup] = cg;

                }//End Offset Calculation

                FinalMargin fm = new FinalMargin();

                //Intergroup Spread
                //No NOT Inter class spread
                foreach (ContractGroup cg in ContractGroupPortfolio.Values)
                {
                    // Only groups with a positive SSMR take part in the intergroup spread; the
                    // rest are charged their CDM outright through NoOffsetMargins below.
                    if (cg.SSMR > 0)
                    {
                        cg.AdjustedNRE = new double[18];
                        for (int i = 0; i <= 17; i++)
                        {
                            // Each scenario loss is capped at the group's CDM, e.g. CDM 900 turns
                            // -1200 into -900; SDM becomes the worst capped loss as a positive
                            // amount, and the capped values add into the portfolio-wide fm.PRE.
                            cg.AdjustedNRE[i] = Math.Max((-cg.CDM), cg.UnadjustedNRE[i]);
                            if (cg.AdjustedNRE[i] < cg.SDM)
                            {
                                cg.SDM = cg.AdjustedNRE[i];
                            }
                            fm.PRE[i] = fm.PRE[i] + cg.AdjustedNRE[i];
                        }
                        cg.SDM = -cg.SDM;
                    }
                }

                int pos = 0;
                fm.MarginNREPosition = 0;
                double tempMinPrePosition = 0;
                //Find Lowest
                for (pos = 0; pos <= 17; pos++)
                {
                    // MarginNREPosition ends at the scenario with the most negative portfolio
                    // total, or stays 0 when no total is below zero.
                    if (fm.PRE[pos] < tempMinPrePosition)
                    {
                        tempMinPrePosition = fm.PRE[pos];
                        fm.MarginNREPosition = pos;
                    }
                }
                //Intergroup Offset Premium
                foreach (ContractGroup cg in ContractGroupPortfolio.Values)
                {
                    if (cg.SSMR > 0)
                    {
                        // Cleared because CalcGroupDeltas only ever raises them, so the group
                        // Delta is the largest delta over its capped NREs measured against the
                        // group's lowest IMR.
                        cg.Delta = 0;
                        cg.DeltaPos = 0;
                        double[] cgDeltas = CalcGroupDeltas(cg.AdjustedNRE, cg.MinIMR, ref cg.Delta, ref cg.DeltaPos);

                        // Same benefit and slack rule as for classes, taken at the portfolio's
                        // worst scenario; MarginBeforeOffset sums the SDM of every offsetting
                        // group.
                        cg.After = -cg.AdjustedNRE[fm.MarginNREPosition];
                        cg.Benefit = cg.SDM - cg.After;

                        if (cg.Benefit == 0)
                        {
                            cg.Slack = Math.Max(cg.Benefit, cg.After);
                            fm.Slack = fm.Slack + cg.Slack;
                        }
                        else
                        {
                            fm.Benefit = fm.Benefit + cg.Benefit;
                            cg.Slack = 0;
                        }
                        fm.MarginBeforeOffset = fm.MarginBeforeOffset + cg.SDM;
                    }
                    else
                    {
                        cg.Slack = 0;
                        // A group without offset adds its CDM, as a positive amount, straight to
                        // the final margin.
                        fm.NoOffsetMargins = fm.NoOffsetMargins + Math.Abs(cg.CDM);
                    }
                }

                //Intergroup Offset Premium Calcs
                foreach (ContractGroup cg in ContractGroupPortfolio.Values)
                {
                    if (cg.Slack > 0)
                    {
                        // Groups with slack share the portfolio Benefit over Slack, capped at 1;
                        // SSM below is then truncated to a whole number.
                        cg.OffsetPremium = fm.Benefit / fm.Slack;
                        if (cg.OffsetPremium > 1)
                            cg.OffsetPremium = 1;
                    }
                    else if (cg.Slack == 0)
                    {
                        cg.OffsetPremium = 1;
                    }

                    cg.SSM = (int)(cg.SSMR * cg.OffsetPremium * cg.Delta);

                    fm.TotalSSM = fm.TotalSSM + cg.SSM;


                }//End Intergroup Offset Premium

                int i2 = 0;
                // Each portfolio scenario total is reduced by the summed group spread charges and
                // floored at minus MarginBeforeOffset, and Margin keeps the lowest result.
                for (i2 = 0; i2 <= 17; i2++)
                {
                    //Unadjusted NREs
                    fm.UnadjustedNRE[i2] = fm.PRE[i2] - fm.TotalSSM;

                    //Adjusted NREs
                    fm.AdjustedNRE[i2] = Math.Max(fm.UnadjustedNRE[i2], -fm.MarginBeforeOffset);
                    if (fm.AdjustedNRE[i2] < fm.Margin)
                    {
                        fm.Margin = fm.AdjustedNRE[i2];
                    }
                }

                // Negating the worst adjusted total gives a positive loss; e.g. Margin -1200 and
                // NoOffsetMargins 300 give 1500, truncated by the cast.
                double baseMargin = ((-fm.Margin) + fm.NoOffsetMargins);
                return (int)baseMargin;
            }
            catch
            {
                // Any exception above, including index errors from arrays shorter than 18 entries,
                // ends here as 0.
                return 0;
            }

        }

        /// <summary>
        /// Function for calculating deltas
        /// </summary>
        private double[] CalcDeltas(double[] pNRE, double pIMR)
        {
            // Entries 0 to 7 come from the first nine scenarios and 9 to 16 from the second nine,
            // each the absolute change between neighbouring scenarios over a quarter of the IMR,
            // rounded to two places; entries 8 and 17 stay 0. E.g. NREs -500 and -250 with IMR
            // 1000 give 250 / 250 = 1.00, and an IMR of 0 yields infinity or NaN rather than an
            // exception.
            double[] cDeltas = new double[18];

            float i = 0;
            int ii = 0;
            // The float counter hits the eight values -1 to 0.75 exactly, since quarters are exact
            // in binary, and (i + 0.25 - i) is always 0.25.
            for (i = -1; i <= 0.75; i = i + 0.25f)
            {
                cDeltas[ii] = Math.Abs((pNRE[ii + 1] - pNRE[ii]) / ((i + 0.25 - i) * (pIMR)));
                cDeltas[ii] = Math.Round(cDeltas[ii], 2);
                ii = ii + 1;
            }
            // Skips index 8 so the second half starts at 9.
            ii = ii + 1;
            for (i = -1; i <= 0.75; i = i + 0.25f)
            {
                cDeltas[ii] = Math.Abs((pNRE[ii + 1] - pNRE[ii]) / ((i + 0.25 - i) * (pIMR)));
                cDeltas[ii] = Math.Round(cDeltas[ii], 2);
                ii = ii + 1;
            }
            return cDeltas;
        }

        /// <summary>
        /// Function for calculating deltas within a group margin loop.
        /// </summary>
        private double[] CalcGroupDeltas(double[] pNRE, double pIMR, ref double MaxDelta, ref int MaxDeltaPos)
        {
            // Same deltas as CalcDeltas, but also raises MaxDelta and MaxDeltaPos to the largest
            // entry and its index; they start from the caller's values, so the caller must clear
            // them to get the maximum of this array alone.
            double[] cDeltas = new double[18];

            float i = 0;
            int ii = 0;
            for (i = -1; i <= 0.75; i = i + 0.25f)
            {
                cDeltas[ii] = Math.Abs((pNRE[ii + 1] - pNRE[ii]) / ((i + 0.25 - i) * (pIMR)));
                cDeltas[ii] = Math.Round(cDeltas[ii], 2);
                if (cDeltas[ii] > MaxDelta)
                {
                    MaxDelta = cDeltas[ii];
                    MaxDeltaPos = ii;
                }
                ii = ii + 1;
            }

            //Skip spread delta entry
            ii = ii + 1;

            for (i = -1; i <= 0.75; i = i + 0.25f)
            {
                cDeltas[ii] = Math.Abs((pNRE[ii + 1] - pNRE[ii]) / ((i + 0.25 - i) * (pIMR)));
                cDeltas[ii] = Math.Round(cDeltas[ii], 2);
                if (cDeltas[ii] > MaxDelta)
                {
                    MaxDelta = cDeltas[ii];
                    MaxDeltaPos = ii;
                }
                ii = ii + 1;
            }

            return cDeltas;
        }


        /// <summary>
        /// Function for calculating deltas within a class margin loop... 
        /// </summary>
        /// <param name="pNRE">Array of the NREs in a Class</param>
        /// <param name="pIMR">The IMR of the Contract</param>
        /// <param name="MaxDelta">The Primary Delta of the Class</param>
        /// <param name="MaxDeltaPos">The Primary Position, which will determine what NRE is used to set the ClassStressMargin (CSM)</param>
        /// <returns>Array of Deltas</returns>
        private double[] CalcSeriesDeltas(double[] pNRE, double pIMR, ref double MaxDelta, ref int MaxDeltaPos)
        {
            // Same computation and ref behaviour as CalcGroupDeltas.
            double[] cDeltas = new double[18];

            float i = 0;
            int ii = 0;
            for (i = -1; i <= 0.75; i = i + 0.25f)
            {
                cDeltas[ii] = Math.Abs((pNRE[ii + 1] - pNRE[ii]) / ((i + 0.25 - i) * (pIMR)));
                cDeltas[ii] = Math.Round(cDeltas[ii], 2);
                if (cDeltas[ii] > MaxDelta)
                {
                    MaxDelta = cDeltas[ii];
                    MaxDeltaPos = ii;
                }
                ii = ii + 1;
            }

            //Skip spread delta entry
            ii = ii + 1;

            for (i = -1; i <= 0.75; i = i + 0.25f)
            {
                cDeltas[ii] = Math.Abs((pNRE[ii + 1] - pNRE[ii]) / ((i + 0.25 - i) * (pIMR)));
                cDeltas[ii] = Math.Round(cDeltas[ii], 2);
                if (cDeltas[ii] > MaxDelta)
                {
                    MaxDelta = cDeltas[ii];
                    MaxDeltaPos = ii;
                }
                ii = ii + 1;
            }
            return cDeltas;
        }

        public double CalcOptionPrice(
            string futurename,
            DateTime pCalcDate,
            double pOptionVolatility,
            string pPutCall,
            double pFuturesPrice,
            double pStrike,
            DateTime pSettlementDate,
            int pNominal
            )
        { //function 1 for calculating price per futures
            // Prices from the option expiry date with BLK and multiplies by pNominal; a NaN price
            // counts as 0, and Math.Round rounds halves to even, so a total of 2.5 becomes 2.
            TradingDay td = new TradingDay();
            DateTime mExpiry =
                td.GetOptionExpiryDate(pSettlementDate, futurename);
            double optionPrice = BLK(pPutCall, pFuturesPrice, pStrike,
               pOptionVolatility, mExpiry, pCalcDate);
            if (Double.IsNaN(optionPrice))
            {
                optionPrice = 0;
            }
            double optionPriceTot = Math.Round((optionPrice * pNominal), 0);
            return optionPriceTot;
        }

        
        public double CalcOptionPricePreviousTradingDay(
            string futurename,
            DateTime pCalcDate,
            double pOptionVolatility,
            string pPutCall,
            double pFuturesPrice,
            double pStrike,
            DateTime pSettlementDate,
            int pNominal
            )
        { //function 1 for calculating price per futures
            // Same as CalcOptionPrice except the valuation date is what GetLastTradingDay returns
            // for pCalcDate, not pCalcDate itself.
            TradingDay td = new TradingDay();
            DateTime pCalcDateBefore = td.GetLastTradingDay(pCalcDate);
            DateTime mExpiry = td.GetOptionExpiryDate(pSettlementDate, futurename);
            double optionPrice = BLK(pPutCall, pFuturesPrice, pStrike,
               pOptionVolatility, mExpiry, pCalcDateBefore);
            if (Double.IsNaN(optionPrice))
            {
                optionPrice = 0;
            }
            double optionPriceTot = Math.Round((optionPrice * pNominal), 0);
            return optionPriceTot;
        }

        public double CalcOptionVolatility(
            string futurename,
            DateTime pCalcDate,
            double pGuess,
            double pOptionPrice,
            string pPutCall,
            double pFuturesPrice,
            double pStrike,
            DateTime pSettlementDate,
            int pNominal
            )
        { //function 1 for calculating price per futures
            TradingDay td = new TradingDay();
            DateTime mExpiry =
                td.GetOptionExpiryDate(pSettlementDate, futurename);
            double OptionVolatilityPercent = 0;
            // pOptionPrice is a position total, so it is divided by pNominal to get the per-unit
            // price BLK works with; the volatility comes back in BLK's percent units, with NaN
            // mapped to 0.
            OptionVolatilityPercent = BLKV(pPutCall, pFuturesPrice,
                pStrike, pOptionPrice / pNominal, mExpiry, pCalcDate, pGuess);
            if (Double.IsNaN(OptionVolatilityPercent))
            {
                OptionVolatilityPercent = 0;
            }
            return OptionVolatilityPercent;
        }

        private double BLK(string pPutCall, double pFuturesPrice,
            double pExercisePrice, double pVol, DateTime pMaturityDate,
            DateTime pCalcDate)
        {
            // Black futures-option price with no discounting: T counts whole days over 365 and
            // pVol is a percentage, so 20 means 0.20. With T at 0 or less the call is its
            // intrinsic value, and puts come from put-call parity as call minus F plus X.
            double returnValue = 0;
            TimeSpan t = pMaturityDate.Subtract(pCalcDate);
            double F = pFuturesPrice;
            double X = pExercisePrice;
            double T = t.Days / 365.00;
            double V = pVol / 100;
            double z1 = 0.0;
            double z2 = 0.0;
            double OptionPrice = 0.0;
            if (T <= 0)
            {
                OptionPrice = Math.Max(F - X, 0);
            }
            else
            {
                double A = Math.Log(F / X);
                double B = 0.5 * Math.Pow(V, 2) * T;
                double C = V * Math.Sqrt(T);
                double addMeth = (A + B) / C;
                z1 = (Math.Log(F / X) + Math.Pow(V, 2.0) * T / 2.00)
                    / (V * Math.Sqrt(T));
                z2 = z1 - V * Math.Sqrt(T);
                OptionPrice = F * N(z1) - X * N(z2);

            }
            // Calls are floored at F - X and puts at X - F, e.g. F 100 and X 90 at expiry give
            // call 10 and put 0; any pPutCall other than exactly "C" or "P" returns 0.
            if (pPutCall == "C")
                returnValue = Math.Max(OptionPrice, (F - X));
            else if (pPutCall == "P")
            {
                returnValue = Math.Max(OptionPrice - F + X, X - F);
            }
            return returnValue;
        }

        private double N(double z)
        {
            // Approximates the standard normal cumulative probability with a five-term polynomial
            // in t = 1 / (1 + 0.2316419 |z|); a1 carries the sign of z, so a negative input
            // returns 1 minus the value for |z|, and z = 0 gives about 0.5.
            double Pi = 2.506628;
            double b1 = 0.319382;
            double b2 = -0.356564;
            double b3 = 1.781478;
            double b4 = -1.821256;
            double b5 = 1.330274;
            // declare variables

            int a1 = 0;
            if (z > 0 | z == 0)
            {
                a1 = 1;
            }
            else
            {
                a1 = -1;
            }
            double ReturnValue = 0;
            ReturnValue = 1.0 / (1.0 + 0.2316419 * a1 * z);
            return (0.5 + a1 * (0.5 - (Math.Exp((((-z) * z) / 2)) / Pi) *
                (ReturnValue * (b1 + ReturnValue * (b2 + ReturnValue * (b3 + ReturnValue * (b4 + ReturnValue * b5)))))));

        }

        private double BLKV(string pPutCall, double pCurrentPrice,
            double pExercisePrice, double pOptionPrice, DateTime pMaturityDate,
            DateTime pCalcDate, double pGuess)
        {
            //initialize return value
            double ReturnValue = 0;
            //set up loop parameters
            int MaxIteration = 20;
            // Solves for the percent volatility at which BLK matches pOptionPrice by false
            // position: it brackets between 0 and 100, takes the straight-line root FM of the
            // pricing error, and replaces the end whose error has FM's sign, returning FM once
            // that end moves by at most 0.0001 relative; after 20 rounds FM goes to BLKVNR.
            double Epsilon = 0.0001;
            double _Fabs = 0;
            int II = 0;
            double FMIG;
            double F0 = 0;
            double F1 = 100;
            //Estimates
            double FM = 0;
            double BN = 0;
            double BNV = 0;
            double FM1 = 0;
            double DV = 0;
            II = 1;
            //loop converges to basket price, searching for best way to
            //approximate the vol
            for (II = 1; II <= MaxIteration; II++)
            { //initialize loop
                BNV = BLK(pPutCall, pCurrentPrice, pExercisePrice, F0,
                    pMaturityDate, pCalcDate) - pOptionPrice;
                DV = BLK(pPutCall, pCurrentPrice, pExercisePrice, F1,
                    pMaturityDate, pCalcDate) - pOptionPrice; ;
                FM1 = F1;
                FM = F1 - DV * (F0 - F1) / (BNV - DV);
                BN = BLK(pPutCall, pCurrentPrice, pExercisePrice, FM,
                    pMaturityDate, pCalcDate) - pOptionPrice; ;
                // An error of exactly 0 matches none of the four branches, so the bracket stays
                // put and the loop runs out to BLKVNR with that FM.
                if (BN < 0 && BNV < 0)
                {
                    // While F0 is 0 this division gives infinity or NaN, so the first replacement
                    // of the lower end never ends the search.
                    _Fabs = Math.Abs((F0 - FM) / F0);
                    if (_Fabs <= Epsilon)
                    {
                        return FM;
                    }
                    F0 = FM;
                }
                if (BN < 0 && DV < 0)
                {
                    _Fabs = Math.Abs((F1 - FM) / F1);
                    if (_Fabs <= Epsilon)
                    {
                        return FM;
                    }
                    F1 = FM;
                }
                if (BN > 0 && BNV > 0)
                {
                    _Fabs = Math.Abs((F0 - FM) / F0);
                    if (_Fabs <= Epsilon)
                    {
                        return FM;
                    }
                    F0 = FM;
                }
                if (BN > 0 && DV > 0)
                {
                    _Fabs = Math.Abs((F1 - FM) / F1);
                    if (_Fabs <= Epsilon)
                    {
                        return FM;
                    }
                    F1 = FM;
                }
            }
            //Newton routine
            return BLKVNR(pPutCall, pCurrentPrice, pExercisePrice, pOptionPrice,
                pMaturityDate, pCalcDate, FM);
        }

        // return function
        private double BLKVNR(string pPutCall, double pCurrentPrice,
            double pExercisePrice, double pOptionPrice, DateTime pMaturityDate,
            DateTime pCalcDate, double pGuess)
        { //initialize parameters
            // Refines the volatility by secant steps from pGuess, each drawing a line through the
            // current and previous volatility and error, with volatility 0 and the error at
            // volatility 10 as the first previous point. It returns the current estimate once the
            // next step changes it by at most 0.0001 relative, and 0 if 20 steps do not get there.
            double ReturnValue = 0;
            //Set up loop parameters
            int MaxIteration = 20;
            double Epsilon = 0.0001;
            double _Fabs = 0;
            int II = 0;
            double X = 0;
            double Y = 0;
            double Z = 0;
            double V0 = 0;
            ReturnValue = pGuess;
            Z = BLK(pPutCall, pCurrentPrice, pExercisePrice, 10, pMaturityDate, pCalcDate) - pOptionPrice;
            II = 1;
            for (II = 1; II <= MaxIteration; II++)
            {
                Y = BLK(pPutCall, pCurrentPrice, pExercisePrice, ReturnValue,
                    pMaturityDate, pCalcDate) - pOptionPrice;
                X = ReturnValue - Y * (V0 - ReturnValue) / (Z - Y);
                _Fabs = Math.Abs((X - ReturnValue) / X);
                if (_Fabs <= Epsilon)
                {
                    return ReturnValue;
                }
                Z = Y;
                V0 = ReturnValue;
                ReturnValue = X;
            }
            return 0;
        }

        private int CalcNE(DateTime pMarginDate, DateTime pSettlementDate)
        {

            // Counts calendar months between the dates, one fewer when the settlement day of month
            // is not after the margin day, then gives 90 per full quarter plus 45; e.g. the 10th
            // to the 20th six months later is 6 months, 2 quarters, 225, and to the 5th is 5, 1,
            // 135. Integer division truncates toward zero, so -1 month still gives 45.
            int settlementmonthsday = (pSettlementDate.Year * 12) + pSettlementDate.Month;
            int marginmonthsday = (pMarginDate.Year * 12) + pMarginDate.Month;
            int daysbetween = pSettlementDate.Day - pMarginDate.Day;
            int monthsbetweenNotAdjusted = (settlementmonthsday - marginmonthsday);
            if (daysbetween <= 0)
                monthsbetweenNotAdjusted--;
            int monthsbetweenbymonths = (int)(Math.Floor((double)(monthsbetweenNotAdjusted / 3)));
            int monthsbetween = 90 * monthsbetweenbymonths + 45;

            return monthsbetween;
        }

        public double[] CalculateResidualExposures(
            bool pIsOption,
            DateTime pMarginDate,
            double pLastPrice,
            int pNominal,
            double pIMR,
            string pPutCall,//C or P 
            DateTime pSettlementDate,
            int pNE,
            double pVSR,
            double pStrike,
            double pVolatility,
            ref double prem
            )
        {
            // Each of the 18 exposures is a scenario value minus today's value for the contract's
            // nominal size. For options today's value is the BLK premium at pLastPrice on the
            // trading day GetLastTradingDay gives for pMarginDate, also returned through prem; for
            // futures it is pLastPrice times pNominal and prem is left as passed.
            TradingDay td = new TradingDay();
            DateTime pPriceDate = td.GetLastTradingDay(pMarginDate);
            int[] pPS = CalcFutureScenarios(pLastPrice, pNominal, pIMR);
            int[] pSV = null;
            if (pIsOption)
            {
                double[] pVS = CalcVolatilityScenarios(pVolatility, pVSR, pNE);
                // Futures scenarios already include the nominal, so the strike is scaled by it
                // too; a Black price depends on F/X and scales linearly with F and X together, so
                // each scenario value is the option total for the nominal.
                int[] pOvr = CalcOptionScenarios(pVS, pPS, pStrike, pNominal, pSettlementDate,
                    pMarginDate, pPutCall);
                double optionPrice = BLK(pPutCall, pLastPrice, pStrike, pVolatility, pSettlementDate, pPriceDate);//We dont need the pLastPrice * pNominal
                double optionPriceTot = Math.Round(optionPrice * pNominal, 0);
                pSV = CalcScenarioExposures(pOvr, optionPriceTot);
                prem = optionPriceTot;
            }
            else
            { //is a futures contract
                pSV = CalcScenarioExposures(pPS, pLastPrice * pNominal);
            }

            //Start of NRE calculations
            double[] pRE = new double[18];
            // Widens the exposures to double so Calculate can scale and sum them.
            for (int i = 0; i <= 17; i++)
            {
                pRE[i] = pSV[i];
            }
            return pRE;
        }

        public int[] CalcOptionScenarios(double[] pVS, int[] pPS,
            double pStrike, int pPos, DateTime pExpiryDate, DateTime pNextMTMDate,
            string pPutCall
            )
        {
            // Pairs volatility scenario k with price scenario k mod 9, so pVS entries 0-8 and 9-17
            // are each valued against the same nine prices; each value is truncated to int, pVS
            // may hold at most 18 entries and pPS needs at least 9.
            int[] pOvr = new int[18];
            int cus = 0;
            int ii = 0;
            int iii = 0;
            for (cus = 0; cus <= pVS.Length - 1; cus++)
            {
                pOvr[ii] = (int)BLK(pPutCall, pPS[iii], pStrike * pPos,
                    pVS[cus], pExpiryDate, pNextMTMDate);
                ii++;
                iii++;
                if (iii == 9)
                {
                    iii = 0;
                }
            }
            return pOvr;
        }
        public int[] CalcScenarioExposures(int[] pSV, double pMTM)
        {
            // Subtracts pMTM from each scenario value and truncates toward zero, e.g. 105000 and
            // 100000 give 5000; a pSV longer than 18 entries throws.
            int[] pRE = new int[18];
            int i = 0;
            for (i = 0; i <= pSV.Length - 1; i++)
            {
                pRE[i] = (int)(pSV[i] - pMTM);
            }
            return pRE;
        }

        public double[] CalcVolatilityScenarios(double pVols, 
            double pVSR, int pNE)
        {
            // declare objects
            double[] pVS = new double[18];
            // Nine scenarios for moves c from -1 to 1 in quarter steps, with pVSR added for
            // entries 0-8 and subtracted for 9-17. The factor sqrt((3.5c)^2/(NE+1) + (NE-1)/NE) is
            // symmetric in c; with NE 45 and volatility 20 it gives 19.78 at c = 0 and 22.31 at c
            // = ±1 before pVSR, and an NE of 0 makes it NaN.
            float cus = 0;
            int ii = 0;

            //calculate scenarios
            double NEdivByTEN = pNE;
            for (cus = -1; cus <= 1; cus = cus + 0.25f)
            {
                pVS[ii] = pVols * Math.Sqrt((Math.Pow((3.5 * cus), 2) / (NEdivByTEN + 1)) + ((NEdivByTEN - 1) / NEdivByTEN)) + pVSR;
                pVS[(ii + 9)] = pVols * Math.Sqrt((Math.Pow((3.5 * cus), 2) / (NEdivByTEN + 1)) + ((NEdivByTEN - 1) / NEdivByTEN)) - pVSR;
                ii++;
            }
            return pVS;
        }
        /// <summary>
        /// Assembles 18 futures scenarios. The nine price moves from -IMR to +IMR
        /// fill the first half of the array and are repeated in the second half.
        /// </summary>
        /// <param name="pMTM">Today's MTM price</param>
        /// <param name="pPos">Position or Pos or total nominal amount position</param>
        /// <param name="pIMR">IMR stands for Initial Margin Requirement... </param>
        /// <returns>Returns a 18-int array of futures scenarios...</returns>
        public int[] CalcFutureScenarios(double pMTM, int pPos, double pIMR)
        {
            // pIMR is added as a total amount, not per unit, and each value is truncated to int;
            // e.g. price 100, nominal 1000 and IMR 5000 give 95000, 96250 and so on up to 105000.
            int[] pPS = new int[18];
            float cus = 0;
            int ii = 0;
            for (cus = -1; cus <= 1; cus = cus + 0.25f)
            {
                pPS[ii] = (int)(pMTM * pPos + (cus * pIMR));
                ii++;
            }
            ii = 0;
            for (ii = 0; ii <= 8; ii++)
            {
                pPS[ii + 9] = pPS[ii];
            }
            return pPS;
        }
    }
}

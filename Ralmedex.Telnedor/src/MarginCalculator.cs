using System;

namespace Ralmedex.Telnedor
{
    /// <summary>
    /// The account margin engine: AddItem and Calculate come from the data model's calculator;
    /// adds the Black model price that Account uses for option P/L.
    /// </summary>
    public class MarginCalculator : Alvero.Trader.Data.MarginCalculator
    {
        /// <summary>
        /// Premium for the whole nominal, rounded to a whole number, with the settlement date as
        /// expiry. A NaN from the pricer becomes 0.
        /// </summary>
        public double CalcOptionPrice(DateTime pCalcDate, double pOptionVolatility, string pPutCall, double pFuturesPrice, double pStrike, DateTime pSettlementDate, int pNominal)
        {
            double optionPrice = BLK(pPutCall, pFuturesPrice, pStrike, pOptionVolatility, pSettlementDate, pCalcDate);
            if (Double.IsNaN(optionPrice))
                optionPrice = 0;
            return Math.Round(optionPrice * pNominal, 0);
        }

        /// <summary>
        /// Black-76 value for an option on a future, undiscounted and floored at intrinsic value.
        /// pVol is in percent; time is whole days over 365. A pPutCall other than "C" or "P" gives 0.
        /// </summary>
        public double BLK(string pPutCall, double pFuturesPrice, double pExercisePrice, double pVol, DateTime pMaturityDate, DateTime pCalcDate)
        {
            double F = pFuturesPrice;
            double X = pExercisePrice;
            double T = pMaturityDate.Subtract(pCalcDate).Days / 365.0;
            double V = pVol / 100.0;
            double price;
            if (T <= 0)
                price = Math.Max(F - X, 0);
            else
            {
                double z1 = (Math.Log(F / X) + V * V * T / 2) / (V * Math.Sqrt(T));
                double z2 = z1 - V * Math.Sqrt(T);
                price = F * N(z1) - X * N(z2);
            }
            if (pPutCall == "C")
                return Math.Max(price, F - X);
            if (pPutCall == "P")
                return Math.Max(price - F + X, X - F);
            return 0;
        }

        /// <summary>
        /// Polynomial approximation of the standard normal distribution function.
        /// </summary>
        private double N(double z)
        {
            int sign = z >= 0 ? 1 : -1;
            double t = 1 / (1 + 0.2316419 * sign * z);
            return 0.5 + sign * (0.5 - Math.Exp(-(z * z) / 2) / 2.506628 * (t * (0.319382 + t * (-0.356564 + t * (1.781478 + t * (-1.821256 + t * 1.330274))))));
        }
    }
}

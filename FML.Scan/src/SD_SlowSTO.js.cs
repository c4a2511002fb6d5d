/*
 * Scans bars with a slow stochastic. The close's position within the N-bar high-low range is
 * scaled to 0-100 and smoothed by an M1-bar average into K. Two 0/1 series then flag bars where K
 * lies above TOP or below BOT, coloured blue and red.
 */
using System;

using Easychart.Finance;
using Easychart.Finance.DataProvider;

namespace FML.Scan
{
    public class SlowSTO : FormulaBase
    {
        public double M1 = 0;
        public double M2 = 0;
        public double N = 0;
        public double TOP = 0;
        public double BOT = 0;

        public SlowSTO()
        {
            AddParam("M1", "3", "0", "100", "Value used to divide the calculation with to get the STO value.", FormulaParamType.Double);
            AddParam("M2", "3", "0", "100", "Moving Average value of the STO", FormulaParamType.Double);
            AddParam("N", "14", "1", "100", "The period of the STO", FormulaParamType.Double);
            AddParam("TOP", "80", "1", "100", "Highest Value the STO must go through to give a result (Blue Spike).", FormulaParamType.Double);
            AddParam("BOT", "20", "1", "100", "Lowest Value the STO must go through to give a result (Red Spike).", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            
            // Calculate the HHLL
            FormulaData HHLL = HHV(HIGH, N) - LLV(LOW, N);
            HHLL.Name = "HHLL";

            // Calculate x
            FormulaData x = IF(HHLL > 0, HHLL, 1);
			// When the N-bar range is zero, the divisor falls back to 1 so the division below
			// never divides by zero.
			x.Name = "X";
            
            // Calculate a
            FormulaData a = (CLOSE - LLV(LOW, N)) / x * 100;
            // For example, with a low of 90, a high of 110 and a close of 105, a = (105 - 90) / 20
            // * 100 = 75.
            a.Name = "A";
            
            // Calculate k
            FormulaData k = MA(a, M1);
            k.Name = "K";
            
            // Calculate d
            FormulaData d = MA(k, M2);
            d.Name = "D";
                      
            // Top region condition
            FormulaData cTop = IF(k > TOP, 1, 0);
            // The flags test K, not D, and the limits are exclusive, so K exactly equal to TOP
            // yields 0.
            cTop.SetAttrs("ColorBlue");
            
            // Bottom Region condition
            FormulaData cBot = IF(k < BOT, 1, 0);
            cBot.SetAttrs("ColorRed");

            // The top flag comes first and the bottom flag second.
            return new FormulaPackage(new FormulaData[] { cTop, cBot }, "");			
        }

        public override string LongName
        {
            get { return "Slow Stochastic Above and Below"; }
        }

        public override string Description
        {
            get
            {
                return @"Scan the market according to the SlowSTO. When the SloSTO closes above the TOP value it gives a BLUE spike. When the SloSTO closes bellow the BOT value it gives a RED spike. The M1, M2 and N value is the same as the normal SloSTO.";
            }
        }
    }
}

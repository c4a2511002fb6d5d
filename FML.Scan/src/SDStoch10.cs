/*
 * Builds a 10-bar stochastic smoothed over 3 bars and returns buy and sell flag series filtered by
 * the 21- versus 50-bar EMA trend.
 */
using Easychart.Finance;
using Easychart.Finance.DataProvider;

namespace FML.Scan 
{
	public class SDStoch10 : FormulaBase
	{
		public SDStoch10()
		{
		}

		
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;

			FormulaData A, K, B, S;

			// Close position within the 10-bar range, scaled 0–100: low 90, high 110, close 105
			// gives 75.
			A = ((CLOSE - LLV(LOW, 10))/(HHV(HIGH, 10) - LLV(LOW, 10)))*100;
			A.Name = "A";

			K = MA(A, 3);
			K.Name = "K";

			// Flags 1 when the short EMA is above the long one and K crosses up through 20.
			B = IF((EMA(C, 21) > EMA(C, 50)) & CROSS(K, 20), 1, 0);
			B.SetAttrs("ColorBlue");

			S = IF((EMA(C, 21) < EMA(C, 50)) & CROSS(80, K), 1, 0);
			S.SetAttrs("ColorRed");

			// Only the two flag series are output; A and K are intermediates.
			return new FormulaPackage(new FormulaData[] {B, S},"");
		}

		public override string LongName
		{
			get { return "VelvaDex Stoch 10 Period Strategy (STS-2)"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}

}

using System;

namespace Alvero.Syvirix.API
{
    /// <summary>
    /// A listed future: one instrument date of an instrument with its margins, fees and price
    /// format, as Helper.GetFutures builds it. Symbol is its key in FutureInstruments.
    /// </summary>
    public class FutureInstrument : SyvirixInstrument
    {
        public string SyvirixSymbol { get; set; }
        public string Description { get; set; }
        public string Group { get; set; }
        public int InstrumentSequence { get; set; }
        public int InstrumentDateSequence { get; set; }
        public DateTime ExpiryDate { get; set; }
        public double ContractFee { get; set; }
        public double FixedMargin { get; set; }
        public double NE { get; set; }
        public double Nominal { get; set; }
        public string PriceFormat { get; set; }
        public short PriceMultiplier { get; set; }
        public double StrikeInterval { get; set; }
        public double VolatilityInterval { get; set; }
        public double VSR { get; set; }
        public double SSMR { get; set; }
        public double CSMR { get; set; }
        public int LotSize { get; set; }
        public double Increment { get; set; }
        public int DecimalPlaces { get; set; }
        public char PriceRate { get; set; }
    }
}

/*
 * Adds volatility, previous close, open and spot prices and a decimal-place count to the
 * instrument fields inherited from SyvirixInstrument. It has no read or write logic of its own;
 * values are assigned through the properties.
 */
namespace Alvero.Syvirix.API
{
    public class ExtraPriceData : SyvirixInstrument
    {
        private double volatility;
        private double previousClose;
        private double openPrice;
        private double spotPrice;
        private int decimalPlaces;

        public double Volatility
        {
            get { return volatility; }
            set { volatility = value; }
        }

        public double PreviousClose
        {
            get { return previousClose; }
            set { previousClose = value; }
        }

        public double OpenPrice
        {
            get { return openPrice; }
            set { openPrice = value; }
        }

        public double SpotPrice
        {
            get { return spotPrice; }
            set { spotPrice = value; }
        }

        public int DecimalPlaces
        {
            get { return decimalPlaces; }
            set { decimalPlaces = value; }
        }
    }
}

/*
 * Holds the four fields that name and classify an instrument. FutureInstrument and ReportOnlyDeal
 * inherit them. ReportOnlyDeal.Read copies all four from the instrument that
 * Helper.GetSyvirixInstrument returns. Each property only stores and returns its field without
 * checks, so null names are accepted.
 */
namespace Alvero.Syvirix.API
{
    /// <summary>
    /// An instrument as the exchange names it (SyvirixName) and as it is shown (Symbol).
    /// </summary>
    public class SyvirixInstrument
    {
        /// <summary>
        /// Until set, the names are null and both enums are zero.
        /// </summary>
        private string symbol;
        private string syvirixname;
        private InstrumentClass instrumentclass;
        private InstrumentType instrumenttype;

        public string Symbol
        {
            get
            {
                return this.symbol;
            }
            set
            {
                this.symbol = value;
            }
        }

        public string SyvirixName
        {
            get
            {
                return this.syvirixname;
            }
            set
            {
                this.syvirixname = value;
            }
        }

        public InstrumentClass InstrumentClass
        {
            get
            {
                return this.instrumentclass;
            }
            set
            {
                this.instrumentclass = value;
            }
        }

        public InstrumentType InstrumentType
        {
            get
            {
                return this.instrumenttype;
            }
            set
            {
                this.instrumenttype = value;
            }
        }
    }
}

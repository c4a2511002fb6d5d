/*
 * Two data holders. PELNETIXAccount keeps an account code, first names and a load date in private
 * fields and exposes them through plain get/set properties. PELNETIXHolding declares the fields of
 * one holding and has only a parameterless constructor.
 */
using System;

using Alvero.Serialization.Fast;

using Alvero.Trader.Data.Financial;

namespace Alvero.Trader.Data.PELNETIXPortfolios
{
    /// <summary>
    /// Class containing the account details.
    /// </summary>
    public class PELNETIXAccount
    {
        #region DCLs

        private string acccde;
        private string firstnames;
        private DateTime dteloaded;
        private string exchctl;
        #endregion

        #region Construction and Dtor
        
        public PELNETIXAccount() { }
        #endregion

        #region Public Methods



        /// <summary>
        /// Plain accessors. AccountCode and FirstNames are null until set, and DateAccountLoaded
        /// defaults to DateTime.MinValue.
        /// </summary>
        public string AccountCode
        {
            get { return acccde; }
            set { acccde = value; }
        }

        public string FirstNames
        {
            get { return firstnames; }
            set { firstnames = value; }
        }

        public DateTime DateAccountLoaded
        {
            get { return dteloaded; }
            set { dteloaded = value; }
        }
        #endregion
    }

    /// <summary>
    /// Placeholder for an individual stock holding.
    /// </summary>
    class PELNETIXHolding
    {
        #region Contructors
        /// <summary>
        /// Every field keeps its default: zero for the numbers, null for the string,
        /// DateTime.MinValue for the date, and the enum's zero value for the instrument type.
        /// </summary>
        public PELNETIXHolding()
        {

        }
        #endregion

        #region Unique Fields
        private DateTime BRDATE;
        private int ACCCDE;
        /// <summary>
        /// InstrumentType is a different name from the InstrumentTypes enum declared in the
        /// Portfolios namespace.
        /// </summary>
        private InstrumentType INSTRTYP;
        private string INSTRALPHA;
        private int INSTRVERSION;
        /// <summary>
        /// A float holds about seven significant digits, so a quantity such as 123456789 is stored
        /// as 123456792.
        /// </summary>
        private float SHHLDGQTY;
        private float QTYAH;
        private double COSTPFOTH;
        private double COSTPFAH;
        private float UTQTYHLDG;
        private int DEMATHLDGQTY;
        private float UTQTY;
        private float CLQTY;
        #endregion
    }
}

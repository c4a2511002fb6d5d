/*
 * Holds one Contract along with the Date it belongs to and a string Key identifying it. The
 * properties are plain fields with no checks, so callers decide what Key contains and whether a
 * Contract is present.
 */
using System;

namespace Ralmedex.Telnedor
{
    public class ContractData
    {
        #region Variables
        private DateTime _Date;
        private Contract _Contract;
        private String _Key;
        #endregion Variables

        #region Public Properties
        /// <summary>
        /// After this constructor Date is DateTime.MinValue and Key and Contract are null until a
        /// caller assigns them.
        /// </summary>
        public ContractData() { }
        public DateTime Date
        {
            get
            {
                return _Date;
            }
            set
            {
                _Date = value;
            }
        }
        public String Key
        {
            get
            {
                return _Key;
            }
            set
            {
                _Key = value;
            }
        }
        public Contract Contract
        {
            get
            {
                return _Contract;
            }
            set
            {
                _Contract = value;
            }
        }

        #endregion Public Properties
    }
}

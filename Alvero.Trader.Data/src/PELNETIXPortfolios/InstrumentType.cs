    /*
     * Internal instrument type codes numbered by position, so A is 0 and T is 6; inserting a
     * member shifts every later value.
     */
    namespace Alvero.Trader.Data.PELNETIXPortfolios
    {
        #region Instrument Types


        enum InstrumentType
        {
            #region Instrument types

            A,

            /// <summary>
            /// Bank
            /// </summary>
            B,

            C,

            /// <summary>
            /// EQUITY
            /// </summary>
            D,

            E,

            G,

            T
            #endregion

        };
        #endregion


    }

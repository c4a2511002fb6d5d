/*
 * Portfolio instrument and transaction categories in which many names alias one value, so turning
 * a value back into a name may return any of its aliases.
 */
namespace Alvero.Trader.Data.Portfolios {

    #region Instrument Types
    public enum InstrumentTypes
    {
        Instrument , 

        Cash ,

        Future ,

        UnitTrust,

        StructuredProduct,

        Security = Instrument,

        Managed = UnitTrust,

        Stock = Instrument,

        Equity = Instrument,

        /// <summary>
        /// Forex continues after StructuredProduct at 5, which makes Bond 6 and Option 7.
        /// </summary>
        Forex = StructuredProduct + 1,

        Bond,

        Option,

        Fund = UnitTrust,

        Derivative = Future,

        InterestRate = Bond
    }

    #endregion

    #region Tranaction Types


    public enum TransActionTypes
    {
        #region Transaction types

        Miscellanious , 
        Buy , 
        Deposit , 
        Dividend , 
        Interest , 
        Sell , 
        Sundry , 
        TakeOn , 
        TakeOff , 
        Withdrawal, 
        Cost,
        Other = Miscellanious,
        Bought = Buy,
        /// <summary>
        /// Additional is 11, InitialDeposit 12, Transfer 13 and Tax 14, while Charges and Fee share
        /// Cost's value of 10.
        /// </summary>
        Additional = Cost + 1,
        Charges = Cost,
        InitialDeposit = Additional + 1,
        Transfer,
        Fee = Cost,
        Tax = Transfer + 1
        #endregion

    };
    #endregion


}

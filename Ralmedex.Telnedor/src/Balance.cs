using System;

namespace Ralmedex.Telnedor
{
    /// <summary>
    /// Opening cash and margin balance of an account on BalanceDate.
    /// </summary>
    [Serializable]
    public class Balance
    {
        public double CashBalance;
        public double MarginBalance;
        public DateTime BalanceDate;
    }
}

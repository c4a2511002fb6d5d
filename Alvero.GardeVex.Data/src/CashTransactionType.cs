/*
 * Names the kinds of cash movement, numbered from Deposit at zero.
 */
namespace Alvero.GardeVex.Data
{
    public enum CashTransactionType
    {
        Deposit = 0, Withdraw = 1, InterestReceived = 2, InterestPaid = 3, Dividend = 4
    }
}

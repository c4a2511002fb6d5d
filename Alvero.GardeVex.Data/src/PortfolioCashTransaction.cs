/*
 * Plain record of one cash movement: when it happened, its decimal amount, and a
 * CashTransactionType that Portfolio.CashTransaction switches on.
 */
using System;

namespace Alvero.GardeVex.Data
{
  public class PortfolioCashTransaction
  {
    private DateTime _date;
    public DateTime Date {get { return _date; }set{_date = value;}}

    private decimal _amt;
    public decimal Amount { get { return _amt; }set{_amt = value;}}
    
    private CashTransactionType _transactionType;
    public CashTransactionType TransactionType { get { return _transactionType; }set{_transactionType = value;}}
  }

    
}

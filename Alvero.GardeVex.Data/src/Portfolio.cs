/*
 * Holds a named portfolio's cash total, start date, and two string-keyed sorted lists of holdings
 * and cash. Two entry points branch on a trade's side and on a cash transaction's type.
 */
using System;
using System.Collections.Generic;

namespace Alvero.GardeVex.Data
{
  public class Portfolio
  {
    private string _name;
    public string Name { get { return _name; } set { _name = value; } }

    private decimal _totalCash;
    public decimal TotalCash { get { return _totalCash; } set { _totalCash = value; } }

    private DateTime _startDate;
    public DateTime StartDate { get { return _startDate; } set { _startDate = value; } }

    /// <summary>
    /// SortedList keeps keys ordered by the default string comparer and throws when a duplicate key
    /// is added. The list is null until a caller assigns one.
    /// </summary>
    private SortedList<string, PortfolioHolding> _holdings;
    public SortedList<string, PortfolioHolding> Holdings { get { return _holdings; } set { _holdings = value; } }

    private SortedList<string, PortfolioCashHolding> _cash;
    public SortedList<string, PortfolioCashHolding> Cash { get { return _cash; } set { _cash = value; } }

    public void TradeTransaction(PortfolioTransaction transaction)
    {
      // Only Side.Buy takes the first branch; every other Side value goes to the else branch.
      if (transaction.BuySell == Side.Buy)
      {

      }
      else
      {

      }
    }

    public void CashTransaction(PortfolioCashTransaction transaction)
    {
      switch (transaction.TransactionType)
      { 
        // Deposit, InterestReceived and Dividend share one branch through stacked case labels. Any
        // enum value not listed matches no case.
        case CashTransactionType.Deposit:   
        case CashTransactionType.InterestReceived:
        case CashTransactionType.Dividend:
        break;
        case CashTransactionType.Withdraw:  
        break;
        case CashTransactionType.InterestPaid:  
        break;
      }
    }
  }

 
}

/*
 * Record of one trade: its symbol, date, integer quantity, decimal price and charges, and a Side
 * that Portfolio.TradeTransaction uses to choose its buy or sell branch.
 */
using System;

namespace Alvero.GardeVex.Data
{
  public class PortfolioTransaction
  {
    private string _symbol;
    public string Symbol { get {return _symbol;} set { _symbol = value; } }

    private DateTime _tradeDate;
    public DateTime TradeDate { get {return _tradeDate;} set { _tradeDate = value; } }

    private int _qty;
    public int Qty { get {return _qty;} set { _qty = value; } }

    private decimal _price;
    public decimal Price { get {return _price;} set { _price = value; } }

    private decimal _commission;
    public decimal Commission { get {return _commission;} set { _commission = value; } }

    private decimal _margin;
    public decimal Margin { get {return _margin;} set { _margin = value; } }

    private decimal _taxes;
    public decimal Taxes { get {return _taxes;} set { _taxes = value; } }

    /// <summary>
    /// TotalCost is stored as given. It is not computed here from Qty, Price, Commission, Margin
    /// and Taxes, so callers must set it consistently.
    /// </summary>
    private decimal _totalCost;
    public decimal TotalCost { get {return _totalCost;} set { _totalCost = value; } }

    private Side _buySell;
    public Side BuySell { get {return _buySell;} set { _buySell = value; } }
  }
}

/*
 * Mutable record of one position's quantity, costs, prices and performance figures. Each property
 * only stores what a caller assigns; nothing here derives one figure from another or keeps them
 * consistent.
 */
namespace Alvero.GardeVex.Data
{
  public class PortfolioHolding
  {
    private string _symbol;
    public string Symbol { get {return _symbol;} set { _symbol = value; } }

    private int _qty;
    public int Qty { get { return _qty; } set { _qty = value; } }

    /// <summary>
    /// The costs, prices and percentages all use decimal, so there is no binary rounding, unlike
    /// the double prices in the order and auction messages.
    /// </summary>
    private decimal _avgCost;
    public decimal AverageCost { get {return _avgCost;} set { _avgCost = value; } }

    /// <summary>
    /// TransactionCost is backed by the _commission field.
    /// </summary>
    private decimal _commission;
    public decimal TransactionCost { get {return _commission;} set { _commission = value; } }

    private decimal _totalCost;
    public decimal TotalCost { get {return _totalCost;} set { _totalCost = value; } }

    private decimal _price;
    public decimal LastPrice { get {return _price;} set { _price = value; } }

    private decimal _currentValue;
    public decimal CurrentValue { get {return _currentValue;} set { _currentValue = value; } }

    private decimal _profitLoss;
    public decimal ProfitLoss { get {return _profitLoss;} set { _profitLoss = value; } }

    private decimal _profitLossPerc;
    public decimal ProfitLosssPercentage { get { return _profitLossPerc; } set { _profitLossPerc = value; } }


    private decimal _dayChange;
    public decimal DayChange { get {return _dayChange;} set { _dayChange = value; } }

    private decimal _dayChangePerc;
    public decimal DayChangePercentage { get {return _dayChangePerc;} set { _dayChangePerc = value; } }

    private decimal _portPerc;
    public decimal PortfolioPercentage { get {return _portPerc;} set { _portPerc = value; } }

    /// <summary>
    /// PortfolioPercentage and WeightedPortfolioPercentage are independent stored values; neither
    /// is recalculated when CurrentValue or the other changes.
    /// </summary>
    private decimal _weightedPortPerc;
    public decimal WeightedPortfolioPercentage { get {return _weightedPortPerc;} set { _weightedPortPerc = value; } }

    private decimal _gainLoss;
    public decimal GainLoss { get {return _gainLoss;} set { _gainLoss = value; } }
  }
}
